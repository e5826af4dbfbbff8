/*
 * A purchasable spot in the world. A character standing in its trigger pays one money per trigger
 * callback until the price reaches zero. The spot then plays its effect, marks itself bought,
 * raises Unlocked, records its instanceID with Save, and destroys itself.
 */
using System;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using UnityEngine;
using UnityEngine.UI;

namespace PetsMarket
{
    public class Purchase : MonoBehaviour
    {
        [SerializeField] private int instanceID;
        [SerializeField] private int price;
        [SerializeField] private bool bought;
        [SerializeField] private ParticleSystem vfx;
        [SerializeField] private Image moneyImage;
        [SerializeField] private Text textPrice;

        public bool IsBought
        {
            get => bought;
            set => bought = value;
        }

        public int InstanceID => instanceID;

        /// <summary>
        /// Bought takes priority. Otherwise an object that is active in the hierarchy counts as
        /// unlocked, and an inactive one counts as locked.
        /// </summary>
        public PurchaseStatus Status => IsBought ? PurchaseStatus.Bought : gameObject.activeInHierarchy ? PurchaseStatus.Unlocked : PurchaseStatus.Locked;

        private int Price
        {
            get => price;
            // Clamping keeps the price at zero or above. An inspector price of 0, or a negative
            // one, makes the first payment complete the purchase.
            set => price = Mathf.Max(0, value);
        }

        public event Action Unlocked;
        #region // Mono

        private void Awake()
        {
            // A spot already bought hides itself before its price label is filled in.
            if (IsBought)
            {
                gameObject.SetActive(false);
                return;
            }

            textPrice.text = price.ToString();
        }

        /// <summary>
        /// Whoever stands on the spot with money pays it: one money each frame, one price step each.
        /// </summary>
        private void OnTriggerStay(Collider inputCollider)
        {
            IResourceInteractable payer = inputCollider.GetComponent<IResourceInteractable>();
            if (payer != null && payer.HasMoney)
            {
                // The money taken from the payer is destroyed immediately; it is not kept
                // anywhere.
                payer.Give(ResourceType.Money).Destroy();
                ReducePriceByOne();
            }
        }
        #endregion

        public void ReducePriceByOne()
        {
            // With a price of 3, three payments step it through 2 and 1 to 0, and the purchase
            // completes on the third.
            Price--;
            if (Price == 0)
            {
                OnBought();
            }
            else
            {
                textPrice.text = price.ToString();
            }
        }

        private void OnBought()
        {
            // The effect is detached so that it keeps playing after this object is destroyed.
            vfx.transform.SetParent(null);
            vfx.Play();
            IsBought = true;
            // Listeners are notified before the purchase is saved and the object is destroyed.
            Unlocked?.Invoke();
            Unlock();
        }

        private void Unlock()
        {
            Save.AddPurchase(instanceID);
            HidePurchaseView();
        }
        private void HidePurchaseView()
        {
            Destroy(gameObject);
        }
    }
}
