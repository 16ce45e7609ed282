/*
 * Builds the score model for a game mode from the players, game model and logger supplied at
 * construction. Every model created by one factory gets those same three objects, and each Create
 * call returns a new instance.
 */
#region

using System;
using Tech.General;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Scoring.Modes.BattingRoyale;
using StickCricket.Logic.Game.Scoring.Modes.HeadToHead;

#endregion

namespace StickCricket.Logic.Game.Scoring {

    public class ScoreModelFactory {

        /// <summary>
        /// These are set once in the constructor and handed unchanged to whichever model Create
        /// builds.
        /// </summary>
        private readonly Data.PlayerData[] PlayerData;
        private readonly GameModel GameModel;
        private readonly ILogger Logger;

        public ScoreModelFactory(Data.PlayerData[] playerData, GameModel gameModel, ILogger logger) {
            PlayerData = playerData;
            GameModel = gameModel;
            this.Logger = logger;
        }

        public IScoreModel Create(ModeType gameMode) {
            switch (gameMode) {
                case ModeType.BattleRoyale:
                    return new BattingRoyaleScoreModel(PlayerData, GameModel, Logger);
                case ModeType.Tutorial:
                case ModeType.HeadToHead:
                    return new HeadToHeadScoreModel(PlayerData, GameModel, Logger);
                // Custom maps to the Batting Royale model, keeping this mapping in line with the
                // generator factory.
                case ModeType.Custom:
                    return new BattingRoyaleScoreModel(PlayerData, GameModel, Logger);
                default:
                    // Any mode not listed throws, and this message, unlike the generator
                    // factory's, does not name the mode.
                    throw new NotImplementedException();
            }
        }
    }
}
