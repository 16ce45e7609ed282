using StickCricket.Logic.Generated.Game.Data;

namespace StickCricket.Logic.Game.Data
{
    /// <summary>
    /// Selection odds for one special bowling action, indexed by card level.
    /// </summary>
    public class SpecialBowlingActionSelectionData
    {
        public SpecialBowlingActionSelectionData()
        {
            SelectionOddsPerLevel = new int[10];
        }

        public BowlingAction BowlingAction => BowlingActionID != -1 ? AllBowlingActions.BowlingActions[BowlingActionID] : null;

        /// <summary>
        /// BowlingAction ID. -1 means no action.
        /// </summary>
        public int BowlingActionID { get; set; }

        /// <summary>
        /// Array of 10 length. Index 0 - 9 hold the selection odds for level 1-10.
        /// </summary>
        public int[] SelectionOddsPerLevel { get; set; }

        /// <summary>
        /// Levels outside 1 to the array length give odds 0 rather than throwing.
        /// </summary>
        public int GetOddsForLevel(int level)
        {
            if (SelectionOddsPerLevel.Length > level - 1 && level > 0)
            {
                return SelectionOddsPerLevel[level - 1];
            }

            return 0;
        }
    }
}
