/*
 * Runs one checkout: two trigger areas collect the customers and the cashiers standing at the
 * register, and two coroutines drive each sale. ServiceCustomer waits until the front customer's
 * counter has something to sell and has taken packaging, then raises ready. MakeSaleRoutine waits
 * on ready, a customer, a cashier and a packed item, then has the cashier take its place. It then
 * advances the customer line, deposits the money and restarts while customers remain. Init from
 * Root must run before the timer helpers are called.
 */
using System;
using System.Collections;
using UnityEngine;
using PetsMarket.Building;
using PetsMarket.Core;
using PetsMarket.Resources;
using PetsMarket.Character.AI;
using State = PetsMarket.Character.PluggableAI.State;

namespace PetsMarket.InteractivePlace
{
    public class CashRegister : MonoBehaviour, ITickable
    {
        public CustomerQueue cashRegisterQueue;
        public Point facePont;
        [SerializeField] private InteractiveArea _customerInteractiveArea;
        [SerializeField] private InteractiveArea _cashierInteractiveArea;
        [SerializeField] private Transform inventoryContainer;
        [SerializeField] private Point packingPlace;
        [SerializeField] private Point moneyGivingPlace;
        [SerializeField] private Resource moneyPackSample;
        [SerializeField] private ResourceStorage moneyStorage;
        [SerializeField] private CashRegisterResourcePackaging resourcePackaging;
        private Core.Timers _timers;
        private Model.Resource.CommonConfigData _data;
        private bool _customerPresent;
        private bool _cashierPresent;
        private Coroutine _makeSaleRoutine;
        /// <summary>
        /// The front customer whose ResourceInteraction is wired to drop it from the customer
        /// area's queue; it is unhooked and replaced whenever a new customer enters.
        /// </summary>
        private IResourceInteractable prevResInteractable;
        private Coroutine _serviceCustomerRoutine;
        /// <summary>
        /// Set by ServiceCustomer once packaging is taken, cleared on each customer entry;
        /// MakeSaleRoutine blocks on it.
        /// </summary>
        private bool ready;

        public void Init(Core.Timers timers, Model.Resource.CommonConfigData data)
        {
            _timers = timers;
            _data = data;
        }

        private void OnEnable()
        {
            _customerInteractiveArea.TriggerEnter += OnCustomerInteractiveAreaTriggerEnter;
            _cashierInteractiveArea.TriggerEnter += OnCashierInteractiveAreaTriggerEnter;
        }

        private void OnDisable()
        {
            _customerInteractiveArea.TriggerEnter -= OnCustomerInteractiveAreaTriggerEnter;
            _cashierInteractiveArea.TriggerEnter -= OnCashierInteractiveAreaTriggerEnter;
        }

        protected void StartActionsCoolDown(Action action)
        {
            // Uses the configured cooldown, so _timers and _data must already be set by Init.
            _timers.Add(_data.CooldownInSeconds, action);
        }

        private void OnCustomerInteractiveAreaTriggerEnter(Collider inputCollider)
        {
            // Only a customer on its tasks (in Start) starts service; any other collider entering
            // the area is ignored.
            if (inputCollider.GetComponent<CharacterAIPresenter>().CurrentState == State.Start)
            {
                // Unhooks the earlier customer first, so a queue removal is not wired twice or to
                // a stale customer.
                if (prevResInteractable != null)
                {
                    prevResInteractable.ResourceInteraction -= _customerInteractiveArea.DeleteFromQueue;
                }

                // Keeps at most one sale loop running; a loop that ended with an empty area is
                // restarted here.
                if (_makeSaleRoutine == null)
                {
                    _makeSaleRoutine = StartCoroutine(MakeSaleRoutine());
                }

                prevResInteractable = _customerInteractiveArea.Peek();
                if (prevResInteractable != null)
                {
                    prevResInteractable.ResourceInteraction += _customerInteractiveArea.DeleteFromQueue;
                }

                ready = false;

                // A non-null _serviceCustomerRoutine is what Update reads as a customer being
                // served.
                _serviceCustomerRoutine = StartCoroutine(ServiceCustomer());
            }
        }

        private void OnCashierInteractiveAreaTriggerEnter(Collider inputCollider)
        {
            resourcePackaging.Enqueue(inputCollider.GetComponent<CharacterAIPresenter>(), inventoryContainer, packingPlace, facePont);
        }

        private void Start()
        {
            // Starts the first sale loop, which then waits until some customer has been served to
            // the packaging step.
            _makeSaleRoutine = StartCoroutine(MakeSaleRoutine());
        }

        /// <summary>
        /// While a customer is being served and a cashier stands at the register, the cashier packs
        /// it a box from the box storage, folds it and hands it over.
        /// </summary>
        private void Update()
        {
            IResourceInteractable customer = _customerInteractiveArea.Peek();
            _customerPresent = _serviceCustomerRoutine != null && customer != null;
            _cashierPresent = _cashierInteractiveArea.Peek() != null;
            if (!_customerPresent || !_cashierPresent)
            {
                return;
            }
            // The counter is reached through the customer's point setup; a missing IPointSetupable
            // yields null and skips packing.
            Counter counter = customer.ResPointSetup.GetComponent<IPointSetupable>()?.counter;
            if (counter != null && counter.amountToSell > 0 && !counter.takenPackaging)
            {
                resourcePackaging.PreparePetBoxCage(null);
                resourcePackaging.PreparePetBoxCageToGive();
                resourcePackaging.GivePackedTo(customer);
            }
        }

