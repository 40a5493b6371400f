// Stand-in for the Google Play Games plugin (GooglePlayGames.PlayGamesPlatform); nothing else.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform _Instance;
        public static PlayGamesPlatform Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new PlayGamesPlatform();
                return _Instance;
            }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        private readonly PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();
        private readonly SortedDictionary<string, long> mBestScores = new SortedDictionary<string, long>();

        public ILocalUser localUser
        {
            get { return mLocalUser; }
        }

        /// <summary>
        /// Keeps each board's best score in memory and always reports success; the plugin submits
        /// the score to Play Games servers.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long tBest;
            if (!mBestScores.TryGetValue(board, out tBest) || score > tBest)
                mBestScores[board] = score;
            if (callback != null)
                callback(true);
        }

        public void ShowLeaderboardUI()
        {
            if (mBestScores.Count == 0)
            {
                DeviceLog.Write("Leaderboard: no scores");
                return;
            }
            foreach (KeyValuePair<string, long> tEntry in mBestScores)
                DeviceLog.Write("Leaderboard: " + tEntry.Key + " " + tEntry.Value);
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        private bool mbAuthenticated;

        /// <summary>
        /// Succeeds at once with no sign-in, unlike the plugin.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            mbAuthenticated = true;
            if (callback != null)
                callback(true);
        }

        public bool authenticated
        {
            get { return mbAuthenticated; }
        }

        public string userName
        {
            get { return "Player"; }
        }

        public string id
        {
            get { return "local-player"; }
        }
    }
}
