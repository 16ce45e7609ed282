/*
 * Reads rows out of generated spreadsheet tables: one constants row by ID, or all battle royal
 * reward rows for a stadium. Both search linearly and throw when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using StickCricket.Logic.Data;
using StickCricket.Logic.Generated.SpreadsheetData;

namespace StickCricket.Logic.Core
{
    public static class SpreadSheetDataHelper
    {
        public static Generated.SpreadsheetDataStructures.ConstantsData GetConstantsData(string ID)
        {
            ConstantsDataData spreadsheetData = new ConstantsDataData();

            foreach (var item in spreadsheetData.Records)
            {
                if (item.ID == ID)
                {
                    return item;
                }
            }

            throw new Exception("Couldnt find constants data : " + ID);
        }

        public static List<BattleRoyalRewardData> GetRewardsData(uint stadiumID)
        {
            AllBattleRoyalBattleRoyalRewardData spreadSheetData = new AllBattleRoyalBattleRoyalRewardData();

            // Rows are grouped by their StadiumID text, and each key is parsed as an int until one
            // equals stadiumID. Groups keep first-seen order and rows keep table order. With keys
            // "1" and "2", asking for 2 skips "1" and returns the rows of "2". A non-numeric key
            // met first throws a FormatException.
            var rewardsGroupByStadium = spreadSheetData.Records.GroupBy(r => r.StadiumID);

            foreach (IGrouping<string, BattleRoyalRewardData> group in rewardsGroupByStadium)
            {
                int currentStadium = int.Parse(group.Key);
                if (currentStadium == stadiumID)
                {
                    List < BattleRoyalRewardData> stadiumRewards = new List<BattleRoyalRewardData>();

                    foreach (var item in group)
                    {
                        stadiumRewards.Add(item);
                    }

                    return stadiumRewards;
                }
            }

            throw new Exception();
        }
    }
}
