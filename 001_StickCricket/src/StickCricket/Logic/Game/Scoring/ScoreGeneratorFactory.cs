/*
 * Maps a game mode to a new score generator instance on each call, with several modes sharing one
 * generator type.
 */
#region

using System;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Scoring.Modes.BattingRoyale;
using StickCricket.Logic.Game.Scoring.Modes.HeadToHead;

#endregion

namespace StickCricket.Logic.Game.Scoring {
    public static class ScoreGeneratorFactory {

        public static IScoreGenerator Create(ModeType modeType) {
            switch (modeType) {
                case ModeType.BattleRoyale:
                    return new BattingRoyaleScoreGenerator();
                case ModeType.Tutorial:
                case ModeType.HeadToHead:
                    return new HeadToHeadScoreGenerator();
                // Custom mode uses the same Batting Royale generator as BattleRoyale, just as
                // Tutorial shares the Head to Head generator.
                case ModeType.Custom:
                    return new BattingRoyaleScoreGenerator();
                default:
                    throw new NotImplementedException("Unexpected Mode Type: " + modeType);
            }
        }
    }
}
