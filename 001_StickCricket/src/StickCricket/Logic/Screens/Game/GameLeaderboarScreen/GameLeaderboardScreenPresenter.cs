/*
 * Drives the in-game leaderboard. It builds one frame presenter per player around a single shared
 * master frame view, choosing the head-to-head or battle-royale frame from the game mode. It lays
 * the frames out in a vertical column of rank slots. On each standings update it sets scores,
 * animates each frame to its rank slot and toggles the eliminated, just-out and last-place panels.
 * Setup has to run in order: CreatePhysicals, LoadAsync for the settings, Initialise for the
 * content body, then InstantiateViews, which moves the service state from Paused to Running.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.View.Screens.Game.GameLeaderboardScreen;
using StickCricket.View.Screens.Game.GameLeaderboardScreen.PlayerFrameScreen;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game.GameLeaderboarScreen.PlayerFrameScreen;
using StickCricket.View.Screens.Game.GameBallsScreen;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.Logic.Screens.Game.GameLeaderboarScreen
{
    public class GameLeaderboardScreenPresenter: Service
    {
        public readonly GameLeaderboardScreenView View;
        private PlayerFrameScreenPresenter[] _players;
        /// <summary>
        /// Rank slots, indexed by standings position, with slot 0 at the top of the column;
        /// InstantiateViews fills them and UpdateLeaderboardScores reads them.
        /// </summary>
        private List<Vector2> _rankingPositions = new ();
        
        /// <summary>
        /// Set once any player is eliminated in the current over; while set, it hides every
        /// last-place panel until ResetScores clears it at the next over.
        /// </summary>
        private bool _someOneOutThisOver;
        
        private readonly GameScreenModel GameModel;
        private readonly Tech.Unity.Scope Scope;

        public GameLeaderboardScreenPresenter(Tech.Unity.Scope scope): base("Service")
        {
            Scope = scope;
            View = new GameLeaderboardScreenView(Scope);
            // The presenter starts paused; InstantiateViews sets it running once the frames exist.
            ServiceState = State.Paused;
            
            GameModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
        }

        public void CreatePhysicals()
        {
            // All frame presenters share this one master view, and each one clones it in
            // InstantiateViews.
            var frameView = createPlayerFrameView(GameModel.GameScorerModel.Model.Settings.Mode);

            var numPlayers = GameModel.NumberOfPlayers;
            _players = new PlayerFrameScreenPresenter[numPlayers];

            for (var i = 0; i < numPlayers; i++)
            {
                _players[i] = new PlayerFrameScreenPresenter(frameView, this);
            }
        }

        public IEnumerator LoadAsync()
        {
            yield return View.LoadAsync();
        }

        public void Initialise(GameObject container)
        {
            View.Initilaise(container);
        }

        public void InstantiateViews()
        {
            // Needs _players from CreatePhysicals, LeaderboardSettings from LoadAsync and
            // ContentBody from Initialise. Frame i shows the player at AllPlayers[i] and starts in
            // slot i.
            for (var i = 0; i < _players.Length; i++)
            {
                _players[i].InstantiateViews();
                // Slots step down from the top of the content body: with a height of 800, YOffset
                // 50 and Seperation 100, slots 0, 1 and 2 sit at y 750, 650 and 550.
                var height = View.ContentBody.GetComponent<RectTransform>().sizeDelta.y - View.LeaderboardSettings.Seperation * i - View.LeaderboardSettings.YOffset;
                var pos = new Vector2(View.LeaderboardSettings.XOffset, height);
                _rankingPositions.Add(pos);
                _players[i].SetPosition(pos);
                var colour = GameModel.AllPlayerIdentitiesData.AllPlayerIdentities[i].uiDisplayColour;
                _players[i].SetProfile(GameModel.GameScorerModel.AllPlayers[i], colour);
            }
            
            ServiceState = Service.State.Running;
        }

        public override void Update()
        {
            foreach (var player in _players)
            {
                player.Update();
            }
        }

        public void UpdateLeaderboardScores(PlayerStandingsData[] standings, bool isStartOfOver = false)
        {
            // Frames are addressed in the scorer's player order, while the standings array gives
            // rank; each player's index in the standings picks the slot its frame moves to.
            for (var i = 0; i < GameModel.GameScorerModel.AllPlayers.Length; i++)
            {
                var player = GameModel.GameScorerModel.AllPlayers[i];
                var playerStandingsData = PlayerStandingsUtility.GetStandingsForPlayer(standings, player);
                var modeType = GameModel.GameScorerModel.Model.Settings.Mode.Type;
                if (modeType == ModeType.BattleRoyale)
                {
                    // A player eliminated in the current over gets the just-out panel; one
                    // eliminated in an earlier over is deactivated and shows its final position.
                    if (playerStandingsData.OverPlayerEliminatedIn == GameModel.GameRunner.GameModel.CurrentOver)
                    {
                        _players[i].JustOutPanel(true);
                        _someOneOutThisOver = true;
                    }
                    else if (playerStandingsData.IsEliminated)
                    {
                        _players[i].DeactivatePanel(playerStandingsData.Position);
                    }
                }
            
                var score = 0;
                // In battle royale at the start of an over every score shows 0; in all other cases
                // the standings score is shown.
                if (GameModel.GameRunner.GameModel.Settings.Mode.Type != ModeType.BattleRoyale || !isStartOfOver)
                {
                    score = playerStandingsData.Score;
                }

                _players[i].SetScore(score);
                var index = PlayerStandingsUtility.GetStandingsIndexForStandingsData(standings, playerStandingsData);
                _players[i].MoveToNewPosition(_rankingPositions[index]);

                // The value 8 selects the ballscorenull object in the battle-royale frame view. It
                // is kept when the over is just starting or the player is already out; otherwise
                // the player's last turn score is used.
                var lastBallScore = 8;
                if (!isStartOfOver && !playerStandingsData.IsEliminated)
                {
                    lastBallScore = GameModel.GameScorerModel.GetLastTurnScoreForPlayer(playerStandingsData.Player).Score;
                }
                
                if (modeType == ModeType.BattleRoyale)
                {
                    _players[i].SetScoreFromLastBall(lastBallScore);
                    // A last-place warning shows only while nobody has gone out this over, from
                    // turn 4 on, and only for a player still in the game who is in the over's last
                    // places.
                    if (_someOneOutThisOver)
                    {
                        _players[i].SetLastPlacePanel(false);
                    }
                    else
                    {
                        _players[i].SetLastPlacePanel(PlayerStandingsUtility.IsInLastPlacesInOver(standings, player, (int)GameModel.GameScorerModel.Model.CurrentOver) && GameModel.GameRunner.GameModel.CurrentTurn >= 4 && GameModel.GameScorerModel.AllPlayers[i].PlayerState == PlayerState.InGame);
                    }
                }
            }
        }
        /// <summary>
        /// Called for each player round score. In battle royale it walks the players up to the one
        /// who scored, shows that player's just-out panel if the round cost a wicket, then stops.
        /// </summary>
        public void HandleEliminatedPanels(PlayerData playerData, RoundScore score)
        {
            if (GameModel.GameScorerModel.Model.Settings.Mode.Type == ModeType.BattleRoyale)
            {
                for (var i = 0; i < GameModel.GameScorerModel.AllPlayers.Length; i++)
                {
                    var player = GameModel.GameScorerModel.AllPlayers[i];
                    if (player == playerData)
                    {
                        if (score.HasLostWicket)
                        {
                            _players[i].JustOutPanel(true);
                        }
                        break;
                    }
                    if (GameModel.GameScorerModel.Model.Settings.Mode.UsesHeadToHeadRules())
                    {
                        _players[i].UpdateBallScore(score.Score, score.HasLostWicket);
                    }
                }
            }
        }
        /// <summary>
        /// Runs at the start of each over: zeroes every frame's score, shows the 8 (ballscorenull)
        /// last-ball object and clears the eliminated-this-over flag.
        /// </summary>
        public void ResetScores()
        {
            foreach (var player in _players)
            {
                player.SetScore(0);
                
                player.SetScoreFromLastBall(8);
            }
            _someOneOutThisOver = false;
        }

        /// <summary>
        /// Head-to-head modes get frames parented to the content body as read now; other modes get
        /// battle-royale frames, which read the content body from the leaderboard view when they
        /// are instantiated.
        /// </summary>
        private IPlayerFrameScreenView createPlayerFrameView(GameMode gameMode)
        {
            if(gameMode.UsesHeadToHeadRules())
            {
                return new HeadToHeadPlayerFrameScreenView(Scope, View.ContentBody);
            }

            return new BattleRoyalPlayerFrameScreenView(Scope, View);
        }

        /// <summary>
        /// Head-to-head only: each score entry names its player by PlayerIndex, which indexes
        /// _players in the same order as AllPlayers.
        /// </summary>
        public void DoIndividualBallScores(EndOfRoundData data)
        {
            if (GameModel.GameScorerModel.Model.Settings.Mode.UsesHeadToHeadRules())
            {
                for (var i = 0; i < data.ScoresForStandings.Length; i++)
                {
                    _players[data.ScoresForStandings[i].PlayerIndex].UpdateBallScore(data.ScoresForStandings[i].LastRoundScore.Score, data.ScoresForStandings[i].LastRoundScore.HasLostWicket);
                }
            }
        }
    }
}
