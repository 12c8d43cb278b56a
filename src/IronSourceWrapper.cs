/*
 * Shows rewarded IronSource videos and runs the caller's reward callback once, when IronSource
 * reports the reward.
 */
using System;

public static class IronSourceWrapper
{
    static Action onReward;

    public static bool IsVideoAvailable()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    /// <summary>
    /// _onReward is called when IronSource reports the video as rewarded.
    /// </summary>
    public static void ShowVideo(Action _onReward, string _placement)
    {
        onReward = _onReward;
        // Removing the handler before adding it keeps exactly one subscription across repeated
        // calls.
        IronSourceEvents.onRewardedVideoAdRewardedEvent -= OnVideoRewarded;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += OnVideoRewarded;
        IronSource.Agent.showRewardedVideo(_placement);
    }

    static void OnVideoRewarded(IronSourcePlacement _placement)
    {
        // onReward is cleared before the call, so a second reward event does nothing. Calling
        // ShowVideo again before a reward replaces the pending callback.
        Action reward = onReward;
        onReward = null;
        if (reward != null)
        {
            reward();
        }
    }
}
