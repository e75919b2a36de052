// Stand-in for the Google Play Games service on the device: silent sign-in fails until the player
// has signed in interactively in this run; while signed in it keeps achievements and best scores.
namespace GooglePlayGames.Android
{
	using System.Collections.Generic;
	using GooglePlayGames.BasicApi;

	public class AndroidClient : IPlayGamesClient
	{
		private bool signedIn;
		private Dictionary<string, double> achievements = new Dictionary<string, double>();
		private Dictionary<string, long> leaderboards = new Dictionary<string, long>();

		public void Authenticate(System.Action<bool> callback, bool silent)
		{
			if (!silent && !signedIn)
			{
				signedIn = true;
				System.Console.WriteLine("[play games] signed in");
			}
			callback(signedIn);
		}

		public bool IsAuthenticated()
		{
			return signedIn;
		}

		public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
		{
			if (signedIn) Report(achievementID, progress);
			callback(signedIn);
		}

		public void IncrementAchievement(string achievementID, int steps, System.Action<bool> callback)
		{
			double progress;
			achievements.TryGetValue(achievementID, out progress);
			if (signedIn) Report(achievementID, progress + steps);
			callback(signedIn);
		}

		public void ReportScore(long score, string board, System.Action<bool> callback)
		{
			if (signedIn)
			{
				long best;
				if (!leaderboards.TryGetValue(board, out best) || score > best) leaderboards[board] = score;
				System.Console.WriteLine("[play games] score " + board + ": " + score);
			}
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			foreach (KeyValuePair<string, double> a in achievements)
				System.Console.WriteLine("[play games] achievement " + a.Key + ": " + a.Value);
		}

		public void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> l in leaderboards)
				System.Console.WriteLine("[play games] best " + l.Key + ": " + l.Value);
		}

		private void Report(string achievementID, double progress)
		{
			achievements[achievementID] = progress;
			System.Console.WriteLine("[play games] achievement " + achievementID + ": " + progress);
		}
	}
}
