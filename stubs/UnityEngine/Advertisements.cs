// Plain stand-in for the Unity Ads service, not the service: there is no ad network here. Every
// placement is ready, and a show prints that a blank placeholder ad ran, finished as a test ad does.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Ad: a blank placeholder " + placementId + " ad was shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
