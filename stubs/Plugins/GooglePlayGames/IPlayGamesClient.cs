// Stand-in for the Google Play Games plug-in's client interface, with the members that
// PlayGamesPlatform forwards.
using System;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void SignOut();
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void IncrementAchievement(string achievementId, int steps, Action<bool> callback);
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI(string leaderboardId);
	}
}
