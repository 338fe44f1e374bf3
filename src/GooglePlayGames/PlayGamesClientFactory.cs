/*
 * Picks the client implementation: a DummyClient when running in the Unity editor, otherwise the
 * Android client.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;
    using UnityEngine;

    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
if (Application.isEditor) {
                return new DummyClient();
            } else {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}
