/*
 * Picks the Play Games client for where the game runs: a DummyClient inside the Unity editor,
 * otherwise an AndroidClient.
 */
using GooglePlayGames.Android;
using GooglePlayGames.BasicApi;

using UnityEngine;


namespace GooglePlayGames
{
    class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new AndroidClient();
            }
        }
    }
}
