using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Creates the ad banner at start. InAppEvents destroys it when no-ads is bought.
/// </summary>
public class BannerAdmob : MonoBehaviour
{
    public static BannerView bannerView;
    public string adUnitId;

    void Start()
    {
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
    }
}
