using System;

namespace StickCricket.Logic.Game.Data
{
    /// <summary>
    /// IMPORTANT, order should be sorted by average top speed, this is then used to determine if
    /// the player runs or reacts fast in the sims
    /// </summary>
    [Serializable]
    public enum BallType
    {
        Fast,
        InSwing,
        OutSwing,
        Medium,
        Slow,
        Finger,
        Wrist
    }

}
