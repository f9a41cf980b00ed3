/*
 * Tests that build level 1 (the balloon mini-game) or level 2 (the menu) through Host, run frames
 * of 1/60 s, tap by world point or call button methods, and then check which objects show, their
 * text, the saved prefs and the store values. The engine, store and ad state is static, so
 * SceneTest resets it before each test, because xUnit makes a new instance per test. Host.Start
 * clears the scene's objects on every load. Tests run one at a time so that none sees another's
 * statics.
 */
using System.Linq;
using Soomla;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the statics that outlive a level, and drives the levels as the start does.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// The store key under which the no-ads purchase is kept; the tests expect exactly "True" there
    /// to count as bought.
    /// </summary>
    protected const string NoAdsKey = "MyJuiceShopAddsBought";

    /// <summary>
    /// Every public static field of StoreEvents is set to null by reflection, so that handlers
    /// attached by an earlier test's scripts can't fire in this one. The screen goes back to
    /// 1280x720 because TapWorld's arithmetic depends on it.
    /// </summary>
    protected SceneTest()
    {
        Screen.width = 1280;
        Screen.height = 720;
        PlayerPrefs.saved.Clear();
        KeyValueStorage.values.Clear();
        SoomlaStore.goods.Clear();
        Market.Pays = false;
        foreach (var field in typeof(StoreEvents).GetFields())
        {
            field.SetValue(null, null);
        }
        // With this cleared, a test that reads bannerView sees only a banner made by its own
        // level.
        BannerAdmob.bannerView = null;
        TimeScore.Score = 0;
        AppController.isMusic = true;
        AppController.Coins = 0;
        AppController.MiniTimer = false;
        AppController.PurchaseDone = false;
        AppController.NoAds = false;
    }

    /// <summary>
    /// A tap on world point x,y, through its screen pixel.
    /// </summary>
    protected static void TapWorld(float x, float y)
    {
        // At 1280x720 with orthographic size 5, one world unit is 720 / (2 * 5) = 72 pixels, and
        // world 0,0 is pixel 640,360. For example, world -2,0 becomes pixel 496,360, which
        // ScreenToWorldPoint turns back into -2,0.
        Host.Tap(x * 72 + 640, y * 72 + 360);
    }

    protected static void Frame()
    {
        PlayerLoop.RunFrame(1f / 60);
    }

    protected static bool Shown(string name)
    {
        // Host.Find also sees hidden objects, so a missing name throws rather than returning
        // false.
        return Host.Find(name).activeInHierarchy;
    }

    protected static string TextOf(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    protected static GameObject[] Balloons()
    {
        // Spawned balloons are the only objects whose names end in "(Clone)", because the prefabs
        // were taken out of the scene when it was built.
        return PlayerLoop.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
    }
}

public class JobTests : SceneTest
{
    [Fact]
    public void ScreenScalingMapsTheDesignSizeToThePixelsAndBack()
    {
        // A 1920x1080 screen is 1.5 times the 1280x720 design size, so 640 maps to 960 and 360
        // maps to 540, and the reverse calls undo it.
        Screen.width = 1920;
        Screen.height = 1080;
        Assert.Equal(960, AppController.getMWidth(640));
        Assert.Equal(540, AppController.getMHeight(360));
        Assert.Equal(640, AppController.getRWidth(960));
        Assert.Equal(360, AppController.getRHeight(540));
    }

