// Stand-in for Chartboost's interstitial ad (ChartboostSDK), an ad service that cannot be had here:
// it prints that it was asked to show an ad.
namespace ChartboostSDK
{
    public static class Chartboost
    {
        public static void showInterstitial(string location)
        {
            System.Console.WriteLine("[Chartboost] interstitial shown at " + location);
        }
    }
}
