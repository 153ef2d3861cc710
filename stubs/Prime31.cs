// Stand-in for the Prime31 Play Games and AdMob plugins: no sign-in, achievement, leaderboard or ad
// service is reached. Each keeps the state that the game's calls change, and logs every call.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd { smartBanner }

	public enum AdMobAdPlacement { TopCenter }

	public static class PlayGameServices
	{
		static bool signedIn;
		// Each achievement's progress (the sum of its increments), the unlocked ones, each
		// leaderboard's scores.
		public static readonly Dictionary<string, int> progress = new Dictionary<string, int>();
		public static readonly List<string> unlocked = new List<string>();
		public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		public static bool achievementsShown, leaderboardsShown;

		internal static void Reset()
		{
			signedIn = achievementsShown = leaderboardsShown = false;
			progress.Clear(); unlocked.Clear(); scores.Clear();
		}

		public static bool isSignedIn()
		{
			Debug.Log("PlayGameServices.isSignedIn");
			return signedIn;
		}

		public static void authenticate()
		{
			Debug.Log("PlayGameServices.authenticate");
			signedIn = true;
		}

		public static void attemptSilentAuthentication()
		{
			Debug.Log("PlayGameServices.attemptSilentAuthentication");
			signedIn = true;
		}

		public static void showAchievements()
		{
			Debug.Log("PlayGameServices.showAchievements");
			achievementsShown = true;
		}

		public static void showLeaderboards()
		{
			Debug.Log("PlayGameServices.showLeaderboards");
			leaderboardsShown = true;
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
			if (!unlocked.Contains(achievementId)) unlocked.Add(achievementId);
		}

		public static void incrementAchievement(string achievementId, int numSteps)
		{
			Debug.Log("PlayGameServices.incrementAchievement " + achievementId + " " + numSteps);
			progress[achievementId] = (progress.TryGetValue(achievementId, out int steps) ? steps : 0) + numSteps;
		}

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			Debug.Log("PlayGameServices.submitScore " + leaderboardId + " " + score);
			if (!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new List<long>();
			scores[leaderboardId].Add(score);
		}
	}

	public static class AdMobAndroid
	{
		// The banner on show ("unit type placement"), or null; whether an interstitial is loaded.
		public static string banner;
		public static bool interstitialReady;
		public static int interstitialsShown;
		// Whether the ad network has an interstitial to give when one is requested.
		public static bool fill = true;

		internal static void Reset()
		{
			banner = null;
			interstitialReady = false;
			interstitialsShown = 0;
			fill = true;
		}

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Debug.Log("AdMobAndroid.createBanner " + adUnitId);
			banner = adUnitId + " " + type + " " + placement;
		}

		public static void destroyBanner()
		{
			Debug.Log("AdMobAndroid.destroyBanner");
			banner = null;
		}

		public static void requestInterstitial(string adUnitId)
		{
			Debug.Log("AdMobAndroid.requestInterstitial " + adUnitId);
			interstitialReady |= fill;
		}

		public static bool isInterstitialReady()
		{
			Debug.Log("AdMobAndroid.isInterstitialReady");
			return interstitialReady;
		}

		public static void displayInterstitial()
		{
			Debug.Log("AdMobAndroid.displayInterstitial");
			if (!interstitialReady) return;
			interstitialReady = false;
			interstitialsShown++;
		}
	}
}
