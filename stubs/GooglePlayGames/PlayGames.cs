// Stand-in for the Google Play Games sign-in and leaderboard service (not rebuilt): the user signs in
// at once; reported scores are kept per leaderboard and the leaderboard UI prints them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }

        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.ContainsKey(board)) boards[board] = new List<long>();
            boards[board].Add(score);
            callback(true);
        }

        /// <summary>Prints the leaderboard's kept scores, lowest first.</summary>
        public void ShowLeaderboardUI(string board)
        {
            List<long> scores = boards.ContainsKey(board) ? new List<long>(boards[board]) : new List<long>();
            scores.Sort();
            Console.WriteLine("leaderboard " + board + ": " + string.Join(" ", scores));
        }
    }
}

// Types that the game's unused platform interfaces name; they carry nothing here.
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace GooglePlayGames.BasicApi { public enum CommonStatusCodes { Success = 0 } public class PlayerStats { } }
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } }
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}
namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
