/*
 * Right is 0, so it is the default hand.
 */
using System;

namespace StickCricket.Logic.Meta.Data.Bowlers
{
    [Serializable]
    public enum BowlerHand
    {
        Right,
        Left
    }
}
