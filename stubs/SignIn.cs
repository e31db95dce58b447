// Stand-in for the game-services sign-in plug-in. There is no account here, so every sign-in
// fails; a leaderboard request is recorded.
using System;

public static class GooglePlayCenterWrapper
{
    public static event Action onSignInSucceededEvent;
    public static event Action onSignInFailedEvent;

    /// <summary>The id of the last leaderboard asked for.</summary>
    public static string LeaderboardShown;

    public static void beginSignIn() => onSignInFailedEvent?.Invoke();
    public static void showLeaderboard(string id) => LeaderboardShown = id;

    internal static void Reset()
    {
        onSignInSucceededEvent = onSignInFailedEvent = null;
        LeaderboardShown = null;
    }
}
