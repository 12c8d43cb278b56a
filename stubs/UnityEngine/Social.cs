// Stand-in for the engine's social API (Social, ISocialPlatform, ILocalUser): each call hands on to
// the active platform, here the sign-in service's stand-in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> _callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long _score, string _board, Action<bool> _callback);
        void ReportProgress(string _achievement, double _progress, Action<bool> _callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// This is null until the host sets it, and each call below then throws, whereas Unity
        /// supplies a default platform.
        /// </summary>
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long _score, string _board, Action<bool> _callback)
        {
            Active.ReportScore(_score, _board, _callback);
        }

        public static void ReportProgress(string _achievement, double _progress, Action<bool> _callback)
        {
            Active.ReportProgress(_achievement, _progress, _callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}
