/*
 * Contract for a resource object: it exposes its Transform and ResourceType and can be sent to a
 * Point.
 */
using UnityEngine;

namespace PetsMarket.Resources
{
    #region Using Directives

    using System;
    using Model;

    #endregion
    

    public interface IResource
    {
        #region Properties

        Transform Transform { get; }
        ResourceType Type { get; }

        #endregion


        #region Methods

        void MoveTo(Point placePoint, bool destroyOnSlotDestinationReached);

        #endregion
    }
}
