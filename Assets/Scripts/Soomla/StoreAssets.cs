/*
 * Defines the store catalog passed to SoomlaStore.Initialize: four coin packs and a no-ads item,
 * each a single-use good bought through the market at a fixed price. The ID constants are the
 * switch cases in InAppEvents and the BuyItem arguments in OpenPop. Each product also repeats its
 * ID as a literal twice, so all three strings must stay identical.
 */
using Soomla;
using Soomla.Store;

namespace Soomla
{
public class StoreAssets : IStoreAssets
{
    public const string My_Juice_Shop_Coin_2000_ID = "my_juice_shop_coin_2000";
    public static VirtualGood My_Juice_Shop_Coin_2000_Product = new SingleUseVG("2000 Coins", "Get 2000 Coins", "my_juice_shop_coin_2000", new PurchaseWithMarket("my_juice_shop_coin_2000", 1.99));


    public const string My_Juice_Shop_Coin_5000_ID = "my_juice_shop_coin_5000";
    public static VirtualGood My_Juice_Shop_Coin_5000_Product = new SingleUseVG("5000 Coins", "Get 5000 Coins", "my_juice_shop_coin_5000", new PurchaseWithMarket("my_juice_shop_coin_5000", 3.99));

    public const string My_Juice_Shop_Coin_8000_ID = "my_juice_shop_coin_8000";
    public static VirtualGood My_Juice_Shop_Coin_8000_Product = new SingleUseVG("8000 Coins", "Get 8000 Coins", "my_juice_shop_coin_8000", new PurchaseWithMarket("my_juice_shop_coin_8000", 5.99));

    public const string My_Juice_Shop_Coin_15000_ID = "my_juice_shop_coin_15000";
    public static VirtualGood My_Juice_Shop_Coin_15000_Product = new SingleUseVG("15000 Coins", "Get 15000 Coins", "my_juice_shop_coin_15000", new PurchaseWithMarket("my_juice_shop_coin_15000", 9.99));

    public const string My_Juice_Shop_No_Ads_ID = "my_juice_shop_no_ads"; 
    public static VirtualGood My_Juice_Shop_No_Ads_Product = new SingleUseVG("No Ads", "No More Ads!", "my_juice_shop_no_ads", new PurchaseWithMarket("my_juice_shop_no_ads", 4.99));

    public int GetVersion()
    {
        return 0;
    }

    /// <summary>
    /// No virtual currency is defined here. Coins live in AppController.Coins and PlayerPrefs, not
    /// in Soomla balances.
    /// </summary>
    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] { };
    }

    public VirtualGood[] GetGoods()
    {
        // Only goods in this array are known to the store, so a new product needs both a field and
        // an entry here.
        return new VirtualGood[] { My_Juice_Shop_Coin_2000_Product,My_Juice_Shop_Coin_5000_Product, My_Juice_Shop_Coin_8000_Product, My_Juice_Shop_Coin_15000_Product, My_Juice_Shop_No_Ads_Product };
    }

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[] { };
    }

    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[] { };
    }
}
}
