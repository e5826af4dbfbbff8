/*
 * Checks the pet factory in a market with no customers: the player brings feed to the feed
 * storage, the parent pet eats, and children appear in the child storage. The cases cover a bought
 * factory breeding one child per unit of feed, breeding held below the child storage's limit, a
 * factory whose spot is still for sale breeding nothing, and a child pet let out of its cage
 * wandering inside the cage's movement area. BringFeed must run before time is advanced for the
 * factory to have anything to eat.
 */
using System;
using System.IO;
using PetsMarket.Character;
using PetsMarket.Character.AI;
using PetsMarket.Example;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using UnityEngine;
using Xunit;
using static PetsMarket.Example.Scene;

namespace PetsMarket.Tests
{
    public class FactoryTests : World
    {
        private readonly Market _market;

        public FactoryTests()
        {
            // xUnit builds a new instance for every test, so each one gets a fresh market with no
            // customers and a spot price of 3.
            _market = new Market(0, 3);
        }

        /// <summary>
        /// The player brings one feed into the factory's feed storage.
        /// </summary>
        private void BringFeed()
        {
            _market.Open();
            Run(0.1f);
            _market.Player.Take(UnityEngine.Object.Instantiate(_market.Feed));
            // The 1.1 s lets the player finish taking the feed before moving onto the feed
            // storage.
            Run(1.1f);
            _market.Player.transform.position = _market.FeedStorage.transform.position;
        }

        [Fact]
        public void BoughtFactoryFedBecomesHungryEatsAndBreedsTheFeedsAmount()
        {
            int meals = 0;
            // The eating listener is attached once BringFeed has opened the market and the parent
            // pet exists, before the 6 s in which it eats once.
            BringFeed();
            ((ParentPet) Get(_market.Factory, "_parentPetInstance")).EatingFinished += () => meals++;
            Run(6f);

            Assert.Equal(1, meals);
            Assert.True(_market.Factory.GetComponentInChildren<ResourceLinkIcon>().GetComponent<SpriteRenderer>().enabled);
            // One feed unit of the default amount gives three children, and the feed storage is
            // left empty.
            Assert.Equal(3, _market.ChildStorage.View.Count);
            Assert.Equal(0, _market.FeedStorage.View.Count);
            Assert.True(ResourceType.Compare(_market.ChildStorage.GetResource().Type, Pet(PetType.CatSubtype.Persian)));
        }

        [Fact]
        public void BreedingStopsAtTheChildStoragesCapacity()
        {
            // The feed template is made worth 8, and the console is captured to see whether a
            // full-storage message gets written.
            Set(_market.Feed, "amount", 8);
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                BringFeed();
                Run(6f);
            }
            finally
            {
                Console.SetOut(console);
            }

            // Out of 8 feed at most 6 children are found, and breeding stopped without the
            // full-storage message.
            Assert.InRange(_market.ChildStorage.View.Count, 1, 6);
            Assert.DoesNotContain("ChildStorage is full!", log.ToString());
        }

        [Fact]
        public void FactoryStillForSaleBreedsNothing()
        {
            // A spot under the factory keeps it for sale, so no parent pet is made and the feed
            // breeds nothing.
            Spot("FactorySpot", _market.Factory.transform, new Vector3(-10f, 0f, -3f), 2, 10);
            BringFeed();
            Run(6f);

            Assert.Equal(0, _market.ChildStorage.View.Count);
            Assert.Null(Get(_market.Factory, "_parentPetInstance"));
        }

        [Fact]
        public void ChildPetLetOutOfItsCageWandersInsideTheCagesArea()
        {
            // A fixed movement seed makes the wandering repeatable.
            ConfigDataSO<PetCageConfigData>.Instance.Data.movementSeed = 5f;
            BoxCollider area = Make("MovementArea", null, new Vector3(20f, 0f, 0f)).AddComponent<BoxCollider>();
            area.size = new Vector3(4f, 1f, 4f);
            area.isTrigger = true;
            PetCageTrigger trigger = Add<PetCageTrigger>("CageDoor", null, Vector3.zero);
            Box(trigger.gameObject, 2f, true);
            Set(trigger, "movementArea", area);
            GameObject pet = Make("Kitten", null, Vector3.zero);
            pet.AddComponent<Rigidbody>();
            pet.AddComponent<Animator>();
            Box(pet, 0.5f, false);
            pet.AddComponent<ChildPet>();
            // One frame puts the pet inside the door trigger at the origin before it is moved out.
            Run(0.1f);

            // Moving the pet out of the door trigger lets it out; after 15 s it must lie in the 4
            // by 4 area around (20, 0, 0), that is 18 to 22 in x and -2 to 2 in z.
            pet.transform.position = new Vector3(10f, 0f, 0f);
            Run(15f);

            Assert.InRange(pet.transform.position.x, 18f, 22f);
            Assert.InRange(pet.transform.position.z, -2f, 2f);
        }
    }
}
