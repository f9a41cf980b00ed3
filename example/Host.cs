// The start: plays Unity's part for the game's scripts. It builds each level's objects as its
// scene would, runs frames through the engine stand-in and hands the scripts the player's touches
// and button clicks, read from standard input one command a line:
//   tap X Y | wait S | click OBJECT METHOD [ARG] | show
using System;
using System.Linq;
using Soomla;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each run frame passes this as deltaTime, so one second of play is 60 frames.
    /// </summary>
    const float Frame = 1f / 60;

    public static void Main(string[] args)
    {
        // The level comes from the first argument, 1 by default. A non-number argument throws
        // before anything is built.
        Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries keeps repeated spaces from making empty words. A blank line gives
            // no words and is skipped.
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
            {
                continue;
            }
            // A command is matched on its word and on its word count together. A wrong count falls
            // through to "unknown command", and a number that doesn't parse throws and ends the
            // loop.
            if (word[0] == "tap" && word.Length == 3)
            {
                Tap(float.Parse(word[1]), float.Parse(word[2]));
            }
            else if (word[0] == "wait" && word.Length == 2)
            {
                Wait(float.Parse(word[1]));
            }
            else if (word[0] == "click" && (word.Length == 3 || word.Length == 4))
            {
                Click(word[1], word[2], word.Length == 4 ? word[3] : null);
            }
            else if (word[0] == "show" && word.Length == 1)
            {
                Show();
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    /// <summary>
    /// Loads the level and runs its first frame, so its scripts have started.
    /// </summary>
    public static void Start(int level)
    {
        // The builder must be set before Load, which calls it. Later loads, asked for through
        // Application.LoadLevel, reuse it at the end of a frame.
        PlayerLoop.BuildLevel = Build;
        PlayerLoop.Load(level);
        // This frame gives each behaviour on an active object its Awake, Start and first Update.
        // Objects built hidden, such as Play, are not started until shown.
        PlayerLoop.RunFrame(Frame);
    }

    /// <summary>
    /// One finger at screen pixel x,y: Began on one frame, Ended on the next.
    /// </summary>
    public static void Tap(float x, float y)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
        PlayerLoop.RunFrame(Frame);
        // Touch is a struct, but indexing the array changes its stored element in place, so the
        // next frame sees the same finger as Ended.
        Input.touches[0].phase = TouchPhase.Ended;
        PlayerLoop.RunFrame(Frame);
        Input.touches = new Touch[0];
    }

    public static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: 2.9 s is 174 frames and 0.2 s is 12. Anything under
        // half a frame runs none.
        for (var i = 0; i < Math.Round(seconds / Frame); i++)
        {
            PlayerLoop.RunFrame(Frame);
        }
    }

    /// <summary>
    /// What a UI Button's OnClick does: calls method on the component of the object that has it,
    /// with arg, an int or the name of an object, when given.
    /// </summary>
    public static void Click(string objectName, string method, string arg = null)
    {
        // Picks the first MonoBehaviour on the named object with a public method of that name. The
        // result is null if the object or the method is missing.
        var target = Find(objectName)?.GetComponents<MonoBehaviour>().FirstOrDefault(c => c.GetType().GetMethod(method) != null);
        // The argument is tried as an int first, so "1" is the number 1 and never an object named
        // "1". Otherwise any object with that name is passed, hidden or not.
        object value = int.TryParse(arg, out var number) ? number : Find(arg);
        // A missing argument is allowed. A given argument that resolves to nothing is reported,
        // and nothing is called.
        if (target == null || (arg != null && value == null))
        {
            Console.WriteLine("no such object or method: " + objectName + " " + method + " " + arg);
            return;
        }
        target.GetType().GetMethod(method).Invoke(target, arg == null ? null : new[] { value });
    }

    public static void Show()
    {
        // Only objects active in the hierarchy are listed, in the order made, so the children of a
        // hidden parent are left out too.
        foreach (var o in PlayerLoop.Objects.Where(o => o.activeInHierarchy))
        {
            var text = o.GetComponent<Text>();
            var sprite = o.GetComponent<SpriteRenderer>();
            Console.WriteLine(o.name + " at " + o.transform.position.x + "," + o.transform.position.y + (text != null ? " text " + text.text : "") + (sprite != null ? " sprite " + sprite.sprite.name : ""));
        }
        // Prefs and store values outlive level loads, so they are listed after the objects.
        foreach (var pref in PlayerPrefs.saved)
        {
            Console.WriteLine("saved " + pref.Key + " = " + pref.Value);
        }
        foreach (var value in KeyValueStorage.values)
        {
            Console.WriteLine("store " + value.Key + " = " + value.Value);
        }
    }

    /// <summary>
    /// Any object by name, shown or hidden.
    /// </summary>
    public static GameObject Find(string name)
    {
        // Unlike GameObject.Find, this includes hidden objects. With duplicate names, the first
        // one made wins.
        return PlayerLoop.Objects.FirstOrDefault(o => o.name == name);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0);
        // Parenting matters for showing: a child counts as active only while every parent is.
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Makes a level's objects and sets the scripts' public fields, as its scene would.
    /// </summary>
    static void Build(int level)
    {
        // Any level other than 1 or 2 builds nothing and leaves an empty scene.
        Console.WriteLine("level " + level);
        if (level == 1)
        {
            BuildMiniGame();
        }
        else if (level == 2)
        {
            BuildMenu();
        }
    }

    static void BuildMiniGame()
    {
        Make("ClickObj").AddComponent<AudioSource>();
        var wait = Make("Wait").AddComponent<Wait>();
        // Spawner is a child of the hidden Play, so it gets no frames, and spawns nothing, until
        // Play is shown.
        wait.Play = Make("Play", active: false);
        var spawner = Make("Spawner", wait.Play).AddComponent<Instantiate>();
        spawner.Type = 1;
        spawner.Balloons = new GameObject[6];
        for (var i = 0; i < 6; i++)
        {
            var balloon = Make("Balloon" + i);
            // Taken out of the scene, the balloons act as prefabs: they don't run, can't be tapped
            // and aren't shown. Instantiate adds copies named with "(Clone)".
            PlayerLoop.Objects.Remove(balloon);
            balloon.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Balloon" + i };
            balloon.AddComponent<Collider2D>();
            balloon.AddComponent<AudioSource>();
            var touch = balloon.AddComponent<TouchBallon>();
            // Balloons 0 to 4 get type 0 and Balloon5 gets type 1.
            touch.BtnType = i < 5 ? 0 : 1;
            touch.changeSprite = new Sprite { name = "Popped" };
            spawner.Balloons[i] = balloon;
        }
        // Timer gets type 1 and Score type 2. Both watch Play and share the TryAgain popup.
        var scores = new[] { Make("Timer"), Make("Score") };
        var tryAgain = Make("TryAgain", active: false);
        for (var i = 0; i < 2; i++)
        {
            scores[i].AddComponent<Text>();
            var timeScore = scores[i].AddComponent<TimeScore>();
            timeScore.Type = i + 1;
            timeScore.Controller = wait.Play;
            timeScore.TryAgainPop = tryAgain;
        }
        // Retry at world -2,0 and Back at 2,0 sit under the hidden TryAgain, so their unit boxes
        // can't be hit until it shows.
        var retry = Make("Retry", tryAgain, -2, 0);
        retry.AddComponent<Collider2D>();
        retry.AddComponent<MiniGamePopUp>().btnType = 0;
        var back = Make("Back", tryAgain, 2, 0);
        back.AddComponent<Collider2D>();
        back.AddComponent<MiniGamePopUp>().btnType = 1;
        var effect = Make("Fx");
        effect.AddComponent<fx>();
        effect.AddComponent<AudioSource>();
    }

    static void BuildMenu()
    {
        Make("ClickObj").AddComponent<AudioSource>();
        var store = Make("Store");
        // Both scripts sit on one object and run in the order added, so store setup comes before
        // the purchase handlers in each frame.
        store.AddComponent<InitializeSoomla>();
        store.AddComponent<InAppEvents>();
        var banner = Make("Banner");
        banner.AddComponent<BannerAdmob>();
        var noAdsButton = Make("NoAdsButton");
        Make("AdsChecker").AddComponent<AddsChecker>().AdsObj = new[] { banner, noAdsButton };
        var menu = Make("Menu");
        var shop = Make("Shop", menu, 0, 3);
        shop.AddComponent<Collider2D>();
        var openPop = shop.AddComponent<OpenPop>();
        openPop.Type = 0;
        // ShopPopup is assigned to respective further down, which is still before the first frame
        // runs, so OpenPop has it at Start.
        openPop.parent = new[] { menu };
        var totalScore = Make("TotalScore", menu);
        totalScore.AddComponent<Text>();
        totalScore.AddComponent<ScoreText>().ScoreObj = totalScore;
        var accessories = Make("Accessories", menu);
        // Three scrollers under Accessories: IndexRecieved picks which one stays shown.
        accessories.AddComponent<ScrollerCategoryListener>().accessoryScrollerList = new[] { Make("Scroller0", accessories), Make("Scroller1", accessories), Make("Scroller2", accessories) };
        openPop.respective = Make("ShopPopup", active: false);
        Make("AnimStarter").AddComponent<StartAnim>().Anim = Make("Thanks", active: false);
    }
}
