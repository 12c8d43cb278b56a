using System;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class GameServiceController
{
	public const string PREFS_KEY = "play_game_services";

#if GAME_SERVICES
	private const bool SERVICE_DEBUG_MODE = false;
#endif

    public static bool LogInSuccess = false;
    public static Action OnAuthenticated = delegate { };

    public static void ConfigService()
    {
#if GAME_SERVICES
		PlayGamesClientConfiguration clientConfig = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.InitializeInstance(clientConfig);
		// recommended for debugging:
		PlayGamesPlatform.DebugLogEnabled = SERVICE_DEBUG_MODE;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
#endif
    }

    public static void Logout()
    {
        Debug.Log("GS :: Logout user : " + Social.localUser.userName);
#if GAME_SERVICES
        ((PlayGamesPlatform)Social.Active).SignOut();
#endif
        LogInSuccess = false;
    }
    public static void ShowLeaderboard()
    {
#if GAME_SERVICES
        // show leaderboards
        Social.ShowLeaderboardUI();
#endif
    }
    public static void ShowAchivementboard()
    {
#if GAME_SERVICES
        ((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
#endif
    }
    public static void Login()
    {
#if GAME_SERVICES
        Debug.Log("GS :: Login ---- Authenticating...");
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Authenticating successfully -- Welcome " + Social.localUser.userName);

            }
            else
            {
                Debug.Log("Authentication failed.");
            }

            LogInSuccess = success;
            PlayerPrefs.SetInt(PREFS_KEY, success ? 1 : 0);
            OnAuthenticated();
        });
#endif
    }
    public static void ReportScore(long score, LeaderBoardIDs leaderboardID)
    {
        if (!Authenticated || Game.tutorial.IsActive || Application.isEditor)
            return;

#if GAME_SERVICES
        Social.ReportScore(score, GetCurrentPlatformID(leaderboardID), (bool success) =>
        {
            if (success)
                Debug.Log("Reported score successfully");
            else         // handle success or failure
            {
                Debug.Log("Failed to report score");
            }
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
            Debug.Log("New Score:" + score);
        });

#endif
    }

    public static void ReportAchievement(string achievementID)
    {
        if (!Authenticated || Game.tutorial.IsActive || Application.isEditor)
            return;

#if GAME_SERVICES
        Social.ReportProgress(achievementID, 100d, (bool success) =>
        {
            if (success)
                Debug.Log("Reported achievement " + achievementID + " successfully");
            else         // handle success or failure
            {
                Debug.Log("Failed to report achievement " + achievementID);
            }
        });
#endif
    }

    static string GetCurrentPlatformID(LeaderBoardIDs leaderboardID)
    {
        return leaderboardID.Android;
    }

    public static void OnLoginButton()
    {
        if (Authenticated && LogInSuccess)
        {
            Logout();
            PlayerPrefs.SetInt(PREFS_KEY, 0);
        }
        else
        {
            Login();
            PlayerPrefs.SetInt(PREFS_KEY, 1);
        }
    }

    public static bool Authenticated
    {
        get { return Social.Active.localUser.authenticated; }
    }
}
