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
        /// These enums are serialized as their integer values, so renumbering an existing member
        /// changes what saved scenes and assets read back.
        /// </summary>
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
