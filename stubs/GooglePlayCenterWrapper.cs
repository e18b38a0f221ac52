// Stand-in for the game-services sign-in plug-in. Sign-in is a service that is not rebuilt here: it
// always reports failure, and the leaderboard cannot open.
using System;
using UnityEngine;

public static class GooglePlayCenterWrapper
{
	public static event Action onSignInSucceededEvent;
	public static event Action onSignInFailedEvent;

	public static void beginSignIn()
	{
		Debug.Log("Sign-in: no sign-in service here");
		onSignInFailedEvent?.Invoke();
	}

	public static void showLeaderboard(string leaderboardId) => Debug.Log("Leaderboard " + leaderboardId + ": not signed in");
}
