namespace GooglePlayGames.BasicApi
{
    using System;

    /// <summary>
    /// The Play Games services that PlayGamesPlatform forwards to.
    /// </summary>
    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);

        bool IsAuthenticated();

        void SubmitScore(string leaderboardId, long score, Action<bool> callback);

        void ShowLeaderboardUI();
    }
}
