/*
 * Scripted bot for tutorial mode. It takes the default card deck and bowls the first bowler card
 * in overs 1 and 3 and the second in over 2. It answers each round after a random 4 to 6 second
 * delay. The bot's own answers 0, 1 and 10 get fixed scores; other answers get a score just below
 * the human's last score, read from the game model. Each answer sends a ball-strike packet and a
 * round-score packet to the other players and completes that round's future.
 */
using System.Collections;
using System.Collections.Generic;
using Tech.Flow;
using Tech.General;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.AI;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Screens.Game;
using UnityEngine;

namespace StickCricket.Logic.Game.Server.PlayerViews
{
    internal class TutorialAIPlayerView : ServerPlayerView
    {
        /// <summary>
        /// Counts the rounds this bot has answered; it keys the script instead of the round number
        /// passed in.
        /// </summary>
        private int _scoreIndex;
        private const float MinimumTimeToWaitToHitInSeconds = 4.0f;
        private const float MaximumTimeToWaitToHitInSeconds = 6.0f;

        /// <summary>
        /// Scripted scores keyed by _scoreIndex. The entry with -5 and true makes the bot's
        /// eleventh answer a dismissal.
        /// </summary>
        private readonly Dictionary<uint, RoundScore> roundScoresForBot1 = new Dictionary<uint, RoundScore>
        {
            {0, new RoundScore(2, false)},
            {1, new RoundScore(2, false)},
            {10, new RoundScore(-5, true)}
        };

        private readonly IScoreGenerator ScoreGenerator;
        
        public TutorialAIPlayerView(ServerPlayerData data, GameMessenger gameMessenger, Tech.General.ILogger serverLogger, int botID) : base(data, gameMessenger, serverLogger)
        {
            // One zero-latency sample gives the bot a fixed connectivity state without any network
            // traffic.
            ConnectivityCalculator.RegisterLatency(0);
            _scoreIndex = 0;
            setTutorialCardDeck(data.PlayerData);
        }

        private void setTutorialCardDeck(PlayerData playerData)
        {
            playerData.CardDeck = PlayerCardDeck.CreateDefaultPlayerDeck();
            SelectedBowlerID = Card.CalculateItemIDFromCardID(CardType.Bowler, ServerPlayerData.PlayerData.CardDeck.BowlerDeckCardIDs[0]);
            SelectedBowlerLevel = ServerPlayerData.PlayerData.CardDeck.BowlerDeckCardLevels[0];
        }

        public override IEnumerator LoadGame()
        {
            yield break;
        }

        public override Transient SelectBowlers(uint currentOver)
        {
            // Overs other than 1, 2 and 3 keep the previous selection.
            if (currentOver == 1 || currentOver == 3)
            {
                SelectedBowlerID = Card.CalculateItemIDFromCardID(CardType.Bowler, ServerPlayerData.PlayerData.CardDeck.BowlerDeckCardIDs[0]);
                SelectedBowlerLevel = ServerPlayerData.PlayerData.CardDeck.BowlerDeckCardLevels[0];
            }
            else if (currentOver == 2)
            {
                SelectedBowlerID = Card.CalculateItemIDFromCardID(CardType.Bowler, ServerPlayerData.PlayerData.CardDeck.BowlerDeckCardIDs[1]);
                SelectedBowlerLevel = ServerPlayerData.PlayerData.CardDeck.BowlerDeckCardLevels[1];
            }
            
            return Transient.DeletedTransient();
        }

        protected override Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound)
        {
            var futureRoundScore = NewFuture<RoundScore>();
            // A float Random.Range returns a value between 4 and 6 seconds.
            var randomWaitTime = UnityEngine.Random.Range(MinimumTimeToWaitToHitInSeconds, MaximumTimeToWaitToHitInSeconds);
            var timer = NewTimerInSeconds(randomWaitTime);
            // The score is produced when the timer is deleted, after its wait.
            timer.Deleted += t =>
            {
                // -1 marks "no scripted score"; the scripted values are 2, 2 and -5, so none of
                // them matches it.
                var score = new RoundScore(-1, false);
                foreach (var pair in roundScoresForBot1)
                {
                    if (pair.Key == _scoreIndex)
                    {
                        score = pair.Value;
                        break;
                    }
                }

                // An answer with no scripted entry takes a score derived from the human's last
                // score.
                if (score.Score == -1)
                {
                    score = generateWorseThanPlayerScore();
                }

                // The strike data is built from the chosen score, so the other clients can show a
                // shot that matches it.
                var strikePacket = AIBot.DetermineStrikeBallData(PlayerData, delivery, score.Score);
                GameMessenger.SendPacketToOtherPlayers(ServerPlayerData, strikePacket);

                futureRoundScore.SetValue(score);
                Logger.Info($"TutorialAIPlayerView.RunRound => Player: {PlayerData.PlayerID}, RoundScore: {score}");

                var packet = new PlayerRoundScore(PlayerData.PlayerID, currentRound, score);
                // Unlike NetworkedPlayerView, the score goes only to the other players.
                GameMessenger.SendPacketToOtherPlayers(ServerPlayerData, packet);
                // Incremented after sending, so the next round looks up the next script key.
                _scoreIndex++;
            };
            return futureRoundScore;
        }

        /// <summary>
        /// Returns 0 on every sixth answer (index 6, 12, and so on; index 0 is scripted). Otherwise
        /// it returns one less than the last round score of AllPlayers[0] in the global game screen
        /// model. For example, a last score of 3 gives 2, and a last score of 0 or less gives 0.
        /// </summary>
        private RoundScore generateWorseThanPlayerScore()
        {
            if (_scoreIndex % 6 == 0)
            {
                return new RoundScore(0, false);
            }
            
            var gameModel = Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel;
            var pretendedPlayersLastScore = gameModel.ScoreModel.GetScoreForPlayer(gameModel.ScoreModel.AllPlayers[0]).LastRoundScore.Score;
            if (pretendedPlayersLastScore == 6)
            {
                //last score was 6 so ai should give a 4. Don't give out too easily!
                return new RoundScore(4, false);
            }

            if (pretendedPlayersLastScore <= 0)
            {
                return new RoundScore(0, false);
            }

            return new RoundScore(pretendedPlayersLastScore - 1, false);
        }
    }
}
