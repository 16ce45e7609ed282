/*
 * Lists bowling styles, starting at Slow, unlike Game.Data.BallType, which starts at Fast.
 */
using System;

namespace StickCricket.Logic.Meta.Data.Bowlers
{
    [Serializable]
    public enum BowlerStyle
    {
        Slow,
        Medium,
        Fast,
        Finger,
        Wrist,
        FastInSwing,
        FastOutSwing
    }
}
