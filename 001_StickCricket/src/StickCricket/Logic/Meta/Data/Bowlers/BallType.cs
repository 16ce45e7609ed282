/*
 * MAX sits last at 5, equal to the number of members before it.
 */
using System;

namespace StickCricket.Logic.Meta.Data.Bowlers
{
    [Serializable]
    public enum BallType
    {
        StockBall1,
        StockBall2,
        StockBall3,
        Stockball4,
        Special,
        MAX
    }
}
