// Stand-in for the Unity engine's Social API (UnityEngine) and the sign-in and leaderboard
// service behind it, which can't be had here: the player is signed in on request, and each score
// reported is kept and answered with success. Only a test's own call sets reportSucceeds to false.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser { get; private set; } = new LocalUser();

        // The scores the leaderboard accepted, with the leaderboard's id.
        public static readonly List<KeyValuePair<string, long>> reportedScores = new List<KeyValuePair<string, long>>();

        public static bool reportSucceeds = true;

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (reportSucceeds)
                reportedScores.Add(new KeyValuePair<string, long>(board, score));
            callback(reportSucceeds);
        }

        internal static void Reset()
        {
            localUser = new LocalUser();
            reportedScores.Clear();
            reportSucceeds = true;
        }
    }
}
