// Stand-in for AdMob's interstitial ad (GoogleMobileAds.Api), an ad service that cannot be had here:
// it prints that it was asked to show an ad.
namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        public void Show()
        {
            System.Console.WriteLine("[AdMob] interstitial shown");
        }
    }
}
