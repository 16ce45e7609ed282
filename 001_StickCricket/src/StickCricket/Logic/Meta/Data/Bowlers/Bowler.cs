using System.Collections.Generic;

namespace StickCricket.Logic.Meta.Data.Bowlers
{
    /// <summary>
    /// A bowler; DeliveryIDs holds four stock deliveries then the special one, as keys of
    /// AllBowlingActions.
    /// </summary>
    public class Bowler
    {
        public uint ID;
        public string Name;
        public string Description;
        public string BowlerAccuracy;
        public string SpecialDescription;
        public List<int> DeliveryIDs;
    }
}
