// Stand-in for the Facebook SDK. Sign-in services are not rebuilt: logging in signs in the local player whose
// name the host's setting PlayerName gives, and posts and friend requests are only recorded for the host to read.
using System.Collections.Generic;

public static class FB
{
    /// <summary>Setting: the name the local player logs in with.</summary>
    public static string PlayerName = "Player";
    public static bool IsLoggedIn { get; private set; }
    public static string UserName => IsLoggedIn ? PlayerName : null;
    /// <summary>What was posted to the feed and sent to friends, in order.</summary>
    public static readonly List<string> Posts = new List<string>(), Requests = new List<string>();

    public static void Reset() { IsLoggedIn = false; PlayerName = "Player"; Posts.Clear(); Requests.Clear(); }
    public static void Login() => IsLoggedIn = true;
    public static void Feed(string message) { if (IsLoggedIn) Posts.Add(message); }
    public static void AppRequest(string message) { if (IsLoggedIn) Requests.Add(message); }
}
