/*
 * Registers the store-initialized callback, which does nothing, and then initializes Soomla with
 * the StoreAssets catalog.
 */
using UnityEngine;
using Soomla.Store;

namespace Soomla
{
    public class InitializeSoomla : MonoBehaviour
    {
        public void Start()
        {
            StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
            SoomlaStore.Initialize(new StoreAssets());
        }

        public void OnSoomlaStoreInitialized() { }
    }
}
