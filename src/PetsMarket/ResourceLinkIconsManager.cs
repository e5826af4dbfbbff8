/*
 * Shows each ResourceLinkIcon in the scene only while the player holds that icon's resource type.
 * It listens to the PlayerPresenter on the same object and re-checks every icon whenever the
 * inventory stack changes.
 */
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character;
using PetsMarket.Model;
using UnityEngine;

namespace PetsMarket
{
    public class ResourceLinkIconsManager : MonoBehaviour
    {
        private void Awake()
        {
            _playerPresenter = GetComponent<PlayerPresenter>();
            // The icons are found once here, so icons created later are never updated.
            _resourceLinkIcons = FindObjectsOfType<ResourceLinkIcon>().ToList();
        }

        private void OnEnable()
        {
            // Subscribing in OnEnable and unsubscribing in OnDisable keeps the handler from
            // running while this component is disabled.
            _playerPresenter.InventoryStackUpdated += OnPlayerInventoryStackUpdated;
        }

        private void OnDisable()
        {
            _playerPresenter.InventoryStackUpdated -= OnPlayerInventoryStackUpdated;
        }

        private void OnPlayerInventoryStackUpdated()
        {
            UpdateIconsVisibility();
        }

        private void UpdateIconsVisibility()
        {
            _resourceLinkIcons.ForEach(delegate (ResourceLinkIcon linkIcon)
            {
                linkIcon.MakeVisible(_playerPresenter.HasResourceType(linkIcon.resourceType));
            });
        }

        private PlayerPresenter _playerPresenter;

        private List<ResourceLinkIcon> _resourceLinkIcons;
    }
}
