namespace StickCricket.Logic.Meta.Data.Stadiums
{
    /// <summary>
    /// A stadium: its unlock, entry fee, prize and trophy rules, and the match tuning used there.
    /// </summary>
    public class Stadium
    {
        public uint ID;
        public string Name;
        public uint EntryFee;
        public uint Prize;
        public uint MaxTrophies;
        public int TrophyUnlock;
        public short TrophiesWin;
        public short TrophiesLoss;
        public short FirstSweepModifier;
        public short SecondSweepModifier;
        public float DistanceForScore1;
        public float DistanceForScore2;
        public float DistanceForScore3;
        public int DefaultBotCardLevel;
        public int BotStadiumModifier;
        public bool TimingFeedback;
    }
}
