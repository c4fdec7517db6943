// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform), written from the game's calls.
// No Google service is reached: the player signs in as a local player, each leaderboard keeps the
// best score reported to it, and showing a leaderboard prints it.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("Leaderboard " + board + ": best score " + (BestScores.TryGetValue(board, out var best) ? best : 0));
        }
    }
}
