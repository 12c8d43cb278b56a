using UnityEngine;
using Xunit;

public class VideoTests
{
    /// <summary>
    /// Counts raises of onHelperVideoShown, so each test can check how many helper rewards were
    /// granted.
    /// </summary>
    static int helperRewards;

    static Play DayTwo()
    {
        Play play = new Play();
        helperRewards = 0;
        RewardedVideos.onHelperVideoShown += () => helperRewards++;
        // Leaves the game on day 2, which the first test expects to find stored as the used day.
        Game.dayCycle.SetDay(2);
        play.Wait(2);
        return play;
    }

    [Fact]
    public void HelperVideoRewardsOnceAndUsesTheDay()
    {
        Play play = DayTwo();
        RewardedVideos.OnButtonClicked(RewardedVideos.placementHelper);
        UISystem.OnPopupButton(PopupRetval.yes);

        Assert.Equal(1, helperRewards);
        Assert.Equal(2, PlayerPrefs.GetInt("rwVideosDay_" + SaveData.GetSaveFileName(0)));
        Assert.Contains("Analytics event video_reward_usage", play.Log);

        // A used day is not offered again.
        Game.dayCycle.SetDay(2);
        // Splitting on the marker gives two pieces when it appears once, so the repeated SetDay(2)
        // logged no second offer.
        Assert.Equal(2, play.Log.Split("RewardedVideos: day 2").Length);
    }

    [Fact]
    public void WithoutAdsTheBonusCostsTwoCoins()
    {
        Play play = DayTwo();
        bool helperButton = true;
        RewardedVideos.onShowHelperButton += (bool _show) => helperButton = _show;
        // adsDisabled is static, so the finally block restores it to keep it from leaking into
        // other tests.
        SpecialIapHandler.adsDisabled = true;
        try
        {
            RewardedVideos.OnButtonClicked(RewardedVideos.placementHelper);
            Assert.Contains("popup simpleText: A helper costs 2 coins", play.Log);
            Assert.False(helperButton);

            SaveData.AddCoins(2);
            // After the two added coins, this confirmed click spends them, leaving zero and
            // showing no IronSource video.
            RewardedVideos.OnButtonClicked(RewardedVideos.placementHelper);
            UISystem.OnPopupButton(PopupRetval.yes);
            Assert.Equal(1, helperRewards);
            Assert.Equal(0, SaveData.coins);
            Assert.DoesNotContain("IronSource: video", play.Log);
        }
        finally
        {
            SpecialIapHandler.adsDisabled = false;
        }
    }
}
