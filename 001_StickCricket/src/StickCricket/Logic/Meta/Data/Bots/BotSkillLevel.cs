namespace StickCricket.Logic.Meta.Data.Bots
{
    /// <summary>
    /// A bot's chances of each outcome for one skill difference.
    /// </summary>
    public class BotSkillLevel
    {
        public uint ID;
        public int SkillDifference;
        public uint OutChance;
        public uint ZeroChance;
        public uint OneChance;
        public uint TwoChance;
        public uint ThreeChance;
        public uint FourChance;
        public uint SixChance;
    }
}
