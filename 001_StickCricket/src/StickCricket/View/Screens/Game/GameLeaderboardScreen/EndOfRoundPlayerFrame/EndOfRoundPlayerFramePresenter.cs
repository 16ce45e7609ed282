/*
 * Drives one leaderboard row at the end of a round: it clones a frame view from a shared master,
 * keeps it hidden until Setup, and then chooses one of three looks for the player.
 * InstantiateViews must run before SetParent or Setup, because both use the clone.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Screens.Game.GameBallsScreen;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen.EndOfRoundPlayerFrame
{
    public class EndOfRoundPlayerFramePresenter
    {
        private EndOfRoundPlayerFrameView _view;
        private readonly EndOfRoundPlayerFrameView MasterView;
        public int Index;

        public EndOfRoundPlayerFramePresenter(EndOfRoundPlayerFrameView view, int index)
        {
            MasterView = view;
            Index = index;
        }

        public void InstantiateViews()
        {
            _view = MasterView.CloneInstantiate<EndOfRoundPlayerFrameView>();
            _view.GameObject.SetActive(false);
        }

        public void SetParent(GameObject parent)
        {
            _view.SetParent(parent, true);
        }

        public void Setup(PlayerStandingsData data, Color playerColor)
        {
            _view.GameObject.SetActive(true);
            var gameScreenModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            // On turn 1 the offset is -1, so a player counts as eliminated this round when
            // OverPlayerEliminatedIn equals CurrentOver - 1; on other turns it must equal
            // CurrentOver. Example: CurrentOver 3 on turn 1 matches over 2.
            var position = -1;
            if(gameScreenModel.GameRunner.GameModel.CurrentTurn != 1)
            {
                position = 0;
            }
            bool eliminationThisRound = data.IsEliminated && data.OverPlayerEliminatedIn == gameScreenModel.GameScorerModel.Model.CurrentOver + position;
            if (eliminationThisRound)
            {
                _view.SetEliminated(data, playerColor);
                return;
            }
            // This is checked after the this-round test, so a player eliminated in an earlier
            // over, or disconnected, gets the removed look.
            if (data.Player.PlayerState == PlayerState.Eliminated || data.Player.PlayerState == PlayerState.Disconnected)
            {
                _view.SetRemoved(data, playerColor);
                return;
            }
            _view.SetActive(data, playerColor);
        }
    }
}
