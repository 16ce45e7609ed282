/*
 * Builds a fixed table of named settings. The constructor adds seven ConstantsData records, each
 * pairing an ID with a Value, then assigns the list to Records. Every value is stored as text, so
 * numbers such as "500" and flags such as "true" must be parsed by the code that reads them.
 */
using System.Collections.Generic;
using StickCricket.Logic.Generated.SpreadsheetDataStructures;

namespace StickCricket.Logic.Generated.SpreadsheetData
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantNameQualifier")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantTypeArgumentsOfMethod")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ConstantsDataData
    {
        /// <summary>
        /// Nothing here keeps IDs unique, but each of the seven entries currently has its own ID.
        /// </summary>
        public List<ConstantsData> Records;

        public ConstantsDataData()
        {
            var records = new List<ConstantsData>();
            records.Add(new ConstantsData
            {
                ID = "DailyRewardsPerDay",  
                Value = "4"
            });
            // DailyRewardAmount and DailyRewardVideoAmount both hold "500" as separate entries, so
            // either one can be changed without affecting the other.
            records.Add(new ConstantsData
            {
                ID = "DailyRewardAmount",  
                Value = "500"
            });
            records.Add(new ConstantsData
            {
                ID = "DailyRewardVideoAmount",  
                Value = "500"
            });
            records.Add(new ConstantsData
            {
                ID = "InterstitialAdTimer",  
                Value = "120"
            });
            records.Add(new ConstantsData
            {
                ID = "InterstitialDuringMenus",  
                Value = "true"
            });
            records.Add(new ConstantsData
            {
                ID = "InterstitialAfterMatch",  
                Value = "true"
            });
            records.Add(new ConstantsData
            {
                ID = "InstitialBackgroundReset",  
                Value = "true"
            });
            Records = records;
        }
    }
}
