/*
 * Holds one owned card: its ID, type, level, spare copy count and deck slot. Upgrade costs come
 * from MetaData.Instance. A new card starts with one copy, outside the deck at slot -1, at the
 * level of the first stats entry with a positive CardUpgrade. LevelUp spends
 * Entries[CardLevel].CardUpgrade copies and then moves up one level. Serialise and Deserialise
 * handle the same six fields in the same order.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Cards;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    public class InventoryCardData
    {
        public uint CardID;
        public CardType CardType;
        /// <summary>
        /// Counting from 1: level 1 reads Entries[0], and Entries[CardLevel] is the next level.
        /// </summary>
        public int CardLevel;

        public int CardsCollected;
        public bool IsInDeck { get; set; }
        public int DeckIndex { get; set; }
        /// <summary>
        /// Looked up in MetaData on each access, and never written to saves.
        /// </summary>
        public Card CardData { get { return MetaData.Instance.CardsData[CardID]; } }

        public InventoryCardData(CardType cardType, uint cardID)
        {
            CardType = cardType;
            CardID = cardID;
            IsInDeck = false;
            DeckIndex = -1;
            CardsCollected = 1;
            // When no entry has a positive CardUpgrade, CardLevel keeps its default of 0.
            if (cardType == CardType.Bowler)
            {
                // Stats here are looked up by ItemID; bowlers take the entry's Level and bats take
                // its UpgradeLevel.
                var bowlerInfo = MetaData.Instance.BowlerStats[CardData.ItemID];
                for (int i = 0; i < bowlerInfo.Entries.Count; i++)
                {
                    if (bowlerInfo.Entries[i].CardUpgrade > 0)
                    {
                        CardLevel = (int)bowlerInfo.Entries[i].Level;
                        break;
                    }
                }
            }
            else if (cardType == CardType.Bat)
            {
                var batInfo = MetaData.Instance.BatStats[CardData.ItemID];
                for (int i = 0; i < batInfo.Entries.Count; i++)
                {
                    if (batInfo.Entries[i].CardUpgrade > 0)
                    {
                        CardLevel = (int)batInfo.Entries[i].UpgradeLevel;
                        break;
                    }
                }
            }

        }
        
        /// <summary>
        /// Reads every field from the stream, and CardData is then found through the loaded CardID.
        /// </summary>
        public InventoryCardData(IDeserialiser deserialiser)
        {
            Deserialise(deserialiser);
        }

        public void AddCards(int addAmount)
        {
            CardsCollected += addAmount;
        }

        /// <summary>
        /// Example: level 1 with Entries[1].CardUpgrade 4 and 6 copies leaves 2 copies at level 2.
        /// The caller has to make sure there are enough copies and a next entry.
        /// </summary>
        public void LevelUp()
        {
            if (CardType == CardType.Bowler)
            {
                var bowlerInfo = MetaData.Instance.BowlerStats[CardData.ItemID];
                CardsCollected -= (int)bowlerInfo.Entries[CardLevel].CardUpgrade;
            }
            else if (CardType == CardType.Bat)
            {
                var batInfo = MetaData.Instance.BatStats[CardData.ItemID];
                CardsCollected -= (int)batInfo.Entries[CardLevel].CardUpgrade;
            } 
            
            CardLevel++;
        }

        /// <summary>
        /// The field order here must match Deserialise exactly.
        /// </summary>
        public void Serialise(ISerialiser serialiser)
        {
            serialiser.WriteUInt((uint)CardType, string.Empty);
            serialiser.WriteUInt(CardID, string.Empty);
            serialiser.WriteInt(CardLevel, string.Empty);
            serialiser.WriteInt(CardsCollected, string.Empty);
            serialiser.WriteBool(IsInDeck, string.Empty);
            serialiser.WriteInt(DeckIndex, string.Empty);
        }

        public void Deserialise(IDeserialiser deserialiser)
        {
            CardType = (CardType) deserialiser.ReadUInt(string.Empty);
            CardID = deserialiser.ReadUInt(string.Empty);
            CardLevel = deserialiser.ReadInt(string.Empty);
            CardsCollected = deserialiser.ReadInt(string.Empty);
            IsInDeck = deserialiser.ReadBool(string.Empty);
            DeckIndex = deserialiser.ReadInt(string.Empty);
        }
    }
}
