/*
 * One leaderboard row with three mutually exclusive panels, active, eliminated and removed; each
 * is shown by one of three methods that also hide the other two. PostInstantiate builds two ball
 * strips from clones of a master GamesBallsScreenView, one inside the active panel and one inside
 * the eliminated panel, while the removed panel has no strip. Each Set method writes the name, the
 * score or place, and the colours, and the first two also redraw their strip.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Screens.Game.GameBallsScreen;
using StickCricket.View.Flow;
using UnityEngine.UI;
using UnityEngine;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen.EndOfRoundPlayerFrame
{
    public class EndOfRoundPlayerFrameView : ScreenPhysical
    {
        private Leaderboardnamepanellayout _layout;
        private GamesBallsScreenView _activeBallsScreenView;
        private GamesBallsScreenView _eliminatedBallsScreenView;

        private readonly GamesBallsScreenView BallsScreenViewMaster;

        public EndOfRoundPlayerFrameView(Tech.Unity.Scope scope) : base(scope, "Screen Physical")
        {
            BallsScreenViewMaster = new GamesBallsScreenView(Scope);
        }

        protected override object PrefabKey => StickCricket.Generated._Assets._Menus.Game.LeaderboardNamePanel;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            _layout = new Leaderboardnamepanellayout(GameObject);

            // Two separate clones, so each panel keeps its own strip.
            _activeBallsScreenView = BallsScreenViewMaster.CloneInstantiate<GamesBallsScreenView>();
            _eliminatedBallsScreenView = BallsScreenViewMaster.CloneInstantiate<GamesBallsScreenView>();

            // InstantiateViews must come before Initialise, which parents the six ball panels that
            // InstantiateViews created.
            _activeBallsScreenView.InstantiateViews();
            _activeBallsScreenView.Initialise(_layout._ballpanelGameobject);
            _activeBallsScreenView.SetsParent(_layout._activepanelGameobject);
            // Both strips use the same offset and a unit scale for their ball panels.
            _activeBallsScreenView.SetAnchoredPosition(new UnityEngine.Vector2(334,-4));
            _activeBallsScreenView.SetChildScale(new Vector3(1,1,1));

            _eliminatedBallsScreenView.InstantiateViews();
            _eliminatedBallsScreenView.Initialise(_layout._elimBallPanel);
            _eliminatedBallsScreenView.SetsParent(_layout._eliminatedpanelGameobject);
            _eliminatedBallsScreenView.SetAnchoredPosition(new UnityEngine.Vector2(334, -4));
            _eliminatedBallsScreenView.SetChildScale(new Vector3(1, 1, 1));
        }

        public void SetActive(PlayerStandingsData data, Color playerColor)
        {
            _layout._eliminatedpanelGameobject.SetActive(false);
            _layout._activepanelGameobject.SetActive(true);
            _layout._removedpanelGameobject.SetActive(false);

            _layout._nametextTextmeshprougui.text = data.Player.PlayerName;
            _layout._scoretextTextmeshprougui.text = data.Score.ToString();

            // The you tag is shown when the row's player ID matches the local player's.
            _layout._youtagGameobject.SetActive(Globals.PlayerData.GetDataModel<GameScreenModel>().Player.PlayerID == data.Player.PlayerID);
            
            _layout._activeneonglowImage.color = playerColor;
            _layout._activeAvatarBorder.color = playerColor;

            // Resetting first leaves any balls that HandleScores does not draw, such as those past
            // the current turn in battle royale, blank rather than carrying marks from an earlier
            // round.
            _activeBallsScreenView.ResetBallScores();
            _activeBallsScreenView.HandleScores(data.RoundScores);
        }

        public void SetEliminated(PlayerStandingsData data, Color playerColor)
        {
            _layout._eliminatedpanelGameobject.SetActive(true);
            _layout._activepanelGameobject.SetActive(false);
            _layout._removedpanelGameobject.SetActive(false);

            _layout._eliminatednametextTextmeshprougui.text = data.Player.PlayerName;
            _layout._eliminatedscoretextTextmeshprougui.text = data.Score.ToString();
            // Eliminated and removed rows show a place as an ordinal from data.Position; the
            // active row shows only the score.
            _layout._eliminatedplacetextTextmeshprougui.text = ScoreUtility.FormatToOrdinalNumber(data.Position);

            _layout._eliminatedneonglowImage.color = playerColor;
            _layout._elimAvatarBorder.color = playerColor;

            _layout._youtagGameobject.SetActive(Globals.PlayerData.GetDataModel<GameScreenModel>().Player.PlayerID == data.Player.PlayerID);

            _eliminatedBallsScreenView.ResetBallScores();
            _eliminatedBallsScreenView.HandleScores(data.RoundScores);
        }

        public void SetRemoved(PlayerStandingsData data, Color playerColor)
        {
            _layout._eliminatedpanelGameobject.SetActive(false);
            _layout._activepanelGameobject.SetActive(false);
            _layout._removedpanelGameobject.SetActive(true);

            _layout._removednametextTextmeshprougui.text = data.Player.PlayerName;
            // Removed rows show a name and place but no score or balls.
            _layout._removedplacetextTextmeshprougui.text = ScoreUtility.FormatToOrdinalNumber(data.Position);

            _layout._removedneonglowImage.color = playerColor;
            _layout._removedAvatarBorder.color = playerColor;
        }
    }
}
