/*
 * Checks the analytics events the game logs: a launch ends no session, and two quits log
 * session_1_end and session_end once each, in that order. It also checks that a pet care status is
 * sent once per day, and that purchase tracking logs a shop timing event for either value of its
 * flag.
 */
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    /// <summary>
    /// Split gives one more piece than there are matches, so "x session_end y session_end" gives
    /// three pieces and counts two, and an empty log counts zero.
    /// </summary>
    static int Count(string _log, string _text)
    {
        return _log.Split(_text).Length - 1;
    }

    [Fact]
    public void FirstSessionEndThenLaterOnes()
    {
        Play play = new Play();
        // The engine's OnApplicationPause(false) at launch ends no session.
        Assert.DoesNotContain("session", play.Log);
        // Across both quits each session event is expected exactly once, so the second quit must
        // not repeat the first one's events.
        Player.Quit();
        Player.Quit();

        Assert.Equal(1, Count(play.Log, "Analytics event session_1_end"));
        Assert.Equal(1, Count(play.Log, "Analytics event session_end"));
        Assert.True(play.Log.IndexOf("session_1_end") < play.Log.IndexOf("session_end "));
    }

    [Fact]
    public void CareStatusAndPurchaseRules()
    {
        Play play = new Play();
        AnalyticsHelper.TrackDayCompleted(1);
        AnalyticsHelper.TrackAnimalsCaredStatus(AnalyticsHelper.PetCareTimes.NPCsCompleted);
        // The repeat within day 1 adds no event. Only after TrackDayCompleted(2) is the same
        // status logged again.
        AnalyticsHelper.TrackAnimalsCaredStatus(AnalyticsHelper.PetCareTimes.NPCsCompleted);
        Assert.Equal(1, Count(play.Log, "Analytics event pets_care_NPCsCompleted"));
        AnalyticsHelper.TrackDayCompleted(2);
        AnalyticsHelper.TrackAnimalsCaredStatus(AnalyticsHelper.PetCareTimes.NPCsCompleted);
        Assert.Equal(2, Count(play.Log, "Analytics event pets_care_NPCsCompleted"));

        Store.IngameStore.OnPurchaseTracking("bundle", false);
        Store.IngameStore.OnPurchaseTracking("deco", true);
        Assert.Contains("Analytics event shop_bundle_timing name=bundle", play.Log);
        Assert.Contains("Analytics event shop_deco_timing name=deco", play.Log);
    }
}
