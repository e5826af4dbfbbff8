using System;
using UnityEngine;

namespace PetsMarket.Character
{
    /// <summary>
    /// None is zero, so a character with no type set is no particular one.
    /// </summary>
    public enum CharacterType
    {
        None = 0,
        Karen = 1
    }

    [Serializable]
    public class CharacterModel
    {
        public CharacterType CharacterType;
    }

    /// <summary>
    /// Ties a character's model to its presenter in the scene.
    /// </summary>
    public class CharacterViewInitializer : MonoBehaviour
    {
        [SerializeField] private CharacterModel model;

        [SerializeField] private CharacterPresenter presenter;

        public CharacterModel Model => model;

        public CharacterPresenter Presenter => presenter;
    }

    /// <summary>
    /// The presenter of the customer called Karen.
    /// </summary>
    public class KarenPresenter : AI.CharacterAIPresenter
    {
    }
}
