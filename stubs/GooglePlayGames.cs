// Stand-in for the Google Play Games sign-in service: signing in always succeeds at once, and what
// is sent to the service is printed.
using System;

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static bool Authenticated;
	}
}

public static class AVGooglePlayInterface
{
	public delegate void GooglePlaySignInResponse(bool success);

	public static event GooglePlaySignInResponse gpResponse;

	public static bool IsSignedIn()
	{
		return GooglePlayGames.PlayGamesPlatform.Authenticated;
	}

	public static void SignIn()
	{
		GooglePlayGames.PlayGamesPlatform.Authenticated = true;
		Console.WriteLine("GooglePlay: signed in");
		if (gpResponse != null)
			gpResponse(true);
	}

	public static void SignOut()
	{
		GooglePlayGames.PlayGamesPlatform.Authenticated = false;
		Console.WriteLine("GooglePlay: signed out");
	}

	public static void SetAchievementSteps(string id, int steps)
	{
		Console.WriteLine("GooglePlay: achievement " + id + " steps " + steps);
	}

	public static void UnlockAchievement(string id)
	{
		Console.WriteLine("GooglePlay: achievement " + id + " unlocked");
	}
}
