// Stand-in for the IronSource ad service: a video is always available and plays to its end at once,
// which raises the rewarded event. No ad is shown.
using System;
using UnityEngine;

public class IronSourcePlacement
{
}

public static class IronSourceEvents
{
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action onInterstitialAdOpenedEvent;
}

public class IronSource
{
    public static IronSource Agent = new IronSource();

    public bool isRewardedVideoAvailable()
    {
        return true;
    }

    public void showRewardedVideo(string _placementName)
    {
        Debug.Log("IronSource: video " + _placementName + " played to its end");
        if (IronSourceEvents.onRewardedVideoAdRewardedEvent != null)
        {
            IronSourceEvents.onRewardedVideoAdRewardedEvent(new IronSourcePlacement());
        }
    }
}
