namespace StickCricket.Logic.Meta.Data.Boxes
{
    /// <summary>
    /// A box of one type and stadium level: its currency ranges, how many card kinds of each
    /// rarity it holds and how many cards in all, and how long it takes to unlock.
    /// </summary>
    public class Box
    {
        public uint ID;
        public BoxTypes BoxType;
        public uint Level;
        public string BoxName;
        public uint UnlockMinutes;
        public uint MinSoftCurrency;
        public uint MaxSoftCurrency;
        public uint MinHardCurrency;
        public uint MaxHardCurrency;
        public uint NumberCommonType;
        public uint NumberRareType;
        public uint NumberEpicType;
        public uint TotalCommon;
        public uint TotalRare;
        public uint TotalEpic;

        public Box(int id)
        {
            ID = (uint)id;
        }
    }
}
