// Stand-in for the Google Play Games plug-in's editor client: never signed in, every call
// answers false.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback) { Debug.Log("[Play Games] editor: no sign-in"); callback(false); }
		public bool IsAuthenticated() { return false; }
		public void SignOut() { }
		public void UnlockAchievement(string achievementId, Action<bool> callback) { callback(false); }
		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback) { callback(false); }
		public void SubmitScore(string leaderboardId, long score, Action<bool> callback) { callback(false); }
		public void ShowAchievementsUI() { }
		public void ShowLeaderboardUI(string leaderboardId) { }
	}
}
