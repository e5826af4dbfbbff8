using System;
using PetsMarket.Resources;
using UnityEngine;
using UnityEngine.AI;

namespace PetsMarket.Model.Character
{
    /// <summary>
    /// These subclasses add no fields; they exist so each character kind gets its own serialized
    /// config type.
    /// </summary>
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
