/*
 * Describes what a resource is, as a kind plus an optional pet and feed. Compare decides whether
 * two descriptions match, allowing Any and per-category wildcards.
 */
using System;

namespace PetsMarket.Model
{
    [Serializable]
    public class ResourceType
    {
        public enum Type
        {
            None,
            Any,
            AnyCat,
            AnyDog,
            Money,
            Feed,
            Pet
        }

        public Type type;
        /// <summary>
        /// Starts as an instance, so Compare can query its category even on types such as Money
        /// that are not pets.
        /// </summary>
        public PetType pet = new PetType();
        public FeedType feed;

        public static ResourceType Money => new ResourceType { type = Type.Money };

        /// <summary>
        /// Any pet will do: Compare has no wildcard for pets alone, so this asks for Any.
        /// </summary>
        public static ResourceType Pet => new ResourceType { type = Type.Any };

        public static ResourceType Dog => new ResourceType { type = Type.AnyDog };

        public static bool Compare(ResourceType a, ResourceType b)
        {
            // None never matches, even against Any, because it is tested before the Any shortcut.
            if (a.type == Type.None || b.type == Type.None) return false;
            if (a.type == Type.Any || b.type == Type.Any) return true;

            bool catAny = a.type == Type.AnyCat || b.type == Type.AnyCat;
            bool dogAny = a.type == Type.AnyDog || b.type == Type.AnyDog;

            // The category flags read both sides' pets, including the wildcard side's own pet.
            bool cat = a.pet.HasPetCategory(PetCategory.Cat) || b.pet.HasPetCategory(PetCategory.Cat);
            bool dog = a.pet.HasPetCategory(PetCategory.Dog) || b.pet.HasPetCategory(PetCategory.Dog);

            // A category wildcard meeting the other category fails at once. For example, AnyCat
            // against a dog pet gives false, while AnyCat against a cat pet gives true.
            if (catAny && dog)
                return false;
            if (dogAny && cat)
                return false;
            if (catAny && cat)
                return true;
            if (dogAny && dog)
                return true;
            // Without wildcards, all three parts must agree: same kind, same feed, and equal pets.
            return a.type == b.type && a.feed == b.feed && a.pet.Equals(b.pet);
        }
    }
}
