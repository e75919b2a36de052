/*
 * Picks the game services client for the running platform: DummyClient in the Unity editor,
 * AndroidClient otherwise.
 */
namespace GooglePlayGames
{
    using UnityEngine;
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Factory for the platform game services client.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (UnityEngine.Application.isEditor)
            {
                return new DummyClient();
            }
            
            // Every non-editor platform gets an AndroidClient.
            return new AndroidClient();
        }
    }
}
