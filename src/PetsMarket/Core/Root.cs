/*
 * Sets up the shared timer clock and the money display. In Awake it creates one Timers object and
 * passes it, with the common config, to every ITickable MonoBehaviour that FindObjectsOfType
 * returns, which means active objects only. It then subscribes the money label to the cash
 * register's amount changes. Update ticks the shared timers once per frame. Execution order -1200
 * runs this Awake before scripts with a later order, so they get Init before their own timer use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using PetsMarket.Building;
using PetsMarket.Model;
using PetsMarket.Model.Resource;


namespace PetsMarket.Core
{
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

        /// <summary>
        /// Hands every part that runs on the timers the timers and the common config.
        /// </summary>
        private void Init()
        {
            _timers = new Timers();
            CommonConfigData data = ConfigDataSO<CommonConfigData>.Instance.Data;
            foreach (ITickable tickable in FindObjectsOfType<MonoBehaviour>().OfType<ITickable>())
            {
                tickable.Init(_timers, data);
            }
        }

        private void Setup()
        {
            // Looks the controller up by object name, so renaming that object breaks the lookup.
            // The label is rewritten only when the amount changes.
            GameObject.Find("SupermarketController").GetComponent<ResourceManager>().CashRegister().View.AmountChanged += (moneyAmount) =>
            {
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
            _timers.Tick();
        }
    }
}
