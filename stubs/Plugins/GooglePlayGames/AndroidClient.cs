// Stand-in for the Google Play Games plug-in's Android client (the device's sign-in and Google's
// servers): a local player signs in here, and unlocked achievements, achievement steps and each
// leaderboard's best score are recorded in memory. Set refuse to take the failure path.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		/// <summary>Set by a test: every sign-in is refused.</summary>
		public static bool refuse;

		bool signedIn;
		readonly List<string> unlocked = new List<string>();
		readonly SortedDictionary<string, int> steps = new SortedDictionary<string, int>(StringComparer.Ordinal);
		readonly SortedDictionary<string, long> best = new SortedDictionary<string, long>(StringComparer.Ordinal);

		public void Authenticate(Action<bool> callback)
		{
			signedIn = !refuse;
			Debug.Log(signedIn ? "[Play Games] signed in as the local player" : "[Play Games] sign-in refused");
			// The callback runs inside this call here; the real client answers later, after its
			// sign-in flow.
			callback(signedIn);
		}

		public bool IsAuthenticated() { return signedIn; }

		public void SignOut()
		{
			signedIn = false;
			Debug.Log("[Play Games] signed out");
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			if (signedIn && !unlocked.Contains(achievementId))
			{
				unlocked.Add(achievementId);
				Debug.Log("[Play Games] achievement unlocked: " + achievementId);
			}
			callback(signedIn);
		}

		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
		{
			if (signedIn)
			{
				int total;
				this.steps.TryGetValue(achievementId, out total);
				// Steps add up with no cap and never unlock the achievement here; on Google Play
				// an incremental achievement unlocks once its steps reach its total.
				this.steps[achievementId] = total + steps;
				Debug.Log("[Play Games] achievement " + achievementId + ": " + (total + steps) + " steps");
			}
			callback(signedIn);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			if (signedIn)
			{
				long old;
				if (!best.TryGetValue(leaderboardId, out old) || score > old) best[leaderboardId] = score;
				Debug.Log("[Play Games] score " + score + " sent to " + leaderboardId);
			}
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			if (!signedIn) { Debug.Log("[Play Games] not signed in"); return; }
			Debug.Log("[Play Games] achievements unlocked: " + string.Join(", ", unlocked));
			foreach (KeyValuePair<string, int> kv in steps) Debug.Log("[Play Games] achievement " + kv.Key + ": " + kv.Value + " steps");
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			if (!signedIn) { Debug.Log("[Play Games] not signed in"); return; }
			Debug.Log("[Play Games] leaderboards" + (leaderboardId == null ? "" : " " + leaderboardId) + ":");
			foreach (KeyValuePair<string, long> kv in best)
				if (leaderboardId == null || kv.Key == leaderboardId) Debug.Log("[Play Games] " + kv.Key + ": best " + kv.Value);
		}
	}
}
