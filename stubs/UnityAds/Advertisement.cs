// Stand-in for the Unity Ads SDK (an ad service, not rebuilt): ready once initialised; an ad is
// a line on standard output, watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady() { return initialized; }

        public static void Show(ShowOptions options)
        {
            Console.WriteLine("ad: rewarded ad shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
