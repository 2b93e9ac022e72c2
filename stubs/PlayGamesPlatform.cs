// Stand-in for the Play Games sign-in and leaderboards (GooglePlayGames.PlayGamesPlatform): no Google
// service here. Authenticate signs in at once; the boards, each with its best score, live for the run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        static Dictionary<string, long> boards = new Dictionary<string, long>();
        bool signedIn;

        // Each activation is a new session, signed out until Authenticate.
        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("ReportScore " + score + " to " + board);
            }
            long best;
            if (!boards.TryGetValue(board, out best) || score > best)
            {
                boards[board] = score;
            }
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in boards)
            {
                Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
            }
        }
    }
}
