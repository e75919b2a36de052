// Stand-in for the Google Play Games plug-in's social platform: it passes each call to the client
// that PlayGamesClientFactory picks.
namespace GooglePlayGames
{
	using UnityEngine;
	using UnityEngine.SocialPlatforms;
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		private IPlayGamesClient client;

		private PlayGamesPlatform(IPlayGamesClient client)
		{
			this.client = client;
		}

		/// <summary>Makes the platform with the factory's client and sets it as Social.Active.</summary>
		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get { return client.IsAuthenticated(); } }

		public void Authenticate(System.Action<bool> callback)
		{
			Authenticate(callback, false);
		}

		public void Authenticate(System.Action<bool> callback, bool silent)
		{
			client.Authenticate(callback, silent);
		}

		public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
		{
			client.ReportProgress(achievementID, progress, callback);
		}

		public void IncrementAchievement(string achievementID, int steps, System.Action<bool> callback)
		{
			client.IncrementAchievement(achievementID, steps, callback);
		}

		public void ReportScore(long score, string board, System.Action<bool> callback)
		{
			client.ReportScore(score, board, callback);
		}

		public void ShowAchievementsUI()
		{
			client.ShowAchievementsUI();
		}

		public void ShowLeaderboardUI()
		{
			client.ShowLeaderboardUI();
		}
	}
}
