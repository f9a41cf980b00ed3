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

    /// <summary>
    /// Requires a scene object named "ClickObj" carrying an AudioSource; if either is absent, Find
    /// or GetComponent yields null and Play throws.
    /// </summary>
    public static void ClickSound()
    {
        var Obj = GameObject.Find("ClickObj");
        Obj.GetComponent<AudioSource>().Play();
    }

    public static float getMWidth(float pWidth)
    {
        // Design-to-device scaling: 640 on the 1280-wide layout becomes 50%, so 960 on a
        // 1920-pixel screen.
        float p = ((pWidth * 100) / 1280);
        float l = (p / 100) * Screen.width;
        return l;
    }

    public static float getMHeight(float pHeight)
    {
        float p = ((pHeight * 100) / 720);
        float l = (p / 100) * Screen.height;
        return l;
    }

    public static float getRWidth(float pWidth)
    {
        // Inverse of getMWidth; dividing by Screen.width assumes a nonzero screen size.
        float p = ((pWidth * 100) / Screen.width);
        float l = (p / 100) * 1280;
        return l;
    }

    public static float getRHeight(float pHeight)
    {
        float p = ((pHeight * 100) / Screen.height);
        float l = (p / 100) * 720;
        return l;
    }
}
