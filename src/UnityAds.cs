/*
 * Shows the Unity Ads "video" placement, refusing while one is already on screen. IsBeingShown is
 * set before Show and cleared in the result callback, and only a finished view runs the base
 * class's one-shot FinalizeAd.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : AdsProviderBase
{
    public UnityAds()
    {
    }

    private const string VideoId = "video";

    public override void ShowVideoAd()
    {
        if (!IsVideoAdReady())
        {
            return;
        }
        IsBeingShown = true;
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show(VideoId, options);
    }

    public override bool IsVideoAdReady()
    {
        return Advertisement.IsReady(VideoId) && !IsBeingShown;
    }

    private void HandleShowResult(ShowResult result)
    {
        IsBeingShown = false;
        // Skipped and failed results only clear the flag, so no FinalizeAd callback runs.
        switch (result)
        {
            case ShowResult.Finished:
                OnFinalizeAd();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
}