        private IEnumerator MakeSaleRoutine()
        {
            int amountToSell = 5;
            int packsAmount = 1;


            yield return new WaitUntil(() => ready == true);

            yield return new WaitUntil(() => _customerInteractiveArea.Peek() != null);

            if (resourcePackaging.Backlog.Count == 0)
            {
                amountToSell = (int) Mathf.Clamp(amountToSell, 0f, Mathf.Infinity);
            }
            else
            {
                // Limits the sale to the amount of the first backlog item; for example, a front
                // amount of 3 sells 3 instead of 5. With an empty backlog the 5 is kept.
                amountToSell = (int)Mathf.Clamp(amountToSell, 0f, resourcePackaging.Backlog.Peek().View.Amount);
            }

            // Ceiling division into money packs: with Price 2 and amount 5, 5 % 2 is 1, so 5 / 2 +
            // 1 = 3 packs.
            packsAmount = amountToSell % moneyPackSample.Price == 0 ? amountToSell / moneyPackSample.Price : amountToSell / moneyPackSample.Price + 1;

            // Raises a zero count to one pack, so a sale of 0 still hands over a pack; larger
            // counts are unchanged.
            packsAmount = Mathf.Clamp(packsAmount, 1, packsAmount);

            yield return new WaitUntil(() => _cashierInteractiveArea.Peek() != null);

            yield return new WaitUntil(() => resourcePackaging.View.IsEmpty == false);

            _cashierInteractiveArea.Peek().TakePlace(resourcePackaging.View.Peek(), _customerInteractiveArea.Peek(), amountToSell, packsAmount, this);

            yield return new WaitForSecondsRealtime(3f);

            // Ends the serving phase, which also stops Update from packing for this customer.
            _serviceCustomerRoutine = null;

            // Dequeues the front customer and moves the rest up one place.
            cashRegisterQueue.Move();

            yield return new WaitForSecondsRealtime(2f);

            // Deposits the sold amount in the money store once the customer has moved on.
            moneyStorage.Deposite(amountToSell);

            yield return new WaitForSecondsRealtime(2f);

            // Clearing the handle before the check lets the next customer entry start a fresh loop
            // when none remain.
            _makeSaleRoutine = null;
            if (_customerInteractiveArea.Empty == false)
            {
                _makeSaleRoutine = StartCoroutine(MakeSaleRoutine());
            }
        }

        private IEnumerator ServiceCustomer()
        {
            // Each wait reads the area's current front customer, so a change of front customer
            // switches the condition to the new one.
            yield return new WaitUntil(() => _customerInteractiveArea.Peek().ResPointSetup.GetComponent<IPointSetupable>() != null);

            Debug.Log("waiting");

            yield return new WaitUntil(() => _customerInteractiveArea.Peek().ResPointSetup.GetComponent<IPointSetupable>().counter.amountToSell > 0);

            Debug.Log("in process");

            // Told to wait only once its counter shows an amount to sell.
            _customerInteractiveArea.Peek().Waiting();

            yield return new WaitUntil(() => _customerInteractiveArea.Peek().ResPointSetup.GetComponent<IPointSetupable>().counter.takenPackaging == true);

            ready = true;
        }

        public void GiveOutMoney(Resource resource)
        {
            // Spawns a single money pack after a delay; the resource argument does not change the
            // count.
            StartCoroutine(GiveOutMoneyRoutine(1));
        }

        private IEnumerator GiveOutMoneyRoutine(int packsAmount)
        {
            yield return new WaitForSecondsRealtime(2f);

            Resource moneyPack;
            
            for (int i = 0; i < packsAmount; i++)
            {

                // Each pack is created under the first child of the inventory container, which
                // must exist.
                moneyPack = moneyPackSample.Instantiate(inventoryContainer.GetChild(0));

                // Scatters packs within 0.25 horizontally and stacks them by index: i = 0 sits at
                // height 0.05, i = 1 at 0.20.
                moneyPack.Put(new Vector3(UnityEngine.Random.Range(-0.25f, 0.25f), i * 0.15f + 0.05f, UnityEngine.Random.Range(-0.25f, 0.25f)), Quaternion.identity);

                moneyPack.PickupInteraction();

                moneyPack.DropInteraction();

                // Adds one unit per pack, separate from the amount MakeSaleRoutine deposits.
                moneyStorage.Deposite(1);

                // Spreads the spawning over frames, one pack per frame.
                yield return null;
            }
        }

        public void StartSaleCoolDown(Action action)
        {
            // Uses a fixed 3 seconds, not the configured cooldown.
            _timers.Add(3f, action);
        }

        protected void Stop()
        {
            // Stops only the sale loop; a running ServiceCustomer or money routine keeps going.
            if (_makeSaleRoutine != null)
            {
                StopCoroutine(_makeSaleRoutine);
                _makeSaleRoutine = null;
            }
        }
    }
}
