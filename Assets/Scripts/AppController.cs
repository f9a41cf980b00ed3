using UnityEngine;

[System.Serializable]
public class AppController : MonoBehaviour
{
    public static bool adMobCall = true;
    public static bool adMobShow = true;
    public static bool AdColonyCacheVideo = true;
    public static bool AdColonyCacheRewardedVideo = true;
    public static bool CacheCB = true;
    public static bool isSound = true;
    public static bool isMusic = true;
    public static int flavorNumber = -1;
    public static bool LoopStart = true;
    public static bool NoAds;
    public static bool PurchaseDone;
    public static bool StartTimer;
    public static bool PopActive;
    public static bool ScrollerEnable;
    public static bool MiniTimer;
    public static int Coins;

    public static void ClickSound()
    {
        // Finds the object named ClickObj by name on every call, so the current scene must hold an
        // object of that name with an AudioSource component, or the call throws.
        GameObject.Find("ClickObj").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Scales a width given for a 1280-pixel reference layout to the current screen, e.g. 640 on a
    /// 1920-wide screen gives 50 percent, so 960.
    /// </summary>
    public static float getMWidth(float pWidth)
    {
        float percent = ((pWidth * 100) / 1280);
        return (percent / 100) * Screen.width;
    }

    /// <summary>
    /// Does the same for heights against a 720-pixel reference.
    /// </summary>
    public static float getMHeight(float pHeight)
    {
        float percent = ((pHeight * 100) / 720);
        return (percent / 100) * Screen.height;
    }

    /// <summary>
    /// Reverses getMWidth, turning screen pixels back into 1280-reference units.
    /// </summary>
    public static float getRWidth(float pWidth)
    {
        float percent = ((pWidth * 100) / Screen.width);
        return (percent / 100) * 1280;
    }

    /// <summary>
    /// Reverses getMHeight against the 720 reference.
    /// </summary>
    public static float getRHeight(float pHeight)
    {
        float percent = ((pHeight * 100) / Screen.height);
        return (percent / 100) * 720;
    }
}
