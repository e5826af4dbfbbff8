/*
 * Checks the player's money and purchases in a market without customers: Open records every money
 * amount the player reports and gives the player a number of money packs, after which the player
 * walks onto the spot to pay for it. The cases cover a spot paid for, unlocked and saved so a
 * rebuilt market keeps it hidden, a player without money paying nothing, the count starting from
 * PlayerPrefs, and the link icons and routine animation.
 */
using System.Collections.Generic;
using PetsMarket.Example;
using PetsMarket.Model;
using UnityEngine;
using Xunit;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Tests
{
    public class PlayerTests : World
    {
        private Market _market;
        private readonly List<int> _money = new List<int>();

        private void Open(int spotPrice, int moneyPacks)
        {
            _market = new Market(0, spotPrice);
            // Every reported amount is appended, the starting one included, so the list traces the
            // money unit by unit.
            _market.Player.MoneyAmountUpdated += _money.Add;
            _market.Open();
            Run(0.1f);
            for (int i = 0; i < moneyPacks; i++)
            {
                _market.Player.Take(Object.Instantiate(_market.MoneyPack));
            }
            // The 1.1 s lets the player finish taking the packs.
            Run(1.1f);
        }

        [Fact]
        public void PlayerWithMoneyPaysTheSpotWhichUnlocksAndStaysBought()
        {
            bool unlocked = false;
            Open(3, 4);
            _market.Spot.Unlocked += () => unlocked = true;
            _market.Player.transform.position = _market.Spot.transform.position;
            Run(1f);

            Assert.True(unlocked);
            // A bought spot is destroyed, so Unity's null check on it gives false.
            Assert.False(_market.Spot);
            // From 0 each of the 4 packs adds 1, then the price of 3 is paid one unit at a time:
            // 4, 3, 2, 1.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 3, 2, 1 }, _money);
            Assert.True(Save.HasPurchase(1));

            // After the world is reset, a new market reads the saved purchase and keeps the spot
            // hidden.
            Application.ResetWorld();
            _market = new Market(0, 3);
            _market.Open();
            Assert.False(_market.Spot.gameObject.activeSelf);
        }

        [Fact]
        public void PlayerWithoutMoneyPaysNothing()
        {
            Open(3, 0);
            _market.Player.transform.position = _market.Spot.transform.position;
            Run(1f);

            // The price text still shows the full 3 and nothing is saved.
            Assert.Equal("3", _market.SpotPriceText.text);
            Assert.True(_market.Spot.gameObject.activeSelf);
            Assert.False(Save.HasPurchase(1));
        }

        [Fact]
        public void MoneyCountStartsFromTheSavedValue()
        {
            // The saved value of 7 is the first amount reported, and one pack then makes 8.
            PlayerPrefs.SetInt("Money", 7);
            Open(3, 1);

            Assert.Equal(new[] { 7, 8 }, _money);
        }

        [Fact]
        public void LinkIconsShowTheTypesThePlayerHoldsAndRoutinePlays()
        {
            _market = new Market(0, 3);
            ResourceLinkIcon cats = Add<ResourceLinkIcon>("CatIcon", _market.Root.transform, Vector3.zero);
            cats.gameObject.AddComponent<SpriteRenderer>();
            // The cat icon is set to AnyCat; the dog icon keeps its default type and must stay
            // hidden while a kitten is held.
            cats.resourceType = new ResourceType { type = ResourceType.Type.AnyCat };
            ResourceLinkIcon dogs = Add<ResourceLinkIcon>("DogIcon", _market.Root.transform, Vector3.zero);
            dogs.gameObject.AddComponent<SpriteRenderer>();
            _market.Player.gameObject.AddComponent<ResourceLinkIconsManager>();
            _market.Open();
            Run(0.1f);
            _market.Player.Take(Object.Instantiate(_market.Kitten));
            Run(1.1f);
            // No frame runs after this pack is taken, so the icons checked are those set for the
            // kitten.
            _market.Player.Take(Object.Instantiate(_market.MoneyPack));

            Assert.True(cats.GetComponent<SpriteRenderer>().enabled);
            Assert.False(dogs.GetComponent<SpriteRenderer>().enabled);

            // The routine sets the animator's Routine flag at once, without a frame.
            _market.Player.InteractRoutine(RoutineType.TryPutResource);
            Assert.True(_market.Player.GetComponent<Animator>().GetBool(Animator.StringToHash("Routine")));
        }
    }
}
