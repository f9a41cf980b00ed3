// Stand-in for the mobile ad SDK's banner, which can't be had here: it shows nothing, and
// Destroy only marks it destroyed.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        public bool destroyed;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void Destroy()
        {
            destroyed = true;
        }
    }
}
