/*
 * Builds the fixed modes from a type. Custom, Cricket and Standard have no case and throw
 * NotImplementedException, so a custom mode must be constructed directly with its counts.
 */
using System;

namespace StickCricket.Logic.Game.Modes
{
    public static class ModeFactory
    {
        public static GameMode Create(ModeType mode)
        {
            switch (mode)
            {
                case ModeType.HeadToHead:
                    return new HeadToHeadMode();
                case ModeType.BattleRoyale:
                    return new BattleRoyaleMode();
                case ModeType.Tutorial:
                    return new TutorialMode();
            }
            throw new NotImplementedException("No Mode Class Defined for mode: " + mode);
        }
    }
}
