// Stand-in for the engine's rewarded video ads (UnityEngine.Advertisements), an ad service that cannot
// be had here: it prints that it showed the video and reports it watched to the end.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            System.Console.WriteLine("[Ads] video " + placementId + " watched to the end");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
