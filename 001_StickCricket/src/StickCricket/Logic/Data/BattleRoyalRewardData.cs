/*
 * Holds one battle royal reward row, and every field, numbers included, is a string.
 */
namespace StickCricket.Logic.Data
{
    public class BattleRoyalRewardData
    {
        public string StadiumID;
        public string Position;
        public string CoinWinPerPlace;
        public string TrophyWinPerPlace;
    }
}