    [Fact]
    public void ClickSoundPlaysClickObj()
    {
        Host.Start(1);
        AppController.ClickSound();
        Assert.True(Host.Find("ClickObj").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void CountdownStartsTheMiniGameAfterThreeSeconds()
    {
        Host.Start(1);
        // 2.9 s is 174 frames, and the extra 0.2 s is 12 more, so the three-second mark falls
        // between the two checks.
        Host.Wait(2.9f);
        Assert.False(AppController.MiniTimer || Shown("Play"));
        Host.Wait(0.2f);
        Assert.True(AppController.MiniTimer && Shown("Play"));
        Assert.False(Shown("Wait"));
    }

    [Fact]
    public void SpawnerMakesARandomBalloonEveryThreeQuartersOfASecond()
    {
        Host.Start(1);
        // 3.1 s is 186 frames: Play has just shown but has made nothing yet. After 0.8 s more (48
        // frames), exactly one balloon exists, at the bottom, y -5.
        Host.Wait(3.1f);
        Assert.Empty(Balloons());
        Host.Wait(0.8f);
        var balloon = Assert.Single(Balloons());
        Assert.Matches(@"^Balloon[0-5]\(Clone\)$", balloon.name);
        Assert.InRange(balloon.transform.position.x, -4, 3);
        Assert.Equal(-5, balloon.transform.position.y);

        // One draw picks the prefab, so the last one comes one time in ten: 500 spawns, about 50.
        AppController.MiniTimer = false;
        var last = 0;
        for (var i = 0; i < 1000; i++)
        {
            // Each frame has a deltaTime of one second, so 1000 frames cover 1000 seconds of play
            // without a long loop.
            PlayerLoop.RunFrame(1);
            var spawned = Balloons();
            last += spawned.Count(b => b.name == "Balloon5(Clone)");
            // Only the clones are dropped after counting, which keeps the scene from growing and
            // keeps every draw independent of earlier spawns. The 20 to 90 range leaves room for
            // chance around the expected 50.
            PlayerLoop.Objects.RemoveAll(spawned.Contains);
        }
        Assert.InRange(last, 20, 90);
    }

    [Fact]
    public void TappingABalloonPopsItAndScores()
    {
        Host.Start(1);
        Host.Wait(4);
        var balloon = Assert.Single(Balloons());
        // Taps at the balloon's spawn height. Balloons 0 to 4 have BtnType 0 and are expected to
        // score 1, while Balloon5 has BtnType 1 and leaves the score at 0.
        TapWorld(balloon.transform.position.x, -5);
        Assert.True(balloon.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Popped", balloon.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(balloon.name == "Balloon5(Clone)" ? "0" : "1", TextOf("Score"));
    }

    [Fact]
    public void ClockCountsDownThenShowsTryAgain()
    {
        Host.Start(1);
        Host.Wait(4.5f);
        // At 4.5 s the game has run for about 1.5 s of its clock. A score of 5 is below the 30
        // needed to win, so after 29 s more the test expects TryAgain and a score reset to 0.
        Assert.Equal("0:28", TextOf("Timer"));
        TimeScore.Score = 5;
        Host.Wait(29);
        Assert.True(Shown("TryAgain"));
        Assert.False(Shown("Play") || AppController.MiniTimer);
        Assert.Equal(0, TimeScore.Score);
    }

    [Fact]
    public void TryAgainRetriesOrGoesBackToTheMenu()
    {
        Host.Start(1);
        var click = Host.Find("ClickObj").GetComponent<AudioSource>();
        var wait = Host.Find("Wait");
        Host.Find("TryAgain").SetActive(true);
        // Taps Retry. The reload is deferred to the end of the frame, and it rebuilds every
        // object, so the new Wait is a different object.
        TapWorld(-2, 0);
        Assert.True(click.isPlaying);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotSame(wait, Host.Find("Wait"));

        Host.Find("TryAgain").SetActive(true);
        // The flags are first set to the opposite of what Back should leave, so the checks can
        // only pass if the Back tap changed them.
        AppController.LoopStart = false;
        AppController.StartTimer = false;
        AppController.PopActive = true;
        TapWorld(2, 0);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(AppController.LoopStart && AppController.StartTimer);
        Assert.False(AppController.PopActive);
    }

    [Fact]
    public void ShopPopupOpensOnATapAndCloses()
    {
        Host.Start(2);
        // World 0,3 is Shop's collider, at pixel 640,576.
        TapWorld(0, 3);
        Assert.False(Shown("Menu"));
        Assert.True(Shown("ShopPopup"));
        Host.Click("Shop", "Close");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("ShopPopup"));
        // The name argument is passed to ShowPop as the ShopPopup object itself.
        Host.Click("Shop", "ShowPop", "ShopPopup");
        Assert.True(Shown("ShopPopup"));
    }

    [Fact]
    public void StoreStartsWithTheFiveGoodsAndIsListenedTo()
    {
        Host.Start(2);
        // Expects exactly these five IDs, in the order Initialize added them.
        Assert.Equal(new[] { StoreAssets.My_Juice_Shop_Coin_2000_ID, StoreAssets.My_Juice_Shop_Coin_5000_ID, StoreAssets.My_Juice_Shop_Coin_8000_ID, StoreAssets.My_Juice_Shop_Coin_15000_ID, StoreAssets.My_Juice_Shop_No_Ads_ID }, SoomlaStore.goods.Keys);
        Assert.NotNull(StoreEvents.OnMarketPurchase);
    }

    [Fact]
    public void BuyingGrantsOnlyWhatTheMarketPaysFor()
    {
        Host.Start(2);
        Host.Find("ShopPopup").SetActive(true);
        // The market is unpaid here, so the purchase is cancelled: the popup still closes, but no
        // coins, prefs, stored key or banner change follow.
        Host.Click("Shop", "Coins2000", "ShopPopup");
        Host.Click("Shop", "NoAdsBtn");
        Assert.False(Shown("ShopPopup"));
        Assert.Equal(0, AppController.Coins);
        Assert.Empty(PlayerPrefs.saved);
        Assert.Null(KeyValueStorage.GetValue(NoAdsKey));
        Assert.False(BannerAdmob.bannerView.destroyed || AppController.PurchaseDone);

        // Once the market pays, 2000 coins are granted and saved as text, and the no-ads purchase
        // destroys the banner and stores "True".
        Market.Pays = true;
        Host.Click("Shop", "Coins2000", "ShopPopup");
        Assert.Equal(2000, AppController.Coins);
        Assert.Equal("2000", PlayerPrefs.saved["Coins"]);
        Host.Click("Shop", "NoAdsBtn");
        Assert.True(BannerAdmob.bannerView.destroyed && AppController.PurchaseDone);
        Assert.Equal("True", KeyValueStorage.GetValue(NoAdsKey));
    }

    [Fact]
    public void AdsHideWhenNoAdsIsStored()
    {
        Host.Start(2);
        Assert.NotNull(BannerAdmob.bannerView);
        Assert.True(Shown("Banner") && Shown("NoAdsButton"));
        Assert.False(AppController.NoAds);
        KeyValueStorage.SetValue(NoAdsKey, "True");
        // A single frame is enough for AdsChecker to see the stored value and hide both objects.
        Frame();
        Assert.False(Shown("Banner") || Shown("NoAdsButton"));
        Assert.True(AppController.NoAds);
    }

    [Fact]
    public void PurchaseAnimationShowsOncePerPurchase()
    {
        Host.Start(2);
        Assert.False(Shown("Thanks"));
        AppController.PurchaseDone = true;
        // The animation shows once and the flag is cleared, so hiding Thanks and running another
        // frame doesn't show it again.
        Frame();
        Assert.True(Shown("Thanks"));
        Assert.False(AppController.PurchaseDone);
        Host.Find("Thanks").SetActive(false);
        Frame();
        Assert.False(Shown("Thanks"));
    }

    [Fact]
    public void TotalScoreShowsTheSavedScore()
    {
        Host.Start(2);
        Assert.Equal("0", TextOf("TotalScore"));
        PlayerPrefs.SetInt("TotalScore", 42);
        Frame();
        Assert.Equal("42", TextOf("TotalScore"));
    }

    [Fact]
    public void OnlyTheChosenScrollerStaysShown()
    {
        Host.Start(2);
        AppController.ScrollerEnable = true;
        // The argument "1" is parsed as the int 1, not as an object name.
        Host.Click("Accessories", "IndexRecieved", "1");
        Assert.Equal(new[] { false, true, false }, new[] { "Scroller0", "Scroller1", "Scroller2" }.Select(Shown));
        Assert.False(AppController.ScrollerEnable);
    }

    [Fact]
    public void EffectSoundPlaysAtStartWhenMusicIsOn()
    {
        Host.Start(1);
        Assert.True(Host.Find("Fx").GetComponent<AudioSource>().isPlaying);
        AppController.isMusic = false;
        // The second Start rebuilds level 1 with new objects, so Fx has a fresh AudioSource that
        // hasn't played.
        Host.Start(1);
        Assert.False(Host.Find("Fx").GetComponent<AudioSource>().isPlaying);
    }
}

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void TwoFingersOrAMissChangeNothing()
    {
        Host.Start(1);
        Host.Wait(4);
        var balloon = Assert.Single(Balloons());
        var x = balloon.transform.position.x;
        // A pixel y of 0 is world y -5, the balloon's spawn height. Two touches at once are
        // expected to be ignored, and the single tap after them lands at -4, a unit above.
        var finger = new Touch { position = new Vector2(x * 72 + 640, 0), phase = TouchPhase.Began };
        Input.touches = new[] { finger, finger };
        Frame();
        Input.touches = new Touch[0];
        TapWorld(x, -4);
        Assert.Equal(0, TimeScore.Score);
        Assert.False(balloon.GetComponent<AudioSource>().isPlaying);
        Assert.NotEqual("Popped", balloon.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void WinNeedsExactlyThirtyPoints()
    {
        Host.Start(1);
        Host.Wait(3.1f);
        var play = Host.Find("Play");
        AppController.Coins = 120;
        AppController.flavorNumber = 2;
        TimeScore.Score = 29;
        // A score of 29 must not win: the level stays 1. At 30, the next frame should request
        // level 3, hide Play, reset the score, and save the coins and flavour.
        Frame();
        Assert.Equal(1, Application.loadedLevel);
        TimeScore.Score = 30;
        Frame();
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(play.activeSelf || AppController.MiniTimer);
        Assert.Equal(0, TimeScore.Score);
        Assert.Equal("120", PlayerPrefs.saved["Coins"]);
        Assert.Equal("b", PlayerPrefs.saved["2"]);
    }

    [Fact]
    public void AdsComeBackWhenTheStoredValueIsNotTrue()
    {
        Host.Start(2);
        KeyValueStorage.SetValue(NoAdsKey, "True");
        Frame();
        // Only the exact text "True" hides the ads; the lowercase value brings them back.
        KeyValueStorage.SetValue(NoAdsKey, "true");
        Frame();
        Assert.True(Shown("Banner") && Shown("NoAdsButton"));
        Assert.False(AppController.NoAds);
    }
}
