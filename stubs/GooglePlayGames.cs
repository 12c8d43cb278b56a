// Stand-in for the Play Games sign-in and game service: its local user signs in when asked, and
// reported scores and achievements are kept in lists and answered true. Nothing leaves the machine.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        public static bool DebugLogEnabled;

        LocalUser user = new LocalUser();
        public List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();
        public List<KeyValuePair<string, double>> achievements = new List<KeyValuePair<string, double>>();

        public ILocalUser localUser { get { return user; } }

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration _configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public void SignOut()
        {
            user.authenticated = false;
        }

        public void ReportScore(long _score, string _board, Action<bool> _callback)
        {
            Debug.Log("PlayGames: score " + _score + " to " + _board);
            scores.Add(new KeyValuePair<string, long>(_board, _score));
            _callback(true);
        }

        public void ReportProgress(string _achievement, double _progress, Action<bool> _callback)
        {
            achievements.Add(new KeyValuePair<string, double>(_achievement, _progress));
            _callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("PlayGames: leaderboards shown");
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("PlayGames: achievements shown");
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }
            /// <summary>
            /// The name here is fixed; the real service gives the signed-in player's name.
            /// </summary>
            public string userName { get { return "Player"; } }

            public void Authenticate(Action<bool> _callback)
            {
                authenticated = true;
                // Here sign-in always succeeds at once, unlike the real sign-in, which can fail or
                // be cancelled.
                _callback(true);
            }
        }
    }
}
