/*
 * Checks the cash register line with two customers who each take a kitten from the cage and line
 * up. Open fills the cage and places the player in or away from the cashier area, Watch runs
 * frames while recording each newly seen customer in order and listening for its payment, and the
 * cases then check who is paid, in what order, and what money shows. The last case works the
 * register's line directly, without spawning.
 */
using System.Collections.Generic;
using PetsMarket.Character.AI;
using PetsMarket.Example;
using PetsMarket.InteractivePlace;
using UnityEngine;
using Xunit;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Tests
{
    public class RegisterTests : World
    {
        private Market _market;
        private readonly List<CharacterAIPresenter> _customers = new List<CharacterAIPresenter>();
        private readonly List<CharacterAIPresenter> _paid = new List<CharacterAIPresenter>();

        /// <summary>
        /// Two customers come 3 s apart, each takes a kitten from the cage and lines up.
        /// </summary>
        private void Open(bool cashier)
        {
            _market = new Market(2, 3);
            // A spawn rate of 3 with a maximum of 2 brings the customers one after the other.
            Set(_market.Spawner, "spawnRate", 3f);
            // Away at (20, 0, 20) the player is outside the cash register area, so nobody serves.
            _market.Player.transform.position = cashier ? _market.CashierArea.transform.position : new Vector3(20f, 0f, 20f);
            _market.Open();
            _market.CageStorage.PutResourceImmediately(Object.Instantiate(_market.Kitten));
            _market.CageStorage.PutResourceImmediately(Object.Instantiate(_market.Kitten));
        }

        private void Watch(float seconds)
        {
            // Runs seconds * 10 frames of 0.1 s, so Watch(10f) covers 100 frames, 10 s.
            for (int frame = 0; frame < seconds * 10; frame++)
            {
                Application.RunFrame(0.1f);
                foreach (CharacterAIPresenter customer in Object.FindObjectsOfType<CharacterAIPresenter>())
                {
                    if (!_customers.Contains(customer))
                    {
                        _customers.Add(customer);
                        // Each foreach pass has its own customer variable, so every handler adds
                        // the customer it was attached to.
                        customer.ResourceInteraction += _ => _paid.Add(customer);
                    }
                }
            }
        }

        [Fact]
        public void CashierServesTheLineInOrderAndTheMoneyShows()
        {
            Open(cashier: true);
            Watch(10f);
            Assert.Equal(2, _customers.Count);
            // After 10 s both are in the line, with the second behind the first.
            Assert.True(_customers[1].inQueue && !_customers[1].firstInQueue);

            RunUntil(() => _market.MoneyText.text == "3$", 10f);
            // When the money first reads 3$ only the first customer has paid, and the money
            // storage holds 3 items.
            Assert.Equal(new[] { _customers[0] }, _paid);
            Assert.Equal(3, _market.MoneyStorage.View.Count);
            RunUntil(() => _customers[1].firstInQueue, 10f);

            Watch(15f);
            // Both have paid, in the order they arrived.
            Assert.Equal(_customers.GetRange(0, 2), _paid);
            Assert.Equal("16$", _market.MoneyText.text);
        }

        [Fact]
        public void WithoutACashierNobodyIsServed()
        {
            Open(cashier: false);
            Watch(40f);

            Assert.Equal(2, _customers.Count);
            Assert.Empty(_paid);
            Assert.Equal(0, _market.MoneyStorage.View.Count);
            // With nobody serving, the first customer is still at the head after 40 s.
            Assert.True(_customers[0].firstInQueue);
        }

        [Fact]
        public void LineGivesEachNewcomerThePlaceBehindTheLastAndMovesUp()
        {
            _market = new Market(0, 3);
            _market.Open();
            CustomerQueue line = _market.Register.cashRegisterQueue;
            // The places come in child order, the first being the head of the line.
            Point[] places = line.GetComponentsInChildren<Point>();
            CharacterAIPresenter[] customers = new CharacterAIPresenter[3];
            for (int i = 0; i < 3; i++)
            {
                customers[i] = Object.Instantiate(_market.CustomerPrefab);
                Assert.Same(places[i], line.Add(customers[i]));
            }
            Assert.True(line.IsFull);

            // Removing the head of the full line of three moves the others up.
            line.Remove(customers[0]);

            Assert.True(customers[1].firstInQueue);
            Assert.False(customers[2].firstInQueue);
            // Each remaining customer moved up one place, so the third place is free again.
            Assert.Same(places[2], line.NextFreePlace);
        }
    }
}
