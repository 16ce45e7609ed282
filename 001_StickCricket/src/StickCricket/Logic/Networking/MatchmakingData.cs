/*
 * Immutable set of matchmaking parameters for a hosted game: a target trophy count, how far below
 * and above it to search, and two sweep multipliers. It round-trips through a byte payload with
 * ToBytes and FromBytes, and CreateFromStadiumData derives it from a stadium's trophy rules.
 */
using StickCricket.Logic.Meta.Data.Stadiums;
using Tech.Networking;

namespace StickCricket.Logic.Networking
{
    public struct MatchmakingData
    {
        public readonly uint TargetTrophyCount;
        public readonly short TrophySearchAmountAboveTarget;
        public readonly short TrophySearchAmountBelowTarget;
        public readonly short FirstSearchSweepModifier;
        public readonly short SecondSearchSweepModifier;

        /// <summary>
        /// The above amount comes before the below amount in the parameter list; both are shorts,
        /// so passing them in swapped order compiles without error.
        /// </summary>
        public MatchmakingData(uint targetTrophyCount, short searchAmountAboveTarget, short searchAmountBelowTarget, short firstSearchSweepModifier, short secondSearchSweepModifier)
        {
            this.TargetTrophyCount = targetTrophyCount;
            this.TrophySearchAmountAboveTarget = searchAmountAboveTarget;
            this.TrophySearchAmountBelowTarget = searchAmountBelowTarget;
            this.FirstSearchSweepModifier = firstSearchSweepModifier;
            this.SecondSearchSweepModifier = secondSearchSweepModifier;
        }

        /// <summary>
        /// Writes one uint and then four shorts in this exact order, and FromBytes reads them back
        /// in the same order; changing either side alone misreads every later field.
        /// </summary>
        public byte[] ToBytes()
        {
            PayloadWriter writer = new PayloadWriter();

            writer.Put(this.TargetTrophyCount);
            writer.Put(this.TrophySearchAmountAboveTarget);
            writer.Put(this.TrophySearchAmountBelowTarget);
            writer.Put(this.FirstSearchSweepModifier);
            writer.Put(this.SecondSearchSweepModifier);

            return writer.GetPayload();
        }

        public static MatchmakingData FromBytes(byte[] bytes)
        {
            PayloadReader reader = new PayloadReader(bytes);

            uint targetTrophyCount = reader.GetUInt();
            short searchAmountAboveTrophyCount = reader.GetShort();
            short searchAmountBelowTrophyCount = reader.GetShort();
            short firstSearchSweepModifier = reader.GetShort();
            short secondSearchSweepModifier = reader.GetShort();

            return new MatchmakingData(targetTrophyCount, searchAmountAboveTrophyCount, searchAmountBelowTrophyCount, firstSearchSweepModifier, secondSearchSweepModifier);
        }

        public static MatchmakingData CreateFromStadiumData(Stadium stadium, uint playerTrophyCount)
        {
            // The player's own count becomes the target, the stadium's win trophies the reach
            // above it, and its loss trophies the reach below it. With 100 trophies, win 30, loss
            // 20 and modifier 1, the first-wave window is 80 to 130.
            return new MatchmakingData(playerTrophyCount, stadium.TrophiesWin, stadium.TrophiesLoss, stadium.FirstSweepModifier, stadium.SecondSweepModifier);
        }

        public override string ToString()
        {
            return string.Format("MatchMakingData:[TargetTrophyCount: {0}, TrophySearchAmountAboveTarget:{1}, TrophySearchAmountBelowTarget:{2}, FirstSearchSweepModifier:{3}. SecondSearchSweepModifier:{4}]", 
                this.TargetTrophyCount,
                this.TrophySearchAmountAboveTarget,
                this.TrophySearchAmountBelowTarget,
                this.FirstSearchSweepModifier,
                this.SecondSearchSweepModifier);
        }
    }
}
