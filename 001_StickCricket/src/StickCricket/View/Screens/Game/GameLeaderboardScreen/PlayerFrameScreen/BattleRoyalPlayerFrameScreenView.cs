/*
 * Battle-royale player frame: a panel prefab parented under the leaderboard content body. Its
 * cached layout children show the name, score, colour and last-ball result, plus the last-place,
 * just-out and eliminated states. The leaderboard's frame presenter drives it through the frame
 * view interface and clones one instance per player from a master. Positions go through the
 * panel's RectTransform anchored position, and the ball-by-ball score call does nothing here.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using StickCricket.Logic.Core;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using Tech.Unity;
using StickCricket.View.Flow;

namespace StickCricket.View.Screens.Game.GameLeaderboardScreen.PlayerFrameScreen
{
    public class BattleRoyalPlayerFrameScreenView : ScreenPhysical, IPlayerFrameScreenView
    {
        protected override object PrefabKey => _Assets._Menus.Game.PlayerPanel;
        private readonly GameLeaderboardScreenView LeaderboardView;
        
        private Playerpanellayout _layout;
        private RectTransform _rectTransform;
        private TextMeshProUGUI _playerNameText;
        private TextMeshProUGUI _opponentNametext;
        private TextMeshProUGUI _scoreText;
        private GameObject _elimnatedPanel;
        private GameObject _lastplacePanel;
        private GameObject _nonPlayerPanel;
        private GameObject _playerPanel;
        private GameObject _activePanel;
        private GameObject _lastScoreObject;
        
        
        public BattleRoyalPlayerFrameScreenView(Tech.Unity.Scope scope, GameLeaderboardScreenView leaderboardView) : base(scope, "PlayerFrameScreenView")
        {
            LeaderboardView = leaderboardView;
        }
        
        /// <summary>
        /// Runs after the prefab instance exists and reads the leaderboard's ContentBody at that
        /// moment, so Initialise on the leaderboard has to come first; it also caches every layout
        /// reference the other methods use.
        /// </summary>
        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            
            SetParent(LeaderboardView.ContentBody, true);
            
            _layout = new Playerpanellayout(GameObject);
            _rectTransform = _layout._playerpanelRecttransform;
            _playerNameText = _layout._playernametextTextmeshprougui;
            _opponentNametext = _layout._opponentnametextTextmeshprougui;
            _scoreText = _layout._scoretextTextmeshprougui;
            _elimnatedPanel = _layout._eliminatedpanelGameobject;
            _lastplacePanel = _layout._lastplacepanelGameobject;
            _nonPlayerPanel = _layout._notplayerpanelGameobject;
            _activePanel = _layout._activepanelGameobject;
            _playerPanel = _layout._playerpanelGameobject;
        }

        public void SetProfile(PlayerData data, bool isPlayer, Color playerColour)
        {
            // Player and opponent frames use separate panels and name texts, and only one of the
            // two panels is active.
            _playerPanel.gameObject.SetActive(isPlayer);
            _nonPlayerPanel.gameObject.SetActive(!isPlayer);
            if(isPlayer)
                _playerNameText.text = data.PlayerName;
            else
                _opponentNametext.text = data.PlayerName;

            _layout._indicatorImage.color = playerColour;
            _layout.AvatarBorder.color = playerColour;
        }

        public void UpdateScoreText(string score)
        {
            _scoreText.text = score;
        }

        public void UpdateLastballScoreText(int score)
        {
            // Only one last-ball object is visible at a time: the previous one is hidden before
            // the new one is chosen.
            if(_lastScoreObject != null)
            {
                _lastScoreObject.SetActive(false);
            }

            // Each case maps a score to its object; 7 selects the out object, and 8 selects the
            // null object, which the leaderboard presenter passes when there is no last ball to
            // show.
            switch (score)
            {
                case 0:
                    _lastScoreObject = _layout._ballscore0Gameobject;
                    break;
                case 1:
                    _lastScoreObject = _layout._ballscore1Gameobject;
                    break;
                case 2:
                    _lastScoreObject = _layout._ballscore2Gameobject;
                    break;
                case 3:
                    _lastScoreObject = _layout._ballscore3Gameobject;
                    break;
                case 4:
                    _lastScoreObject = _layout._ballscore4Gameobject;
                    break;
                case 6:
                    _lastScoreObject = _layout._ballscore6Gameobject;
                    break;
                case 7:
                    _lastScoreObject = _layout._ballscoreoutGameobject;
                    break;
                case 8:
                    _lastScoreObject = _layout._ballscorenullGameobject;
                    break;
            }
            
            _lastScoreObject.SetActive(true);
            
        }

        

        public void SetPosition(Vector2 position)
        {
            // Guards against calls that arrive before PostInstantiate has cached the transform.
            if(_rectTransform != null){
                _rectTransform.anchoredPosition = position;
            }
        }

        public void SetLastPlacePanel(bool active)
        {
            _lastplacePanel.SetActive(active);
            _layout.NotLastPanel.SetActive(!active);
        }

        /// <summary>
        /// Used for players eliminated in an earlier over: every state panel except eliminated is
        /// hidden, the place is written through ScoreUtility.FormatToOrdinalNumber, and then the
        /// whole frame object is deactivated.
        /// </summary>
        public void DeactivatePanel(int place)
        {
            _elimnatedPanel.SetActive(true);
            _lastplacePanel.SetActive(false);
            _activePanel.SetActive(false);
            _layout.JustGotOutPanel.SetActive(false);
            _layout.NotLastPanel.SetActive(false);
            
            //change place text
            _layout._placetextTextmeshprougui.text = ScoreUtility.FormatToOrdinalNumber(place);
            
            GameObject.SetActive(false);
        }

        public void JustOutPanel(bool active)
        {
            // Clears the eliminated and last-place states so that the just-out state is not shown
            // alongside them.
            _elimnatedPanel.SetActive(false);
            _lastplacePanel.SetActive(false);
            _layout.JustGotOutPanel.SetActive(active);
        }

        public Vector2 GetPosition()
        {
            // Unlike SetPosition, this has no null guard, so PostInstantiate must already have
            // run.
            return _rectTransform.anchoredPosition;
        }

        public IPlayerFrameScreenView DoCloneInstantiate()
        {
            // Called once per player on the shared master instance to make that player's own
            // frame.
            return this.CloneInstantiate<BattleRoyalPlayerFrameScreenView>();
        }

        public void UpdateBallScore(int score, bool wasWicket)
        {
            //not implemented for battleroyale
        }
    }
}
