using System;

namespace StickCricket.Logic.Meta.Data.Cards
{
    [Serializable]
    public enum CardType
    {
        Bowler,
        Bat,
        Soft,
        Hard
    }

    [Serializable]
    public enum CardRarity
    {
        Common,
        Rare,
        Epic
    }
}
