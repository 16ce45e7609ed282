/*
 * Declares per-player score tracking across a game. Round scores are added one player at a time,
 * end-of-turn and end-of-over results are calculated from them, and resets, standings updates and
 * eliminations are raised as events.
 */
using StickCricket.Logic.Game.Data;

using System;

namespace StickCricket.Logic.Game.Scoring
{
    public interface IScoreModel
    {
        public event Action ScoresReset;
        public event Action<PlayerStandingsData[]> StandingsUpdated;
        public event Action PlayerEliminated;
        public PlayerData[] AllPlayers { get; }
        public GameModel Model { get; }
        public PlayerGameStandings GameStandings { get; }
        /// <summary>
        /// Players who started the current over and players still in the game are exposed as
        /// separate arrays, and score queries exist for each group.
        /// </summary>
        public PlayerData[] PlayersThatStartedOver { get; }
        public PlayerData[] PlayersStillInGame { get; }
        public void StartOver();
        public EndOfRoundData CalculateEndOfTurnResults();
        public EndOfOverData CalculateEndOfOverResults();
        public void AddScoreForPlayer(PlayerData data, RoundScore roundScore);
        /// <summary>
        /// Returns an int for the last round in which the given player has a score.
        /// </summary>
        public int GetLastRoundPlayerHasScoreFor(PlayerData data);
        public PlayerScore GetScoreForPlayer(PlayerData data);
        public RoundScore GetLastTurnScoreForPlayer(PlayerData data);
        public PlayerScore[] GetScoresForAllPlayers();
        public PlayerScore[] GetScoresForPlayersThatStartedOver();
    }
}
