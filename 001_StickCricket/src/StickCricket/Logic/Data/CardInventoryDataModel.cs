/*
 * Stores the player's owned cards keyed by card ID, along with a flag that says whether any card
 * has enough copies to level up. A new model starts with four bowler cards in deck slots 0 to 3
 * and one bat card in the deck. Deck swaps, added copies, level-ups and flag updates are each
 * written through Globals.PlayerData.Save. Changes to the active deck also push the bowler deck,
 * sorted by slot, and the bat card to PlayerDataModel through UpdateDeck. Card costs and starting
 * levels come from MetaData.Instance, so it must be loaded before cards are created or levelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    public class CardInventoryDataModel : BaseDataModel
    {
        /// <summary>
        /// Version 2 writes HasNewCard after the card list, and Deserialise reads the flag only
        /// from saves of version 2 or later.
        /// </summary>
        public override int Version => 2;
        /// <summary>
        /// The key must equal the CardID stored inside each InventoryCardData.
        /// </summary>
        public Dictionary<uint, InventoryCardData> OwnedCards = new Dictionary<uint, InventoryCardData>();
        public bool HasNewCard { get; private set; }

        /// <summary>
        /// Starter inventory: bowler item IDs 1 to 4 fill slots 0 to 3, and bat item 1 is the deck
        /// bat. Each card reads MetaData while it is built. Deserialise clears these entries when a
        /// save is loaded.
        /// </summary>
        public CardInventoryDataModel()
        {
            var bowlerCard1 = new InventoryCardData(CardType.Bowler, Card.CalculateCardIDFromItemID(CardType.Bowler, 1));
            bowlerCard1.IsInDeck = true;
            bowlerCard1.DeckIndex = 0;
            OwnedCards.Add(bowlerCard1.CardID, bowlerCard1);
            
            var bowlerCard2 = new InventoryCardData(CardType.Bowler, Card.CalculateCardIDFromItemID(CardType.Bowler, 2));
            bowlerCard2.IsInDeck = true;
            bowlerCard2.DeckIndex = 1;
            OwnedCards.Add(bowlerCard2.CardID, bowlerCard2);
            
            var bowlerCard3 = new InventoryCardData(CardType.Bowler, Card.CalculateCardIDFromItemID(CardType.Bowler, 3));
            bowlerCard3.IsInDeck = true;
            bowlerCard3.DeckIndex = 2;
            OwnedCards.Add(bowlerCard3.CardID, bowlerCard3);
            
            
            var bowlerCard4 = new InventoryCardData(CardType.Bowler, Card.CalculateCardIDFromItemID(CardType.Bowler, 4));
            bowlerCard4.IsInDeck = true;
            bowlerCard4.DeckIndex = 3;
            OwnedCards.Add(bowlerCard4.CardID, bowlerCard4);
            
            var batCard1 = new InventoryCardData(CardType.Bat, Card.CalculateCardIDFromItemID(CardType.Bat, 1));
            batCard1.IsInDeck = true;
            OwnedCards.Add(batCard1.CardID, batCard1);
            // Setting DeckIndex after Add still changes the stored card, because the dictionary
            // holds the same object.
            batCard1.DeckIndex = 0;
            HasNewCard = false;
        }
        
        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);
            
            // The count goes first, so Deserialise knows how many card records follow.
            serialiser.WriteInt(OwnedCards.Count, string.Empty);
            foreach (var carditem in OwnedCards)
            {
                carditem.Value.Serialise(serialiser);
            }

            // This is always true while Version is 2, so the flag is always written.
            if (Version >= 2)
            {
                serialiser.WriteBool(HasNewCard, string.Empty);
            }
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);
            
            // Clearing drops the constructor's starter cards, so only saved cards remain; a
            // duplicate card ID in the save makes Add throw.
            OwnedCards.Clear();
            // This count covers every saved card, bats included.
            int ownedCardBowlerCount = deserialiser.ReadInt(string.Empty);
            for (uint i = 0; i < ownedCardBowlerCount; ++i)
            {
                var bowlerCard = new InventoryCardData(deserialiser);
                OwnedCards.Add(bowlerCard.CardID, bowlerCard);
            }

            // Saves without the flag leave HasNewCard at the false set by the constructor.
            if (DeserialisedVersion >= 2)
            {
                HasNewCard = deserialiser.ReadBool(string.Empty);
            }
            
            
            // Pushes the loaded deck to PlayerDataModel so its copy matches the saved cards, which
            // needs Globals.PlayerData to be set during loading.
            Globals.PlayerData.GetDataModel<PlayerDataModel>().UpdateDeck(GetBowlerCardDeck().ToArray(), GetBatCardDeck());
        }
        
        public List<InventoryCardData> GetBowlerCardDeck()
        {
            List<InventoryCardData> decks = new List<InventoryCardData>();
            foreach (var card in OwnedCards)
            {
                if (card.Value.CardType == CardType.Bowler && card.Value.IsInDeck)
                {
                    decks.Add(card.Value);
                }
            }
            // Dictionary order is not slot order, so sorting by DeckIndex puts the slot 0 card at
            // element 0.
            decks.Sort((x, y) => x.DeckIndex.CompareTo(y.DeckIndex));
            return decks;
        }

        /// <summary>
        /// Returns the first in-deck bat card found, or null when no bat is in the deck.
        /// </summary>
        public InventoryCardData GetBatCardDeck()
        {
            foreach (var card in OwnedCards)
            {
                if (card.Value.CardType == CardType.Bat && card.Value.IsInDeck)
                {
                    return card.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Bats and bowlers both count here.
        /// </summary>
        public List<InventoryCardData> GetCollectedCardsNotInDeck()
        {
            List<InventoryCardData> decks = new List<InventoryCardData>();
            foreach (var card in OwnedCards)
            {
                if (card.Value.IsInDeck == false)
                {
                    decks.Add(card.Value);
                }
            }
            return decks;
        }
      

        /// <summary>
        /// Moves cardIn into the slot held by cardOut. Example: with cardOut at slot 2, cardIn
        /// takes slot 2, and cardOut leaves the deck with index -1. Both IDs must be keys in
        /// OwnedCards, or the indexer throws KeyNotFoundException.
        /// </summary>
        public void PutCardInDeck(CardType cardType, uint cardIn, uint cardOut)
        { 
            string NewCardAdded = MetaData.Instance.CardsData[cardIn].Name;
            string OldCardRemoved = MetaData.Instance.CardsData[cardOut].Name;
            // cardType only picks the analytics event, and the swap below runs for any type.
            if (cardType == CardType.Bowler)
            {
                AnalyticsUtility.LogBowlerCardChanged(OldCardRemoved,NewCardAdded);
            }
            else if (cardType == CardType.Bat)
            {
                AnalyticsUtility.LogBatCardChanged(OldCardRemoved, NewCardAdded);
            }
            
            OwnedCards[cardIn].IsInDeck = true;
            // The slot is copied before cardOut's index is reset, so these two lines cannot swap
            // places.
            OwnedCards[cardIn].DeckIndex = OwnedCards[cardOut].DeckIndex;
            OwnedCards[cardOut].IsInDeck = false;
            OwnedCards[cardOut].DeckIndex = -1;
            Globals.PlayerData.GetDataModel<PlayerDataModel>().UpdateDeck(GetBowlerCardDeck().ToArray(), GetBatCardDeck());
            Globals.PlayerData.Save();
        }

        public void AddCards(CardType cardType, uint cardID, int addAmount)
        {
            bool found = false;
            
            foreach (var inventoryCard in OwnedCards)
            {
                if (inventoryCard.Key == cardID)
                {
                    inventoryCard.Value.AddCards(addAmount); 
                    found = true; 
                    break; 
                } 
            }

            // A new InventoryCardData already counts one copy, so only addAmount - 1 more are
            // added; addAmount 3 on an unknown card leaves CardsCollected at 3.
            if (found == false)
            {
                var card = new InventoryCardData(cardType, cardID);
                OwnedCards.Add(card.CardID, card);
                card.AddCards(addAmount-1);
            }
            
            Globals.PlayerData.Save();
        }

     

        /// <summary>
        /// Spends the copies needed for the next level and raises the level by one, and cardType is
        /// not used. An unknown ID changes nothing but still triggers a save.
        /// </summary>
        public void LevelUpCard(CardType cardType, uint cardID)
        {
            foreach (var inventoryCard in OwnedCards)
            {
                if (inventoryCard.Key == cardID)
                {
                    inventoryCard.Value.LevelUp();
                    // Only in-deck cards need the deck pushed again, so that PlayerDataModel
                    // receives the card at its new level.
                    if (inventoryCard.Value.IsInDeck)
                    {
                        Globals.PlayerData.GetDataModel<PlayerDataModel>().UpdateDeck(GetBowlerCardDeck().ToArray(), GetBatCardDeck());
                    }
                    break;
                }
            }
            Globals.PlayerData.Save();
        }

        /// <summary>
        /// Returns an owned card's stored level. For a card not owned, it returns the level a new
        /// copy would start at, which is the 1-based position of the first stats entry with a
        /// positive CardUpgrade.
        /// </summary>
        public int GetCardLevel(CardType type, uint id)
        {
            if (OwnedCards.ContainsKey(id))
            {
                return OwnedCards[id].CardLevel;
            }

            // Item ID 1 maps to list index 0. Example: if Entries[0] has CardUpgrade 0 and
            // Entries[1] has 5, the result is 2.
            var calculatedItemID = Card.CalculateItemIDFromCardID(type, id) - 1;
            if (type == CardType.Bat)
            {
                var stats = MetaData.Instance.AllBatStats[(int) calculatedItemID].Entries;
                for (var i = 0; i < stats.Count; i++)
                {
                    var level = stats[i];
                    if (level.CardUpgrade > 0)
                    {
                        return i + 1;
                    }
                }
                
                // Reached only when no entry has a positive CardUpgrade.
                throw new Exception($"Coundnt Find A Level");
            }
            else if (type == CardType.Bowler)
            {
                var stats = MetaData.Instance.AllBowlerStats[(int) calculatedItemID].Entries;
                for (var i = 0; i < stats.Count; i++)
                {
                    var level = stats[i];
                    if (level.CardUpgrade > 0)
                    {
                        return i + 1;
                    }
                } 
                
                throw new Exception($"Coundnt Find A Level");
            }
            
            // Only Bat and Bowler have stats lists here.
            throw new NotImplementedException($"Type : {type}");
        }

        /// <summary>
        /// Sets HasNewCard when any owned card has enough copies for its next level, clears it
        /// otherwise, and saves in both cases. Once the flag is true this returns at once without
        /// re-checking, so only SetHasNewCard or a load can clear it.
        /// </summary>
        public void ShowCardInidcator()
        {
            if (HasNewCard)
            {
                return;
            }
            foreach (var inventoryCard in OwnedCards)
            {
                if (inventoryCard.Value.CardData.Type == CardType.Bat)
                {
                    // Item ID 1 maps to list index 0.
                    var cardStats = MetaData.Instance.AllBatStats[(int) inventoryCard.Value.CardData.ItemID-1];
                    int cardLevelForUpgrade = inventoryCard.Value.CardLevel;
                    // Entries is indexed by the current level, so a card already at the last entry
                    // has no further upgrade and is skipped.
                    if (cardLevelForUpgrade >= cardStats.Entries.Count)
                    {
                        continue;
                    }
                    // Entries[CardLevel] holds the cost of the next level: a level 2 card with
                    // Entries[2].CardUpgrade 10 and 12 copies sets the flag.
                    int upgradeAmount = (int)cardStats.Entries[cardLevelForUpgrade].CardUpgrade;
                    if (upgradeAmount <= inventoryCard.Value.CardsCollected)
                    {  
                        HasNewCard = true;
                        Globals.PlayerData.Save();
                        return;
                    }
                }
                else if (inventoryCard.Value.CardData.Type == CardType.Bowler)
                {
                    // The bowler branch uses the same cost check against the bowler stats list.
                    var cardStats = MetaData.Instance.AllBowlerStats[(int) inventoryCard.Value.CardData.ItemID-1];
                    int cardLevelForUpgrade = inventoryCard.Value.CardLevel;
                    if (cardLevelForUpgrade >= cardStats.Entries.Count)
                    {
                        continue;
                    }
                    int upgradeAmount = (int)cardStats.Entries[cardLevelForUpgrade].CardUpgrade;
                    if (upgradeAmount <= inventoryCard.Value.CardsCollected)
                    {
                        HasNewCard = true;
                        Globals.PlayerData.Save();
                        return;
                    } 
                }
            }

            HasNewCard = false;
            Globals.PlayerData.Save();
        }

        /// <summary>
        /// Sets the flag directly and saves at once.
        /// </summary>
        public void SetHasNewCard(bool isNew)
        {
            HasNewCard = isNew;
            Globals.PlayerData.Save();
        }
    }
}
