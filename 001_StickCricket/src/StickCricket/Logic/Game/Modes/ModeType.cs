using System;

namespace StickCricket.Logic.Game.Modes
{
    [Serializable]
    public enum ModeType : ushort
    {
        BattleRoyale = 0,
        Tutorial = 1,
        Custom = 2,
        HeadToHead = 3
    }
}
