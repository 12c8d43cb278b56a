/*
 * Checks the sign-in link: logging in stores 1 under PREFS_KEY, and fetching water then reports
 * the waterboy achievement at 100. A second press of the login button logs out and stores 0, and
 * achievements and scores go unreported.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameServiceTests
{
    /// <summary>
    /// Taps (350, 520) to select the box, then the water item at (60, 650).
    /// </summary>
    static void FetchWater(Play _play)
    {
        _play.Tap(350, 520);
        _play.Tap(60, 650);
    }

    [Fact]
    public void LoggedInFetchingWaterReportsWaterboy()
    {
        Play play = new Play();
        GameServiceController.OnLoginButton();
        FetchWater(play);

        Assert.Contains(new KeyValuePair<string, double>(AchievementID.pw_waterboy, 100d), PlayGamesPlatform.Instance.achievements);
        Assert.Equal(1, PlayerPrefs.GetInt(GameServiceController.PREFS_KEY));
    }

    [Fact]
    public void LoginButtonTogglesAndNothingIsReportedLoggedOut()
    {
        Play play = new Play();
        GameServiceController.OnLoginButton();
        Assert.True(GameServiceController.Authenticated);
        GameServiceController.OnLoginButton();
        Assert.False(GameServiceController.Authenticated);
        Assert.Equal(0, PlayerPrefs.GetInt(GameServiceController.PREFS_KEY));

        FetchWater(play);
        GameServiceController.ReportScore(120, play.scene.leaderboard);
        Assert.Empty(PlayGamesPlatform.Instance.achievements);
        Assert.Empty(PlayGamesPlatform.Instance.scores);
    }
}
