/*
 * Holds a static flag and score value for forcing a batting score.
 */
namespace StickCricket.Logic.Game.Batting
{
    public static class BattingDevTools
    {
        public static int ForcedDevScore = 0;

        public static bool IsForcedScoreEnabled = false;
    }
}
