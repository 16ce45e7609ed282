/*
 * A fixed table of battle royal rewards. For each stadium ID 0 to 5 there are six rows, for
 * finishing positions 1 to 6, and each row gives a coin and a trophy reward. Every value is stored
 * as a string, so readers must parse it. Constructing the class builds the full 36-row list in
 * Records.
 */
namespace StickCricket.Logic.Generated.SpreadsheetData
{
    /// <summary>
    /// Keeps this fixed table out of code coverage reports.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class AllBattleRoyalBattleRoyalRewardData
    {
        /// <summary>
        /// Filled once by the constructor, with rows stadium by stadium and positions 1 to 6 within
        /// each stadium.
        /// </summary>
        public System.Collections.Generic.List<StickCricket.Logic.Data.BattleRoyalRewardData> Records;
        public AllBattleRoyalBattleRoyalRewardData()
        {
            // Built in a local list and assigned to Records only at the end.
            System.Collections.Generic.List<StickCricket.Logic.Data.BattleRoyalRewardData> instance =
                new System.Collections.Generic.List<StickCricket.Logic.Data.BattleRoyalRewardData>();
            // The row for stadium s and position p sits at index s * 6 + p - 1, so stadium 2,
            // position 3 is index 14.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "0", Position = "1", CoinWinPerPlace = "360", TrophyWinPerPlace = "4"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "0", Position = "2", CoinWinPerPlace = "240", TrophyWinPerPlace = "2"});
            // In every stadium only positions 1 and 2 pay coins, and positions 3 to 6 give
            // trophies alone.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "0", Position = "3", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            // Positions 3 to 5 in stadium 0 each give one trophy and no coins.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "0", Position = "4", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "0", Position = "5", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            // Position 6 in stadium 0 is the only row with neither coins nor trophies.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "0", Position = "6", CoinWinPerPlace = "0", TrophyWinPerPlace = "0"});
            // In each stadium, second place pays two thirds of first place's coins: 1200 against
            // 1800 here.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "1", Position = "1", CoinWinPerPlace = "1800", TrophyWinPerPlace = "9"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "1", Position = "2", CoinWinPerPlace = "1200", TrophyWinPerPlace = "4"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "1", Position = "3", CoinWinPerPlace = "0", TrophyWinPerPlace = "2"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "1", Position = "4", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "1", Position = "5", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "1", Position = "6", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            // First-place coins grow fivefold from stadium 0 to 1 and from 1 to 2: 360, 1800,
            // 9000.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "2", Position = "1", CoinWinPerPlace = "9000", TrophyWinPerPlace = "15"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "2", Position = "2", CoinWinPerPlace = "6000", TrophyWinPerPlace = "10"});
            // Third place in stadium 2 gets 5 trophies, a third of first place's 15.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "2", Position = "3", CoinWinPerPlace = "0", TrophyWinPerPlace = "5"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "2", Position = "4", CoinWinPerPlace = "0", TrophyWinPerPlace = "3"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "2", Position = "5", CoinWinPerPlace = "0", TrophyWinPerPlace = "2"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "2", Position = "6", CoinWinPerPlace = "0", TrophyWinPerPlace = "1"});
            // First place in stadium 3 pays four times stadium 2, 9000 up to 36000, and its
            // trophies double from 15 to 30.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "3", Position = "1", CoinWinPerPlace = "36000", TrophyWinPerPlace = "30"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "3", Position = "2", CoinWinPerPlace = "24000", TrophyWinPerPlace = "20"});
            // Third place in stadium 3 gets 12 trophies, more than any third place in the stadiums
            // before it.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "3", Position = "3", CoinWinPerPlace = "0", TrophyWinPerPlace = "12"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "3", Position = "4", CoinWinPerPlace = "0", TrophyWinPerPlace = "5"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "3", Position = "5", CoinWinPerPlace = "0", TrophyWinPerPlace = "3"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "3", Position = "6", CoinWinPerPlace = "0", TrophyWinPerPlace = "2"});
            // First place in stadium 4 pays five times stadium 3, at 180000 coins with 68
            // trophies.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "4", Position = "1", CoinWinPerPlace = "180000", TrophyWinPerPlace = "68"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "4", Position = "2", CoinWinPerPlace = "120000", TrophyWinPerPlace = "36"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "4", Position = "3", CoinWinPerPlace = "0", TrophyWinPerPlace = "21"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "4", Position = "4", CoinWinPerPlace = "0", TrophyWinPerPlace = "10"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "4", Position = "5", CoinWinPerPlace = "0", TrophyWinPerPlace = "6"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "4", Position = "6", CoinWinPerPlace = "0", TrophyWinPerPlace = "3"});
            // Stadium 5 doubles stadium 4's first-place coins to 360000, and its trophies fall
            // from 156 at position 1 to 4 at position 6.
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "5", Position = "1", CoinWinPerPlace = "360000", TrophyWinPerPlace = "156"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "5", Position = "2", CoinWinPerPlace = "240000", TrophyWinPerPlace = "72"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "5", Position = "3", CoinWinPerPlace = "0", TrophyWinPerPlace = "36"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "5", Position = "4", CoinWinPerPlace = "0", TrophyWinPerPlace = "12"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "5", Position = "5", CoinWinPerPlace = "0", TrophyWinPerPlace = "8"});
            instance.Add(new StickCricket.Logic.Data.BattleRoyalRewardData { StadiumID = "5", Position = "6", CoinWinPerPlace = "0", TrophyWinPerPlace = "4"});
            // The strings stay unparsed here, and turning them into numbers is left to whoever
            // reads Records.
            Records = instance;
        }
    }
}
