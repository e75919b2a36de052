// Stand-in for the Google Play Games plug-in's client interface: just what PlayGamesPlatform calls.
namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(System.Action<bool> callback, bool silent);
		bool IsAuthenticated();
		void ReportProgress(string achievementID, double progress, System.Action<bool> callback);
		void IncrementAchievement(string achievementID, int steps, System.Action<bool> callback);
		void ReportScore(long score, string board, System.Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
