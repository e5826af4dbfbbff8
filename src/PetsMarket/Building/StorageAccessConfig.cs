/*
 * Serializable pair of person-type lists for a storage. Contains returns true when a type appears
 * on either list.
 */
using System.Collections.Generic;
using PetsMarket.Model;

namespace PetsMarket.Building
{
    [System.Serializable]
    public class StorageAccessConfig
    {
        public List<PersonType> distributionPersonType;

        public List<PersonType> collectionPersonType;

        public bool Contains(PersonType personType)
        {
            if (!distributionPersonType.Contains(personType))
            {
                return collectionPersonType.Contains(personType);
            }
            return true;
        }
    }
}
