// Stand-in for the Unity Ads 1.x service: Initialize makes an ad ready, Show plays it to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string appId, bool testMode) { ready = true; }

        public static bool isReady() { return ready; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("[UnityAds] Show");
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
