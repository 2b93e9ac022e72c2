// Stand-in for Unity Ads (UnityEngine.Advertisements): not the ad network. There is none here, so Show
// answers at once: Finished once initialised, Failed before.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("Ad " + placementId + ": " + result);
            options.resultCallback(result);
        }
    }
}
