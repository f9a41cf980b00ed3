// Stand-in for the in-app store library and the market behind it, which can't be had here:
// only the members that the game calls. The market answers unpaid; only a test's own call sets
// Market.Pays to make it pay.
using System;
using System.Collections.Generic;

namespace Soomla
{
    public static class KeyValueStorage
    {
        public static Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetValue(string key)
        {
            values.TryGetValue(key, out var value);
            return value;
        }

        public static void SetValue(string key, string value)
        {
            values[key] = value;
        }
    }
}

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public PurchaseWithMarket(string productId, double price)
        {
        }
    }

    public class PurchasableVirtualItem
    {
        public string ID;
    }

    public class VirtualGood : PurchasableVirtualItem { }
    public class EquippableVG : VirtualGood { }
    public class UpgradeVG : VirtualGood { }
    public class VirtualCurrency { }
    public class VirtualCurrencyPack { }
    public class VirtualCategory { }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
        {
            ID = itemId;
        }
    }

    /// <summary>
    /// The store's events, as plain delegates that the game attaches to with +=.
    /// </summary>
    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized, OnBillingSupported, OnBillingNotSupported;
        public static Action OnRestoreTransactionsStarted, OnIabServiceStarted, OnIabServiceStopped;
        public static Action<bool> OnRestoreTransactionsFinished;
        public static Action<int> OnUnexpectedStoreError;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<PurchasableVirtualItem> OnMarketRefund, OnMarketPurchaseStarted, OnItemPurchaseStarted, OnMarketPurchaseCancelled;
        public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
        public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
    }

    public static class SoomlaStore
    {
        public static Dictionary<string, PurchasableVirtualItem> goods = new Dictionary<string, PurchasableVirtualItem>();

        public static void Initialize(IStoreAssets assets)
        {
            goods.Clear();
            foreach (var good in assets.GetGoods())
            {
                goods[good.ID] = good;
            }
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }
    }

    /// <summary>
    /// The market: it answers unpaid unless Pays is set.
    /// </summary>
    public static class Market
    {
        public static bool Pays;
    }

    public static class StoreInventory
    {
        /// <summary>
        /// An ID that is not among the initialized goods throws KeyNotFoundException.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            var item = SoomlaStore.goods[itemId];
            StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
            if (Market.Pays)
            {
                StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
            }
            else
            {
                StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
            }
        }
    }
}
