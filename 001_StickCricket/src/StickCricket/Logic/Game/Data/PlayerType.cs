/*
 * Declares a uint-backed player kind where Human is 0, the default.
 */
using System;

namespace StickCricket.Logic.Game.Data
{
    [Serializable]
    public enum PlayerType : uint
    {
        Human = 0,
        AI = 1
    }
}
