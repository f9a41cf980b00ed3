/*
 * Subscribes to Soomla store events on Start and acts only on completed market purchases. Every
 * other handler is empty. A coin pack adds its amount to AppController.Coins and saves it to
 * PlayerPrefs. The no-ads item destroys the banner, stores the flag that AddsChecker polls each
 * frame, and raises AppController.PurchaseDone.
 */
using UnityEngine;
using System.Collections.Generic;  
using Soomla.Store;

namespace Soomla
{
    public class InAppEvents : MonoBehaviour
    {
        /// <summary>
        /// Nothing here unsubscribes, so every instance whose Start runs adds another full set of
        /// handlers, and each set runs on the same event.
        /// </summary>
        public void Start()
        {
            StoreEvents.OnMarketPurchase += onMarketPurchase;
            StoreEvents.OnMarketRefund += onMarketRefund;
            StoreEvents.OnItemPurchased += onItemPurchased;
            StoreEvents.OnGoodEquipped += onGoodEquipped;
            StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
            StoreEvents.OnGoodUpgrade += onGoodUpgrade;
            StoreEvents.OnBillingSupported += onBillingSupported;
            StoreEvents.OnBillingNotSupported += onBillingNotSupported;
            StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
            StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
            StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
            StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
            StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
            StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
            StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
            StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
            StoreEvents.OnIabServiceStarted += onIabServiceStarted;
            StoreEvents.OnIabServiceStopped += onIabServiceStopped;
        }

        /// <summary>
        /// Store errors are received but not acted on, so coins and flags stay as they were.
        /// </summary>
        public void onUnexpectedStoreError(int errorCode)
        {
        }


        public void onMarketPurchase(
                PurchasableVirtualItem pvi,
                string payload,
                Dictionary<string, string> extra)
        {
            
            // Any ID not matched below is ignored with no effect.
            switch (pvi.ID)
            {
                case StoreAssets.My_Juice_Shop_Coin_2000_ID:
                    // For example, with 100 coins, buying this pack leaves AppController.Coins at
                    // 2100 and saves 2100 under "Coins".
                    AddCoins(2000);
                    break;

                case StoreAssets.My_Juice_Shop_Coin_5000_ID:                   
                    AddCoins(5000);
                    break;


                case StoreAssets.My_Juice_Shop_Coin_8000_ID:
                    AddCoins(8000);
                    break;

                case StoreAssets.My_Juice_Shop_Coin_15000_ID:                    
                    AddCoins(15000);
                    break;
                case StoreAssets.My_Juice_Shop_No_Ads_ID:
                    // The flag and PurchaseDone are set only after Destroy returns.
                    BannerAdmob.bannerView.Destroy();
                    // The value must be exactly "True", the string AddsChecker compares against.
                    KeyValueStorage.SetValue("MyJuiceShopAddsBought", "True");
                    // StartAnim reads this, shows its animation and resets the flag to false.
                    AppController.PurchaseDone = true;
                    break;
            }
        }

        /// <summary>
        /// Grants bought coins and saves them under the same key as TimeScore.
        /// </summary>
        void AddCoins(int amount)
        {
            AppController.Coins += amount;
            PlayerPrefs.SetInt("Coins", AppController.Coins);
        }

        public void onMarketRefund(PurchasableVirtualItem pvi) { }

        public void onItemPurchased(
                PurchasableVirtualItem pvi,
                string payload) { }

        public void onGoodEquipped(EquippableVG good) { }

        public void onGoodUnequipped(EquippableVG good) { }

        public void onGoodUpgrade(VirtualGood good,
                UpgradeVG currentUpgrade) { }

        public void onBillingSupported() { }

        public void onBillingNotSupported() { }

        public void onMarketPurchaseStarted(PurchasableVirtualItem pvi) { }

        public void onItemPurchaseStarted(PurchasableVirtualItem pvi) { }

        /// <summary>
        /// A cancelled purchase changes nothing, because coins and the no-ads flag are granted only
        /// in onMarketPurchase.
        /// </summary>
        public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) { }

        public void onCurrencyBalanceChanged(
                VirtualCurrency virtualCurrency,
                int balance,
                int amountAdded) { }

        public void onGoodBalanceChanged(
                VirtualGood good,
                int balance,
                int amountAdded) { }

        public void onRestoreTransactionsStarted() { }

        public void onRestoreTransactionsFinished(bool success) { }

        public void onIabServiceStarted() { }

        public void onIabServiceStopped() { }
    }
}
