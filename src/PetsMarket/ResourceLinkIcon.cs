/*
 * A sprite icon for one resourceType whose visibility can be frozen. While blocked, MakeVisible
 * always hides it, and Show swaps the material before asking to be shown.
 */
using PetsMarket.Model;
using UnityEngine;

namespace PetsMarket
{
    public class ResourceLinkIcon : MonoBehaviour
    {
        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
        }

        public void MakeVisible(bool value)
        {
            // Example: MakeVisible(true) while blocked still disables the renderer. The icon
            // reappears only after unblocking and another call.
            _spriteRenderer.enabled = value && !_blocked;
        }

        /// <summary>
        /// Shows the icon in the material given.
        /// </summary>
        public void Show(Material material)
        {
            _spriteRenderer.material = material;
            MakeVisible(true);
        }

        public void Clear()
        {
            MakeVisible(false);
        }

        public void BlockFromChanges(bool value)
        {
            _blocked = value;
        }

        private SpriteRenderer _spriteRenderer;

        [SerializeField] public ResourceType resourceType = ResourceType.Dog;

        private bool _blocked;
    }
}
