// Stand-in for the Google Play Games plug-in's PlayGamesPlatform: the Social platform that
// forwards every call to the client that PlayGamesClientFactory hands out.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		readonly IPlayGamesClient client;

		PlayGamesPlatform(IPlayGamesClient client) { this.client = client; }

		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>Makes the platform and sets it as Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) { client.Authenticate(callback); }
		public bool IsAuthenticated() { return client.IsAuthenticated(); }
		public void SignOut() { client.SignOut(); }

		/// <summary>Progress of 100 unlocks the achievement; less is not reported.</summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (progress >= 100) client.UnlockAchievement(achievementID, callback);
			else callback(false);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { client.IncrementAchievement(achievementID, steps, callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }
		public void ShowAchievementsUI() { client.ShowAchievementsUI(); }
		public void ShowLeaderboardUI() { client.ShowLeaderboardUI(null); }
		public void ShowLeaderboardUI(string leaderboardId) { client.ShowLeaderboardUI(leaderboardId); }
	}
}
