/*
 * Drives customers through a Market built by the Scene helpers: a spawned customer walks to the
 * pet cage, takes a kitten, is packed and paid by the player standing as cashier, and leaves by
 * the market exit. Other cases cover an empty cage filled later by the player, a locked cage that
 * leaves the customer only the line, the spawner's maximum, the state controller's actions, and
 * the cage line's places. Open builds the market, NextCustomer waits for a spawned customer, and
 * RunUntilGone follows one until it is destroyed, all by running frames and polling the scene.
 */
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character.AI;
using PetsMarket.Character.PluggableAI;
using PetsMarket.Example;
using PetsMarket.Model.Character;
using UnityEngine;
using Xunit;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Tests
{
    public class CustomerTests : World
    {
        private Market _market;

        /// <summary>
        /// A market whose cage holds a kitten unless it is to start empty, with the player at the
        /// cash register as cashier.
        /// </summary>
        private void Open(int customersMax, bool cageLocked = false, bool cageEmpty = false)
        {
            _market = new Market(customersMax, 3);
            // A spawn rate of 1 lets a customer appear within the 3 s that NextCustomer waits.
            Set(_market.Spawner, "spawnRate", 1f);
            // Standing in the cash register area makes the player the cashier; RegisterTests shows
            // that without one nobody is served.
            _market.Player.transform.position = _market.CashierArea.transform.position;
            if (cageLocked)
            {
                // Putting an unbought spot into the cage's purchase list locks the cage: the
                // locked-cage case below gets only a Queue task although a kitten is put in.
                Set(_market.Cage, "petFactoryPurchases", new List<Purchase> { Spot("Factory", _market.Root.transform, new Vector3(-20f, 0f, -20f), 9, 5) });
            }
            _market.Open();
            if (!cageEmpty)
            {
                // The kitten goes into the cage after Open, so the first customer finds it there.
                _market.CageStorage.PutResourceImmediately(Object.Instantiate(_market.Kitten));
            }
        }

        private CharacterAIPresenter NextCustomer()
        {
            // Waits up to 3 s for a customer to exist; with at most one customer at a time here,
            // the first one found is the one to follow.
            RunUntil(() => Object.FindObjectOfType<CharacterAIPresenter>() != null, 3f);
            return Object.FindObjectOfType<CharacterAIPresenter>();
        }

        /// <summary>
        /// Runs until the customer is gone, and gives where it was last.
        /// </summary>
        private static Vector3 RunUntilGone(CharacterAIPresenter customer, float seconds)
        {
            Vector3 last = customer.transform.position;
            // A destroyed customer converts to false, which ends the wait; its position is
            // recorded every frame while it still exists, since it cannot be read afterwards.
            RunUntil(() => { if (customer) last = customer.transform.position; return !customer; }, seconds);
            return last;
        }

        [Fact]
        public void CustomerTakesAPetFromTheCagePaysAndLeavesByTheExit()
        {
            Open(1);
            CharacterAIPresenter customer = NextCustomer();
            bool paid = false;
            // ResourceInteraction marks the payment here; it must not have fired before packaging
            // and must have fired by the time the customer is gone.
            customer.ResourceInteraction += _ => paid = true;

            // amountToSell reaching 1 means the pet was taken, and at that moment the customer
            // must be at the cage and the cage empty.
            RunUntil(() => customer.counter.amountToSell == 1, 10f);
            Assert.True(Vector3.Distance(customer.transform.position, _market.Cage.Position) < 2f);
            Assert.Equal(0, _market.CageStorage.View.Count);
            RunUntil(() => customer.counter.takenPackaging, 10f);
            Assert.False(paid);
            // The last position seen must be within 1.5 of the market exit point, so the customer
            // left by that exit.
            Vector3 last = RunUntilGone(customer, 20f);

            Assert.True(paid);
            Assert.True(Vector3.Distance(last, InteractivePlace.InteractivePlacesManager.Instance.marketExitPoint.Position) < 1.5f);
        }

        [Fact]
        public void CustomerWaitingAtAnEmptyCageGetsTheKittenThePlayerBringsLater()
        {
            Open(1, cageEmpty: true);
            CharacterAIPresenter customer = NextCustomer();
            bool paid = false;
            customer.ResourceInteraction += _ => paid = true;
            RunUntil(() => Vector3.Distance(customer.transform.position, _market.Cage.Position) < 2f, 10f);
            // The extra 3 s of waiting show the customer stays at the empty cage until a kitten
            // arrives.
            Run(3f);

            _market.Player.Take(Object.Instantiate(_market.Kitten));
            // Carrying the kitten to the cage lets the waiting customer take it; the player then
            // goes back so the sale can be served.
            _market.Player.transform.position = _market.Cage.Position;
            RunUntil(() => customer.counter.amountToSell == 1, 3f);
            _market.Player.transform.position = _market.CashierArea.transform.position;
            RunUntilGone(customer, 20f);

            Assert.True(paid);
        }

        [Fact]
        public void CustomerWithoutAFreeCageGoesToTheLineAndLeaves()
        {
            Open(1, cageLocked: true);
            CharacterAIPresenter customer = NextCustomer();
            // The task names are read by reflection right after spawning: a Queue task and one
            // without a name, so the locked cage is never on the list.
            var tasks = ((Queue<CustomerShoppingTask>) Get(Get(customer, "shoppingTasks"), "_tasks")).Select(task => task.Name).ToArray();

            RunUntilGone(customer, 20f);

            Assert.Equal(new[] { "Queue", null }, tasks);
            Assert.Equal(1, _market.CageStorage.View.Count);
            // Null or empty text both count as no money shown.
            Assert.Equal("", _market.MoneyText.text ?? "");
        }

        [Fact]
        public void SpawnerKeepsToItsMaximum()
        {
            Open(1, cageLocked: true);
            var seen = new HashSet<CharacterAIPresenter>();
            // 300 frames of 0.1 s give 30 s; no frame may hold more than one customer, yet at
            // least two different ones must appear, so the spawner replaces one that has left.
            for (int frame = 0; frame < 300; frame++)
            {
                Application.RunFrame(0.1f);
                CharacterAIPresenter[] customers = Object.FindObjectsOfType<CharacterAIPresenter>();
                Assert.True(customers.Length <= 1);
                seen.UnionWith(customers);
            }
            Assert.True(seen.Count >= 2);
        }

        [Fact]
        public void StatesRunTheirActionsAndTransitions()
        {
            CharacterConfigData data = new CharacterConfigData { movementSpeedMax = 4f, rotationSmooth = 30f };
            GameObject walker = Make("Walker", null, Vector3.zero);
            walker.AddComponent<Animator>();
            CharacterAIStateController controller = walker.AddComponent<CharacterAIStateController>();
            controller.Init(data);
            controller.SetDestination(Make("Target", null, new Vector3(4f, 0f, 0f)).transform);

            // After End the walker must reach Finish within 3 s, standing within 0.3 of the target
            // at (4, 0, 0).
            controller.TransitionToState(State.End);
            RunUntil(() => controller.CurrentState == State.Finish, 3f);
            Assert.True(Vector3.Distance(walker.transform.position, new Vector3(4f, 0f, 0f)) < 0.3f);

            controller.TransitionToState(State.Upset);
            // One frame in Upset is enough to set the animator's Upset flag.
            Application.RunFrame(0.1f);
            Assert.True(walker.GetComponent<Animator>().GetBool(Animator.StringToHash("Upset")));
        }

        [Fact]
        public void CagesLineGivesEachCustomerAPlaceOfItsOwnAndOnlyTheHeadLeavesIt()
        {
            Open(0);
            GameObject line = Make("CageLine", null, new Vector3(30f, 0f, 0f));
            // The line stays inactive until its container field and its three places are set, and
            // is switched on only then.
            line.SetActive(false);
            Box(line, 2f, true);
            CustomerCageQueue queue = line.AddComponent<CustomerCageQueue>();
            Set(queue, "pointsContainer", line);
            Point[] places = new Point[3];
            for (int i = 0; i < 3; i++)
            {
                places[i] = Add<Point>("Place" + i, line.transform, new Vector3(30f, 0f, i));
            }
            line.SetActive(true);
            CharacterAIPresenter[] customers = new CharacterAIPresenter[2];
            for (int i = 0; i < 2; i++)
            {
                // No customers are spawned in this market, so each one is created here and given a
                // single task at its own place.
                customers[i] = Object.Instantiate(_market.CustomerPrefab, new Vector3(30f, 0f, 0f), Quaternion.identity);
                customers[i].tag = "Character";
                customers[i].Init(ConfigDataSO(), new[] { new CustomerShoppingTask(places[i]) }, Model.ResourceType.Pet);
                // Before each Add, the next free place is the one after those already taken: place
                // 0, then place 1.
                Assert.Same(places[i], queue.NextFreePlace);
                queue.Add(customers[i]);
            }
            Application.RunFrame(0.1f);

            // Customer 1 steps out of the line's area: it leaves the line, its state drops to
            // None, and its place 1 is offered again.
            customers[1].transform.position = new Vector3(40f, 0f, 0f);
            Application.RunFrame(0.1f);
            Assert.Equal(CashRegisterQueueStates.None, customers[1].CashRegisterQueueState);
            Assert.Same(places[1], queue.NextFreePlace);

            // When the head steps out it is marked as moving in the queue, and place 0 becomes the
            // next free one.
            customers[0].transform.position = new Vector3(40f, 0f, 0f);
            Application.RunFrame(0.1f);
            Assert.Equal(CashRegisterQueueStates.IsMovingInQueue, customers[0].CashRegisterQueueState);
            Assert.Same(places[0], queue.NextFreePlace);
        }

        private static CharacterConfigData ConfigDataSO() => Model.ConfigDataSO<CharacterConfigData>.Instance.Data;
    }
}
