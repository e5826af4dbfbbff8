/*
 * Identifies a pet by its kind and, for cats and dogs only, a subtype, and folds both into one
 * integer breed key. That key alone drives equality and hashing, so PetType can serve as a
 * dictionary key.
 */
using System;
using UnityEngine;

namespace PetsMarket.Model
{
    [Serializable]
    public class PetType
    {
        public Type type;
        public CatSubtype catSubtype;
        public DogSubtype dogSubtype;

        /// <summary>
        /// Breed keys: the kind times ten plus the subtype, so each breed of each kind has its own.
        /// </summary>
        public const int PersianCat = 11, SiameseCat = 12, TigerCat = 13, WhiteCat = 14;
        public const int YellowDog = 21, PudelDog = 22, DalmatianDog = 23, MopsDog = 24;
        public const int Turtle = 30, Iguana = 40;

        /// <summary>
        /// The subtype counts only for cats and dogs. A Siamese cat gives 1*10+2 = 12 and a turtle
        /// gives 3*10+0 = 30, which matches the constants above.
        /// </summary>
        public int Breed => (int) type * 10 + (type == Type.Cat ? (int) catSubtype : type == Type.Dog ? (int) dogSubtype : 0);

        public bool HasPetCategory(PetCategory category)
        {
            // Any category other than Cat maps to Dog, so a turtle or iguana never matches.
            return type == (category == PetCategory.Cat ? Type.Cat : Type.Dog);
        }

        public override bool Equals(object obj)
        {
            // Two turtles compare equal even if their unused cat or dog subtype fields differ,
            // because Breed ignores those fields.
            return obj is PetType other && Breed == other.Breed;
        }

        public override int GetHashCode()
        {
            return Breed;
        }

        public enum Type
        {
            None = 0,
            Cat  = 1,
            Dog  = 2,
            Turtle = 3,
            Iguana = 4
        }


        public enum CatSubtype
        {
            None = 0,
            Persian = 1,
            Siamese = 2,
            Tiger   = 3,
            White   = 4
        }


        public enum DogSubtype
        {
            None = 0,
            Yellow = 1,
            Pudel  = 2,
            Dalmatian = 3,
            Mops      = 4
        }
    }
}
