using UnityEngine;
using UnityEngine.UI;
using PetsMarket.Building;


namespace PetsMarket.Core
{
    /// <summary>
    /// Awake runs after InteractivePlacesManager (-1300) and before the default order.
    /// </summary>
    [DefaultExecutionOrder(-1200)]
    public class Root : MonoBehaviour
    {
        [SerializeField] private Text moneyAmountText;

        private Timers _timers;

        private void Awake()
        {
            Init();
            Setup();
        }

        private void Init()
        {
            _timers = new Timers();
        }

        private void Setup()
        {
            // Needs a GameObject named SupermarketController with a ResourceManager in the scene,
            // or Awake throws.
            GameObject.Find("SupermarketController").GetComponent<ResourceManager>().CashRegister().View.Amount1Changed += (moneyAmount) =>
            {
                // Shows the amount followed by a dollar sign, for example 120 shows as "120$".
                moneyAmountText.text = $"{moneyAmount.ToString()}$";
            };
        }
        
        private void OnEnable()
        {
        }
        
        private void OnDisable()
        {
            
        }
        
        private void Update()
        {
            // Timers advance only while this component is enabled and its Update is running.
            _timers.Tick();
        }
    }
}
