/*
 * Looks up the placement string for an ad type in spreadsheet data by matching a record whose ID
 * equals the enum value's name. The first match is returned, and no match throws.
 */
using StickCricket.Logic.Generated.SpreadsheetData;
using System;

namespace StickCricket.Logic.Ads
{
    public static class AdPlacementUtility
    {
        public static string GetPlacmentString(AdPlacementTypes adType)
        {
            AdPlacementsData spreadsheetData = new AdPlacementsData();
            foreach (var item in spreadsheetData.Records)
            {
                if (item.ID == adType.ToString())
                {
                    return item.Placement;
                }
            }

            throw new Exception("Couldnt find ad placement type : " + adType);
        }
    }
}
