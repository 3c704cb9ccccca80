// Stand-in for the Play Games services of an Android phone: sign-in succeeds and answers on the next
// frame, as on a phone; while signed in each leaderboard keeps its best score; showing the leaderboards
// prints them. The sign-in and the scores last while the program runs, as the phone keeps them.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.Android
{
    public class AndroidClient : IPlayGamesClient
    {
        private static bool signedIn;
        private static readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>();

        public void Authenticate(Action<bool> callback)
        {
            Engine.nextFrame.Enqueue(() => {
                signedIn = true;
                callback(true);
            });
        }

        public bool IsAuthenticated()
        {
            return signedIn;
        }

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            if (signedIn && (!best.ContainsKey(leaderboardId) || best[leaderboardId] < score)) {
                best[leaderboardId] = score;
            }
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:");
            foreach (KeyValuePair<string, long> board in best) {
                Console.WriteLine(board.Key + ": " + board.Value);
            }
        }
    }
}
