using System.Collections.Generic;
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
        [Fact]
        public void PlayerEnteringADistributionStorageTakesAllItHolds()
        {
            Transform prefabs = Make("Prefabs", null, Vector3.zero).transform;
            prefabs.gameObject.SetActive(false);
            Resource money = ResourceTemplate("Money", prefabs, ResourceType.Money, 2, 1);
            Resource kitten = ResourceTemplate("Kitten", prefabs, Pet(PetType.CatSubtype.Persian), 10, 0);
            Configs(money, kitten, money, ResourceType.Money);
            GameObject root = Make("Root", null, Vector3.zero);
            root.SetActive(false);
            root.AddComponent<PetsMarket.Core.Root>();
            ResourceStorage storage = Storage("Storage", root.transform, Vector3.zero, ResourceStorage.StorageType.Distribution, ResourceType.Pet, 6, new List<PersonType> { PersonType.Player }, new List<PersonType>());
            PlayerPresenter player = Player(root.transform, new Vector3(10f, 0f, 0f), money);
            root.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                storage.PutResourceImmediately(Object.Instantiate(kitten));
            }
            Run(0.2f);
            player.transform.position = Vector3.zero;
            Run(0.2f);
            Assert.Equal(0, storage.View.Count);
            Assert.Equal(3, player.View.Count);
        }
    }
}
