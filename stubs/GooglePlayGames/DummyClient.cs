// Stand-in for the Google Play Games plug-in's editor client: it logs each call while
// DebugLogEnabled, never signs in and keeps nothing.
namespace GooglePlayGames.BasicApi
{
	using UnityEngine;

	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(System.Action<bool> callback, bool silent)
		{
			Log("Authenticate");
			callback(false);
		}

		public bool IsAuthenticated()
		{
			Log("IsAuthenticated");
			return false;
		}

		public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
		{
			Log("ReportProgress " + achievementID);
			callback(false);
		}

		public void IncrementAchievement(string achievementID, int steps, System.Action<bool> callback)
		{
			Log("IncrementAchievement " + achievementID);
			callback(false);
		}

		public void ReportScore(long score, string board, System.Action<bool> callback)
		{
			Log("ReportScore " + board);
			callback(false);
		}

		public void ShowAchievementsUI()
		{
			Log("ShowAchievementsUI");
		}

		public void ShowLeaderboardUI()
		{
			Log("ShowLeaderboardUI");
		}

		private static void Log(string call)
		{
			if (PlayGamesPlatform.DebugLogEnabled) Debug.Log("[play games] DummyClient." + call);
		}
	}
}
