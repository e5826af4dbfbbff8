/*
 * Tests how a resource storage exchanges kittens with the player. The private Build helper wires
 * one storage, a money resource and the player into an inactive root, then activates it. Each test
 * adds kittens, advances simulated time with Run in tenth-of-a-second frames, and checks the
 * counts on the storage and the player.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PetsMarket.Building;
using PetsMarket.Character;
using PetsMarket.Model;
using PetsMarket.Resources;
using UnityEngine;
using Xunit;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Tests
{
    public class StorageTests : World
    {
        /// <summary>
        /// Template for kittens; Build sets it and NewKitten clones it, so Build must run first.
        /// </summary>
        private Resource _kitten;
        private PlayerPresenter _player;

        /// <summary>
        /// A market of one storage and the player, out of its area.
        /// </summary>
        private ResourceStorage Build(ResourceStorage.StorageType storageType, int slots, bool saveAndLoad = false, Purchase dependent = null)
        {
            // The holder stays inactive, so the money and kitten templates under it stay inactive
            // too.
            Transform prefabs = Make("Prefabs", null, Vector3.zero).transform;
            prefabs.gameObject.SetActive(false);
            Resource money = ResourceTemplate("Money", prefabs, ResourceType.Money, 2, 1);
            _kitten = ResourceTemplate("Kitten", prefabs, Pet(PetType.CatSubtype.Persian), 10, 0);
            Configs(money, _kitten, money, ResourceType.Money);
            GameObject root = Make("Root", null, Vector3.zero);
            root.SetActive(false);
            Set(root.AddComponent<PetsMarket.Core.Root>(), "moneyAmountText", Add<UnityEngine.UI.Text>("MoneyText", root.transform, Vector3.zero));
            // The storage accepts any cat, and only the player may use it.
            ResourceStorage storage = Storage("Storage", root.transform, Vector3.zero, storageType, new ResourceType { type = ResourceType.Type.AnyCat }, slots, new List<PersonType> { PersonType.Player }, new List<PersonType>());
            Set(storage, "saveAndLoad", saveAndLoad);
            Set(storage, "dependentPurchases", dependent == null ? new List<Purchase>() : new List<Purchase> { dependent });
            Set(Add<PetsMarket.Core.ResourceManager>("SupermarketController", root.transform, Vector3.zero), "cashRegister", storage);
            // The player starts ten units along x, away from the storage at the origin.
            _player = Player(root.transform, new Vector3(10f, 0f, 0f), money);
            root.SetActive(true);
            return storage;
        }

        private Resource NewKitten() => UnityEngine.Object.Instantiate(_kitten);

        [Fact]
        public void PlayerEnteringADistributionStorageTakesAllItHolds()
        {
            ResourceStorage storage = Build(ResourceStorage.StorageType.Distribution, 6);
            for (int i = 0; i < 3; i++)
            {
                storage.PutResourceImmediately(NewKitten());
            }
            // Run(0.2f) runs two frames so the kittens placed in the storage settle before the
            // player comes near.
            Run(0.2f);

            // Moving the player to the origin puts them inside the storage's area.
            _player.transform.position = Vector3.zero;
            Run(0.2f);

            Assert.Equal(0, storage.View.Count);
            Assert.Equal(3, _player.View.Count);
        }

        [Fact]
        public void EmptyCollectionStorageTakesWhatFitsFromThePlayerStandingInItAndGivesNoneBack()
        {
            // The storage has two slots and saves its contents, so the reload below can read them
            // back.
            ResourceStorage storage = Build(ResourceStorage.StorageType.Collection, 2, saveAndLoad: true);
            int took = 0;
            storage.Took += () => took++;
            Run(0.1f);
            for (int i = 0; i < 3; i++)
            {
                _player.Take(NewKitten());
            }
            // Run(1.1f) runs eleven frames so the player has picked up all three kittens before
            // entering the storage.
            Run(1.1f);

            _player.transform.position = Vector3.zero;
            Run(3f);
            Assert.Equal(2, storage.View.Count);
            // Took fires once for each kitten stored, so only two of the player's three are taken
            // and one stays with the player.
            Assert.Equal(2, took);
            Assert.Equal(1, _player.View.Count);

            // The world resets, but the save folder from the constructor stays the same, so the
            // rebuilt storage loads the two kittens saved before.
            Application.ResetWorld();
            storage = Build(ResourceStorage.StorageType.Collection, 2, saveAndLoad: true);
            Run(0.1f);
            Assert.Equal(2, storage.View.Count);
            Assert.True(ResourceType.Compare(storage.GetResource().Type, Pet(PetType.CatSubtype.Persian)));
        }

        [Fact]
        public void FullStorageRefusesWithALogAndKeepsItsCount()
        {
            ResourceStorage storage = Build(ResourceStorage.StorageType.Distribution, 2);
            storage.PutResourceImmediately(NewKitten());
            storage.PutResourceImmediately(NewKitten());
            TextWriter console = Console.Out;
            var log = new StringWriter();
            // The full-storage message goes to Console.Out, so output is captured here.
            Console.SetOut(log);
            try
            {
                storage.PutResourceAndMove(NewKitten());
            }
            finally
            {
                // Output is restored even if the call throws, so later output is not captured.
                Console.SetOut(console);
            }

            // The message names the storage by its object name, "Storage".
            Assert.Contains("Storage Storage is full!", log.ToString());
            Assert.Equal(2, storage.View.Count);
        }

        [Fact]
        public void BoughtDependentPurchaseGrowsTheStorage()
        {
            GameObject spots = Make("Spots", null, Vector3.zero);
            // The spot is built inactive so its purchase is not set up before the storage that
            // depends on it.
            spots.SetActive(false);
            Purchase spot = Spot("Spot", spots.transform, new Vector3(0f, 0f, 20f), 5, 1);
            ResourceStorage storage = Build(ResourceStorage.StorageType.Distribution, 32, dependent: spot);
            spots.SetActive(true);
            for (int i = 0; i < 30; i++)
            {
                storage.PutResourceImmediately(NewKitten());
            }
            // Although Build gave 32 slots, the storage reports full at 30 while its dependent
            // purchase is not bought.
            Assert.True(storage.Full);

            // With the price values passed to Spot, one reduction is expected to complete the
            // purchase and free the last two slots.
            spot.ReducePriceByOne();

            Assert.False(storage.Full);
            storage.PutResourceImmediately(NewKitten());
            storage.PutResourceImmediately(NewKitten());
            Assert.Equal(32, storage.View.Count);
        }
    }
}
