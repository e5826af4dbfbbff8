/*
 * Serializable wrapper that keeps a list of ResourceData as one object.
 */
using System;
using System.Collections.Generic;

namespace PetsMarket.Resources
{
    [Serializable]
    public class ResourceDatas
    {
        #region Fields

        public List<ResourceData> resourceDatas;

        #endregion
    }
}
