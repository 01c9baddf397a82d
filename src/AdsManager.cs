/*
 * Routes every ad call in the game through one static instance that wraps an ad provider.
 * Initialize must run before ShowVideoAd or IsVideoAdReady, because the provider field stays null
 * until then. Providers derive from AdsProviderBase, which tracks whether an ad is on screen and
 * runs a one-shot FinalizeAd callback when a shown ad finishes.
 */
using System;
using UnityEngine;

public class AdsManager
{
    private AdsManager()
    {
    }

    public static AdsManager Instance = new AdsManager();

    private AdsProviderBase AdsProvider;
    
    public void Initialize()
    {
        AdsProvider = new UnityAds();
        AdsProvider.Initialize();
    }

    public void ShowVideoAd()
    {
        AdsProvider.ShowVideoAd();
    }

    public bool IsVideoAdReady()
    {
        return AdsProvider.IsVideoAdReady();
    }
}

public abstract class AdsProviderBase
{
    public abstract void ShowVideoAd();

    public abstract bool IsVideoAdReady();

    public Action FinalizeAd;

    protected bool IsBeingShown;

    public virtual void Initialize()
    {
        IsBeingShown = false;
    }

    public void OnFinalizeAd()
    {
        IsBeingShown = false;
        if (FinalizeAd != null)
        {
            FinalizeAd();
            // Cleared after one call so a callback set for one ad never fires for a later one.
            FinalizeAd = null;
        }
    }
}

public class PCBuild : AdsProviderBase
{
    public PCBuild()
    {
    }

    public override void Initialize()
    {
    }

    public override bool IsVideoAdReady()
    {
        return true;
    }

    public override void ShowVideoAd()
    {
        Debug.Log("There will be shown video ad");
    }
}
