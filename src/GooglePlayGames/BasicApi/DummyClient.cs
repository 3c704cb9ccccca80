namespace GooglePlayGames.BasicApi
{
    using System;
    using UnityEngine;

    /// <summary>
    /// The client of the editor, where there are no Play Games services: it logs each call, and sign-in
    /// and score posting fail.
    /// </summary>
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback)
        {
            LogUsage("Authenticate");
            callback(false);
        }

        public bool IsAuthenticated()
        {
            LogUsage("IsAuthenticated");
            return false;
        }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            LogUsage("SubmitScore");
            callback(false);
        }

        public void ShowLeaderboardUI()
        {
            LogUsage("ShowLeaderboardUI");
        }

        private static void LogUsage(string call)
        {
            Debug.Log("DummyClient: " + call + " does nothing in the editor");
        }
    }
}
