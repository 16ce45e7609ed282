/*
 * Tracks the current over and turn of a match, both counted from 1, alongside the game settings
 * and a score model chosen by the game mode type.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using Tech.General;

namespace StickCricket.Logic.Game
{
    public class GameModel
    {
        public readonly GameSettings Settings;
        public readonly IScoreModel ScoreModel;

        private readonly ILogger Logger;

        public GameModel(GameSettings gameSettings, PlayerData[] players, ILogger logger)
        {
            Settings = gameSettings;
            Logger = logger;

            // Create a score model.
            ScoreModelFactory scoreModelFactory = new ScoreModelFactory(players, this, Logger);
            // The counters are set only after this call, so anything that reads them from this
            // model during score model creation gets 0.
            ScoreModel = scoreModelFactory.Create(Settings.Mode.Type);
            CurrentOver = 1;
            CurrentTurn = 1;
            Logger.Info("GameModel => Current Over and Turn: 1");
        }

        public uint CurrentOver { get; private set; }

        public uint CurrentTurn { get; private set; }

        /// <summary>
        /// Moves to the next over and restarts turns at 1: over 1, turn 6 becomes over 2, turn 1.
        /// </summary>
        public void EndOver()
        {
            CurrentOver = CurrentOver + 1;
            CurrentTurn = 1;
            Logger.Info($"GameModel.EndOver => CurrentOver: {CurrentOver}");
            Logger.Info($"GameModel.EndOver => CurrentTurn: {CurrentTurn}");
        }

        /// <summary>
        /// Only the turn advances; nothing here limits it to a number of turns per over.
        /// </summary>
        public void EndTurn()
        {
            CurrentTurn = CurrentTurn + 1;
            Logger.Info($"GameModel.EndTurn => CurrentOver: {CurrentOver}");
            Logger.Info($"GameModel.EndTurn => CurrentTurn: {CurrentTurn}");
        }
    }
}
