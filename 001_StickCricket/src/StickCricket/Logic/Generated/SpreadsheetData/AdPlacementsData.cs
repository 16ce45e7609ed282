/*
 * Builds a fixed in-memory table of ad placements. The constructor adds four AdPlacements records,
 * each pairing an ID with a placement string, and then publishes the finished list through
 * Records. No lookup happens here, so code that needs the placement for an ID must search this
 * list itself.
 */
using System.Collections.Generic;
using StickCricket.Logic.Generated.SpreadsheetDataStructures;

namespace StickCricket.Logic.Generated.SpreadsheetData
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantNameQualifier")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantTypeArgumentsOfMethod")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class AdPlacementsData
    {
        /// <summary>
        /// Holds the records in the order they were added. It is a public field, so callers can
        /// replace or change it.
        /// </summary>
        public List<AdPlacements> Records;

        public AdPlacementsData()
        {
            var records = new List<AdPlacements>();
            records.Add(new AdPlacements
            {
                ID = "TestRewarded",  
                Placement = "rewardedVideo"
            });
            records.Add(new AdPlacements
            {
                ID = "TestInterstitial",  
                Placement = "video"
            });
            records.Add(new AdPlacements
            {
                ID = "RewardedAdvertising",  
                Placement = "rewarded_advertising"
            });
            records.Add(new AdPlacements
            {
                ID = "DisplayAdvertising",  
                Placement = "display_advertising"
            });
            Records = records;
        }
    }
}
