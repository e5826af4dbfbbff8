/*
 * Declares serializable settings types for the player, worker and customer roles, each deriving
 * from one common base; none of them declares fields of its own.
 */
using System;
using PetsMarket.Resources;
using UnityEngine;
using UnityEngine.AI;

namespace PetsMarket.Model.Character
{
    /// <summary>
    /// The common base of the per-role character settings.
    /// </summary>
    [Serializable]
    public class CharacterData
    {
    }

    [Serializable]
    public class PlayerConfigData : CharacterData
    {
        
    }

    [Serializable]
    public class WorkerConfigData : CharacterData
    {
        
    }
    [Serializable]
    public class CustomerConfigData : CharacterData
    {
        
    }
}
