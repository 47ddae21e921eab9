// Stand-in for the Google Play Games plug-in (GooglePlayGames, GooglePlayGames.BasicApi): only the
// members that src/ calls. No service is reached: sign-in succeeds at once as the machine's user,
// and achievements and leaderboards are kept in memory; popups and screens are lines on standard
// output.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        bool signedIn;
        Gravity gravity;
        readonly List<string> unlocked = new List<string>();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        /// <summary>
        /// The configuration is ignored in this stub, whereas the plug-in keeps it for the platform
        /// instance.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration config) { }

        /// <summary>Makes this platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public string userName => signedIn ? Environment.UserName : "";

        /// <summary>
        /// This signs in at once and always reports success without reaching any service, unlike
        /// the plug-in, which signs in through Google Play Games and can fail.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void SignOut() => signedIn = false;

        public void SetGravityForPopups(Gravity gravity) => this.gravity = gravity;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (signedIn && progress >= 100 && !unlocked.Contains(achievementID))
            {
                unlocked.Add(achievementID);
                Console.WriteLine("popup (" + gravity + "): achievement unlocked " + achievementID);
            }
            callback(signedIn);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn)
                best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback(signedIn);
        }

        public void ShowAchievementsUI() =>
            Console.WriteLine(signedIn ? "achievements: " + string.Join(", ", unlocked) : "achievements: nobody is signed in");

        public void ShowLeaderboardUI() =>
            Console.WriteLine(signedIn ? "leaderboard: " + string.Join(", ", best.Select(b => b.Key + " " + userName + " " + b.Value)) : "leaderboard: nobody is signed in");
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum Gravity { TOP }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestEmail() => this;
            public Builder RequestServerAuthCode(bool forceRefresh) => this;
            public Builder RequestIdToken() => this;
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}
