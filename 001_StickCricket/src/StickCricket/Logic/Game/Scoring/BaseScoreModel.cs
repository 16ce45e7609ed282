/*
 * Shared scoring core for the game modes. It holds one PlayerScore per player and a
 * PlayerGameStandings table, and it tracks which players began the current over. At the end of
 * each turn and each over it asks the mode's CurrentOverStandings for rankings and copies them
 * into the table. It then marks the players who are knocked out, advances the GameModel and raises
 * events. At the end of an over it also shrinks the roster, then rolls every PlayerScore forward,
 * and subclasses rebuild their standings object in response to ScoresReset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tech.General;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Player;

namespace StickCricket.Logic.Game.Scoring
{
    public abstract class BaseScoreModel : IScoreModel
    {
        protected readonly ILogger Logger;
        
        private readonly PlayerData[] _AllPlayers;
        private readonly GameModel _Model;
        private readonly PlayerGameStandings _GameStandings;
        
        /// <summary>
        /// Keyed by the PlayerData instances passed to the constructor. Every lookup below throws
        /// KeyNotFoundException for a player that was not in that array.
        /// </summary>
        private readonly Dictionary<PlayerData, PlayerScore> PlayerScores = new Dictionary<PlayerData, PlayerScore>();

        public BaseScoreModel(PlayerData[] players, GameModel model, ILogger logger)
        {
            _AllPlayers = players;
            _Model = model;
            Logger = logger;
            
            PlayerScores.Clear();
            for (int i = 0; i < players.Length; i++)
            {
                // The loop index becomes the PlayerScore's PlayerIndex, so it matches the player's
                // position in AllPlayers. A duplicate entry in players makes Dictionary.Add throw.
                PlayerScores.Add(players[i], new PlayerScore(i, model.Settings.Mode.NumberOfRounds));
            }

            _GameStandings = new PlayerGameStandings(AllPlayers, model.Settings.Mode.NumberOfRounds);
            // Every player starts the first over. The array is replaced, not edited, once an over
            // ends.
            PlayersThatStartedOver = AllPlayers;
        }

        public PlayerData[] AllPlayers
        {
            get { return _AllPlayers; }
        }

        public GameModel Model
        {
            get { return _Model; }
        }

        public PlayerGameStandings GameStandings
        {
            get { return _GameStandings; }
        }

        public PlayerData[] PlayersThatStartedOver { get; protected set; }
        public PlayerData[] PlayersStillInGame
        {
            get
            {
                // Filters the current roster by PlayerState, so players eliminated during a turn
                // of the over disappear from this list before the roster itself is rebuilt.
                return PlayersThatStartedOver.Where(player => player.PlayerState != PlayerState.Eliminated).ToArray();
            }
        }

        public virtual void StartOver()
        {
            
        }

        public event Action ScoresReset;
        /// <summary>
        /// Every PlayerScore moves to a fresh, empty over before ScoresReset fires. Handlers that
        /// build new standings objects therefore see empty current-over scores and the roster that
        /// is current at that moment.
        /// </summary>
        protected void AdvanceScoresForOver()
        {
            foreach (KeyValuePair<PlayerData,PlayerScore> keyValuePair in PlayerScores)
            {
                keyValuePair.Value.AdvanceOver();
            }
            
            ScoresReset?.Invoke();
        }

        protected abstract IPlayerOverStandings CurrentOverStandings { get; }
        
        public event Action<PlayerStandingsData[]> StandingsUpdated;
        public event Action PlayerEliminated;
        /// <summary>
        /// Per-turn update. It works in this order: in-progress rankings go into GameStandings,
        /// players the standings flag for this over are eliminated, and the result is captured.
        /// Model.CurrentTurn is read before Model.EndTurn(), so the returned data describes the
        /// turn that just finished.
        /// </summary>
        public EndOfRoundData CalculateEndOfTurnResults()
        {
            GameStandings.SetPlayerOverStandingsForTurn(CurrentOverStandings);
            
            var eliminatedPlayers = PlayerStandingsUtility.GetEliminatedPlayersInOver(GameStandings.GameStandings, (int) Model.CurrentOver);
            eliminatePlayers(eliminatedPlayers);

            // Scores are gathered in standings order, not AllPlayers order, so each entry lines up
            // with the GameStandings row of the same index.
            PlayerScore[] currentStandings = new PlayerScore[GameStandings.GameStandings.Length];
            for (int i = 0; i < currentStandings.Length; i++)
            {
                currentStandings[i] = PlayerScores[GameStandings.GameStandings[i].Player];
            }
            
            var eotData = new EndOfRoundData(Model.CurrentTurn, GameStandings.GameStandings, currentStandings);
            Model.EndTurn();
            
            StandingsUpdated?.Invoke(GameStandings.GameStandings);
            
            return eotData;
        }

        public EndOfOverData CalculateEndOfOverResults()
        {
            // End-of-over update. The final rankings may flag extra players as eliminated for this
            // over, for example the lowest scorers in Batting Royale.
            GameStandings.SetFinalPlayerOverStandings(CurrentOverStandings);
            
            var eliminatedPlayers = PlayerStandingsUtility.GetEliminatedPlayersInOver(GameStandings.GameStandings, (int) Model.CurrentOver);
            eliminatePlayers(eliminatedPlayers);
            
            Logger.Info("BaseScoreModel.CalculateEndOfOverResults => Number of players previously in game: " + PlayersThatStartedOver.Length);
            Logger.Info("BaseScoreModel.CalculateEndOfOverResults => Eliminated players: " + eliminatedPlayers.Length);
            
            // This must run after eliminatePlayers, which sets the PlayerState it filters on. It
            // must also run before AdvanceScoresForOver, because the standings objects rebuilt on
            // ScoresReset copy PlayersThatStartedOver.
            updatePlayersStartingOverForNextOver(eliminatedPlayers);

            // Each eliminated player is converted to its index in AllPlayers. For example, with
            // AllPlayers [A, B, C] and C eliminated, the result is [2].
            uint[] eliminatedPlayerIndices = new uint[eliminatedPlayers.Length];
            for (int i = 0; i < eliminatedPlayerIndices.Length; i++)
            {
                for (uint j = 0; j < AllPlayers.Length; j++)
                {
                    if (eliminatedPlayers[i] == AllPlayers[j])
                    {
                        eliminatedPlayerIndices[i] = j;
                    }
                }
            }
            
            // The over number in the returned data is read after Model.EndOver(), not before it.
            AdvanceScoresForOver();
            Model.EndOver();
            return new EndOfOverData(Model.CurrentOver, eliminatedPlayerIndices);
        }

        public void AddScoreForPlayer(PlayerData data, RoundScore roundScore)
        {
            PlayerScores[data].AddRoundScore(roundScore);
        }

        public int GetLastRoundPlayerHasScoreFor(PlayerData data)
        {
            return PlayerScores[data].LastRoundHasScoreFor;
        }

        public PlayerScore GetScoreForPlayer(PlayerData data)
        {
           return PlayerScores[data];
        }

        public RoundScore GetLastTurnScoreForPlayer(PlayerData data)
        {
            return PlayerScores[data].LastRoundScore;
        }

        public PlayerScore[] GetScoresForAllPlayers()
        {
            PlayerScore[] standardOrderArray = new PlayerScore[AllPlayers.Length];
            for (int i = 0; i < standardOrderArray.Length; i++)
            {
                standardOrderArray[i] = PlayerScores[AllPlayers[i]];
            }

            return standardOrderArray;
        }

        public PlayerScore[] GetScoresForPlayersThatStartedOver()
        {
            PlayerScore[] standardOrderArray = new PlayerScore[PlayersThatStartedOver.Length];
            for (int i = 0; i < standardOrderArray.Length; i++)
            {
                standardOrderArray[i] = PlayerScores[PlayersThatStartedOver[i]];
            }

            return standardOrderArray;
        }

        /// <summary>
        /// PlayerEliminated fires once for each eliminated player, after that player's state has
        /// been set.
        /// </summary>
        private void eliminatePlayers(PlayerData[] eliminatedPlayers)
        {
            foreach (var eliminatedPlayer in eliminatedPlayers)
            {
                Logger.Info("NewGameScoreModel.CalculateEndOfOverResults => Eliminated Player: " + eliminatedPlayer);
                eliminatedPlayer.PlayerState = PlayerState.Eliminated;
                PlayerEliminated?.Invoke();
            }
        }

        private void updatePlayersStartingOverForNextOver(PlayerData[] eliminatedPlayers)
        {
            // The new length is the old roster size minus the number eliminated. The count of
            // non-eliminated players in AllPlayers must equal this length. That holds when every
            // eliminated player came from the previous roster and was not already eliminated; if
            // it does not hold, the fill loop overruns or leaves empty slots.
            PlayersThatStartedOver = new PlayerData[PlayersThatStartedOver.Length - eliminatedPlayers.Length];
            Logger.Info("NewGameScoreModel.CalculateEndOfOverResults => Number of players now in game: " + PlayersThatStartedOver.Length);
            
            int j = 0;
            for (int i = 0; i < AllPlayers.Length; i++)
            {
                if (AllPlayers[i].PlayerState != PlayerState.Eliminated)
                {
                    Logger.Info("NewGameScoreModel.CalculateEndOfOverResults => Number of players now in game: " + PlayersThatStartedOver.Length);
                    PlayersThatStartedOver[j] = AllPlayers[i];
                    j++;
                }
            }
        }
    }
}
