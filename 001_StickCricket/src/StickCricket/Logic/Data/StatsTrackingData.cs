/*
 * Holds one match's statistics as a mutable struct, so assigning it copies every field.
 */
namespace StickCricket.Logic.Data
{
    public struct StatsTrackingData
    {
        public bool WasWin;
        public int TotalSixes;
        public int TotalFours;
        public int HighestMatchScore;
        public int OversFaced;
        public int BallsFaced;
        public int Winnings;
        public bool WasWicket;
    }
}
