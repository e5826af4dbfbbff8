/*
 * Exercises core pieces without a whole market: ResourceType.Compare's matching of wildcard types,
 * the resources config's choice of prefab by pet breed, Timers' delayed action and per-frame
 * ticking, and a Resource moving onto a Point. Objects are built with the Scene helpers, and time
 * advances through Application.RunFrame or the Run helper inherited from World. Resource templates
 * live under a deactivated Prefabs object, and a copy taken from one is switched on explicitly
 * before it is used.
 */
using PetsMarket.Core;
using PetsMarket.Model;
using PetsMarket.Resources;
using UnityEngine;
using Xunit;
using static PetsMarket.Example.Scene;
using ModelResources = PetsMarket.Model.Resource.Resources;

namespace PetsMarket.Tests
{
    public class CoreTests : World
    {
        /// <summary>
        /// Adds up every deltaTime it receives, so the total shows how many 0.1 s ticks Timers gave
        /// it.
        /// </summary>
        private class Counter : IUpdatable
        {
            public float Seconds;

            public void UpdateLocal(float deltaTime) => Seconds += deltaTime;
        }

        [Fact]
        public void CompareMatchesByItsRules()
        {
            ResourceType none = Type(ResourceType.Type.None), any = Type(ResourceType.Type.Any);
            ResourceType anyCat = Type(ResourceType.Type.AnyCat), anyDog = Type(ResourceType.Type.AnyDog);
            ResourceType persian = Pet(PetType.CatSubtype.Persian), dog = new ResourceType { type = ResourceType.Type.Pet, pet = new PetType { type = PetType.Type.Dog } };

            // None matches nothing, itself included, and Any does not match None; a wildcard
            // matches from either argument, as dog against AnyDog shows.
            Assert.False(ResourceType.Compare(none, none));
            Assert.False(ResourceType.Compare(any, none));
            Assert.True(ResourceType.Compare(any, ResourceType.Money));
            Assert.True(ResourceType.Compare(anyCat, persian));
            Assert.False(ResourceType.Compare(anyCat, dog));
            Assert.True(ResourceType.Compare(dog, anyDog));
            Assert.False(ResourceType.Compare(anyDog, persian));
            Assert.True(ResourceType.Compare(persian, Pet(PetType.CatSubtype.Persian)));
            Assert.False(ResourceType.Compare(persian, Pet(PetType.CatSubtype.Siamese)));
            Assert.False(ResourceType.Compare(ResourceType.Money, Type(ResourceType.Type.Feed)));
        }

        [Fact]
        public void ConfigPrefabsAreFoundByBreed()
        {
            Transform prefabs = Make("Prefabs", null, Vector3.zero).transform;
            prefabs.gameObject.SetActive(false);
            Resource money = ResourceTemplate("Money", prefabs, ResourceType.Money, 2, 1);
            Resource iguana = ResourceTemplate("Iguana", prefabs, ResourceType.Pet, 1, 0);
            Resource mops = ResourceTemplate("Mops", prefabs, ResourceType.Pet, 1, 0);
            var resources = new ModelResources { moneyPack = money, iguanaChild = iguana, mopsChild = mops };

            // The lookup picks the prefab by breed: Money gives moneyPack, a pet of type Iguana
            // gives iguanaChild, and a Dog with the Mops subtype gives mopsChild.
            Assert.Same(money, resources.GetResource(ResourceType.Money));
            Assert.Same(iguana, resources.GetResource(new ResourceType { type = ResourceType.Type.Pet, pet = new PetType { type = PetType.Type.Iguana } }));
            Assert.Same(mops, resources.GetResource(new ResourceType { type = ResourceType.Type.Pet, pet = new PetType { type = PetType.Type.Dog, dogSubtype = PetType.DogSubtype.Mops } }));
            // No prefab is set for a Persian cat, so the lookup gives null rather than some other
            // pet's prefab.
            Assert.Null(resources.GetResource(Pet(PetType.CatSubtype.Persian)));
        }

        [Fact]
        public void TimersRunAnActionAfterItsSecondsAndTickWhatTheyHold()
        {
            var timers = new Timers();
            var once = new Counter();
            var twice = new Counter();
            int fired = 0;
            timers.Add(once);
            timers.Add(twice);
            // Adding the same object again keeps a second entry, as its 2 s total below shows.
            timers.Add(twice);
            timers.Add(0.45f, () => fired++);

            for (int frame = 0; frame < 10; frame++)
            {
                // Tick takes no time argument, so each frame is advanced by 0.1 s before it.
                Application.RunFrame(0.1f);
                timers.Tick();
                // After frame index 4 the elapsed time is 0.5 s, the first value past 0.45 s; the
                // count staying at 1 afterwards shows the action runs once.
                Assert.Equal(frame >= 4 ? 1 : 0, fired);
            }

            Assert.Equal(1f, once.Seconds, 3);
            Assert.Equal(2f, twice.Seconds, 3);
            // Remove takes away only one of the two entries, so the object is still held.
            timers.Remove(twice);
            Assert.True(timers.Contains(twice));
        }

        [Fact]
        public void ResourceMovesToAPointAndStaysUnderIt()
        {
            Transform prefabs = Make("Prefabs", null, Vector3.zero).transform;
            prefabs.gameObject.SetActive(false);
            Resource kitten = ResourceTemplate("Kitten", prefabs, Pet(PetType.CatSubtype.Persian), 1, 0);
            Configs(kitten, kitten, kitten, ResourceType.Money);
            Point point = Add<Point>("Slot", null, new Vector3(3f, 0f, 4f));
            Resource resource = Object.Instantiate(kitten, Make("Shelf", null, Vector3.zero).transform);
            resource.gameObject.SetActive(true);

            resource.MoveTo(point);
            // The move takes between 0.9 and 1.1 s: the resource is not yet a child of the point
            // at 0.9 s and is one, near the point's position, by 1.1 s.
            Run(0.9f);
            Assert.NotSame(point.transform, resource.transform.parent);
            Run(0.2f);

            Assert.Same(point.transform, resource.transform.parent);
            Assert.True(Vector3.Distance(resource.transform.position, point.Position) < 0.1f);
        }
    }
}
