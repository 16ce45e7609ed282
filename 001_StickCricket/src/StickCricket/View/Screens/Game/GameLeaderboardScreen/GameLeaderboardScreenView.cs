/*
 * Holds what the leaderboard needs from the scene: the content body GameObject it is handed, and
 * the player-list settings it loads through the asset manager in the given scope.
 * LeaderboardSettings stays null until LoadAsync finishes, and ContentBody stays null until
 * Initilaise runs.
 */
using System.Collections;
using StickCricket.View.Core;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen
{
    public class GameLeaderboardScreenView
    {
        private readonly Tech.Unity.Scope Scope;
        public GameObject ContentBody { get; private set; }
        public GamePlayerListSettings LeaderboardSettings { get; private set; }
        public GameLeaderboardScreenView(Tech.Unity.Scope scope)
        {
            Scope = scope;
        }

        public void Initilaise(GameObject contentBody)
        {
            ContentBody = contentBody;
        }
        public IEnumerator LoadAsync()
        {
            var futurePlaylistSettings = GameGlobals.AssetManager.LoadAsync<GamePlayerListSettingsObject>(StickCricket.Generated._Assets.Settings.PlayerListSettings, Scope);
            yield return futurePlaylistSettings;
            LeaderboardSettings = futurePlaylistSettings.Value.GetData();
        }
    }
}
