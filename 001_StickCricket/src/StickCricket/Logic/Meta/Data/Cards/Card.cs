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

    /// <summary>
    /// A collectable card for one bowler or bat. Bowler cards share their item's ID; bat card IDs
    /// are the bat's ID plus BatCardIDOffset.
    /// </summary>
    public class Card
    {
        private const uint BatCardIDOffset = 100;

        public uint ID;
        public uint ItemID;
        public string Name;
        public string Description;
        public CardType Type;
        public CardRarity Rarity;
        public int UnlockLevel;

        public static uint CalculateCardIDFromItemID(CardType type, uint itemID)
        {
            return type == CardType.Bat ? itemID + BatCardIDOffset : itemID;
        }

        public static uint CalculateItemIDFromCardID(CardType type, uint cardID)
        {
            return type == CardType.Bat ? cardID - BatCardIDOffset : cardID;
        }
    }
}
