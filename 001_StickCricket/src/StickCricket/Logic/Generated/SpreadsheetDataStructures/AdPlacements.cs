namespace StickCricket.Logic.Generated.SpreadsheetDataStructures
{
    /// <summary>
    /// One row of the ad placements sheet: an ad type name and its placement ID.
    /// </summary>
    public class AdPlacements
    {
        public string ID;
        public string Placement;
    }
}
