using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// The Play Games social platform, and its signed-in player. Activate makes it Social.Active; each
    /// call goes to the client of this runtime (see PlayGamesClientFactory).
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private readonly IPlayGamesClient client;

        private PlayGamesPlatform(IPlayGamesClient client)
        {
            this.client = client;
        }

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
        }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get { return client.IsAuthenticated(); } }

        public void Authenticate(Action<bool> callback)
        {
            client.Authenticate(callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            client.SubmitScore(board, score, callback);
        }

        public void ShowLeaderboardUI()
        {
            client.ShowLeaderboardUI();
        }
    }
}
