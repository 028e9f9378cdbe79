// Stand-in for GameAnalytics' design events (GameAnalyticsSDK), an analytics service that cannot be
// had here: it prints the event it was asked to send.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName, float eventValue)
        {
            System.Console.WriteLine("[GameAnalytics] " + eventName + " = " + eventValue);
        }
    }
}
