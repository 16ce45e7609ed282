/*
 * Holds a player's card deck as parallel arrays of bowler card IDs and levels, plus one bat card
 * ID and level. Decks are built in three ways: a fixed starter deck, a random deck whose level
 * ranges depend on the stadium ID, and a bot deck whose levels follow another deck slot by slot.
 * Random levels are raised to a rarity floor of Rare 3 and Epic 5. The bot path also caps levels
 * at 10 through ValidateCardLevel. ToBytes and FromBytes write and read the four fields in the
 * same fixed order, so a deck can travel inside PlayerData bytes.
 */
using System;
using System.Collections.Generic;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Meta.Data.Stadiums;
using Tech.Networking;
using Random = Tech.General.Random;

namespace StickCricket.Logic.Game.Data
{
    public class PlayerCardDeck
    {
        private const int NumberOfBowlerSlots = 4;

        /// <summary>
        /// Keeps the caller's arrays themselves rather than copies, so later changes to those
        /// arrays show up in the deck; index i of the IDs pairs with index i of the levels.
        /// </summary>
        public PlayerCardDeck(uint[] bowlerCardIDs, int[] bowlerCardLevels, uint batCardID, int batCardLevel)
        {
            BowlerDeckCardIDs = bowlerCardIDs;
            BowlerDeckCardLevels = bowlerCardLevels;
            BatDeckCardID = batCardID;
            BatDeckCardLevel = batCardLevel;
        }

        /// <summary>
        /// Copies each inventory card's ID and level into two new arrays of the same length, so
        /// slot i holds the card and level of bowlerCards[i].
        /// </summary>
        public PlayerCardDeck(InventoryCardData[] bowlerCards, InventoryCardData batCard)
        {
            BowlerDeckCardIDs = new uint[bowlerCards.Length];
            BowlerDeckCardLevels = new int[bowlerCards.Length];
            for (int i = 0; i < bowlerCards.Length; i++)
            {
                BowlerDeckCardIDs[i] = bowlerCards[i].CardID;
                BowlerDeckCardLevels[i] = bowlerCards[i].CardLevel;
            }

            BatDeckCardID = batCard.CardID;
            BatDeckCardLevel = batCard.CardLevel;
        }

        public uint[] BowlerDeckCardIDs { get; set; }

        public int[] BowlerDeckCardLevels { get; set; }

        public uint BatDeckCardID { get; set; }

        public int BatDeckCardLevel { get; set; }

        /// <summary>
        /// Fixed starter deck: bowler IDs 1 to 4 at levels 1, 1, 1 and 3, and bat 101 at level 1.
        /// </summary>
        public static PlayerCardDeck CreateDefaultPlayerDeck()
        {
            uint[] bowlerCardIDs = {1, 2, 3, 4};
            int[] bowlerLevels = {1, 1, 1, 3};
            uint batCardID = 101;
            return new PlayerCardDeck(bowlerCardIDs, bowlerLevels, batCardID, 1);
        }

        /// <summary>
        /// Draws four different bowlers and one bat at random; the stadium ID picks the range each
        /// level is drawn from, and every ID above 3 shares the last range.
        /// </summary>
        public static PlayerCardDeck CreateRandomPlayerDeck(uint stadiumID = 0)
        {
            uint[] bowlerCardIDArray = new uint[4];
            int[] bowlerCardLevels = new int[4];
            // Works on a copy of the bowler list, so removing each pick leaves MetaData untouched
            // and keeps the four bowlers distinct.
            List<Bowler> bowlerList = new List<Bowler>(MetaData.Instance.AllBowlers);
            for (int i = 0; i < bowlerCardIDArray.Length; i++)
            {
                Bowler bowlerData = Random.RandomItem(bowlerList);
                bowlerList.Remove(bowlerData);

                bowlerCardIDArray[i] = bowlerData.ID;

                // The same five-way stadium table is repeated for the bat below, so changing a
                // range means changing it in both places.
                if (stadiumID == 0)
                {
                    bowlerCardLevels[i] = Random.NextInt(1, 2);
                }
                else if (stadiumID == 1)
                {
                    bowlerCardLevels[i] = Random.NextInt(1, 4);
                }
                else if (stadiumID == 2)
                {
                    bowlerCardLevels[i] = Random.NextInt(2, 6);
                }
                else if (stadiumID == 3)
                {
                    bowlerCardLevels[i] = Random.NextInt(3, 8);
                }
                else
                {
                    bowlerCardLevels[i] = Random.NextInt(5, 11);
                }

                // The drawn level is then lifted to the rarity floor: a Rare card drawn at 1
                // becomes 3, and an Epic drawn at 4 becomes 5; no upper cap is applied in this
                // method.
                Card card = MetaData.Instance.CardsData[bowlerCardIDArray[i]];
                if (card.Rarity == CardRarity.Rare && bowlerCardLevels[i] < 3)
                {
                    bowlerCardLevels[i] = 3;
                }
                else if (card.Rarity == CardRarity.Epic && bowlerCardLevels[i] < 5)
                {
                    bowlerCardLevels[i] = 5;
                }
            }

            Bat bat = Random.RandomItem(MetaData.Instance.AllBats);

            // Bats are picked as items, so the item ID is turned into a card ID before the card
            // data lookup.
            uint batCardID = Card.CalculateCardIDFromItemID(CardType.Bat, bat.ID);
            int batCardLevel = 1;
            if (stadiumID == 0)
            {
                batCardLevel = Random.NextInt(1, 2);
            }
            else if (stadiumID == 1)
            {
                batCardLevel = Random.NextInt(1, 4);
            }
            else if (stadiumID == 2)
            {
                batCardLevel = Random.NextInt(2, 6);
            }
            else if (stadiumID == 3)
            {
                batCardLevel = Random.NextInt(3, 8);
            }
            else
            {
                batCardLevel = Random.NextInt(5, 11);
            }

            Card batCard = MetaData.Instance.CardsData[batCardID];
            if (batCard.Rarity == CardRarity.Rare && batCardLevel < 3)
            {
                batCardLevel = 3;
            }
            else if (batCard.Rarity == CardRarity.Epic && batCardLevel < 5)
            {
                batCardLevel = 5;
            }

            return new PlayerCardDeck(bowlerCardIDArray, bowlerCardLevels, batCardID, batCardLevel);
        }

        /// <summary>
        /// Builds a bot deck whose levels sit within one of the matching slots in
        /// oppositionCardDeck, using only cards the stadium's tier unlocks; it reads bowler levels
        /// 0 to 3 of that deck, so the deck needs at least four.
        /// </summary>
        public static PlayerCardDeck CreateRandomPlayerDeckForOppositionPlayer(uint stadiumID, PlayerCardDeck oppositionCardDeck)
        {
            Meta.Data.Stadiums.Stadium stadium = MetaData.Instance.StadiumData[stadiumID];
            // Tier is the stadium ID plus one: stadium 0 admits cards with UnlockLevel up to 1,
            // and stadium 2 admits them up to 3.
            uint playerTier = stadiumID + 1;

            uint[] bowlerCardIDArray = new uint[4];
            int[] bowlerCardLevels = new int[4];
            List<Card> bowlerCardList = new List<Card>();
            for (int i = 0; i < MetaData.Instance.AllBowlers.Count; i++)
            {
                uint ID = Card.CalculateCardIDFromItemID(CardType.Bowler, MetaData.Instance.AllBowlers[i].ID);
                Card card = MetaData.Instance.CardsData[ID];
                if (card.UnlockLevel <= playerTier)
                {
                    bowlerCardList.Add(card);
                }
            }

            for (int i = 0; i < bowlerCardIDArray.Length; i++)
            {
                Card card = Random.RandomItem(bowlerCardList);
                bowlerCardList.Remove(card);

                bowlerCardIDArray[i] = card.ID;

                int oppositionCardLevel = oppositionCardDeck.BowlerDeckCardLevels[i];
                // A low opposing level is first raised to the stadium's DefaultBotCardLevel, so
                // the window is centred on at least that default.
                if (oppositionCardLevel < stadium.DefaultBotCardLevel)
                {
                    oppositionCardLevel = stadium.DefaultBotCardLevel;
                }

                // Window of one level either side, then clamped by rarity and capped at 10; for an
                // opposing level of 4, a Rare card gets bounds 3 and 5, while an Epic card gets 5
                // at both ends.
                int lowerLevel = ValidateCardLevel((oppositionCardLevel - 1), card.Rarity);
                int upperLevel = ValidateCardLevel((oppositionCardLevel + 1), card.Rarity);
                int selectedLevel = Random.NextInt(lowerLevel, upperLevel + 1);
                bowlerCardLevels[i] = selectedLevel;
            }

            List<Card> batCardList = new List<Card>();
            for (int i = 0; i < MetaData.Instance.AllBats.Count; i++)
            {
                uint ID = Card.CalculateCardIDFromItemID(CardType.Bat, MetaData.Instance.AllBats[i].ID);
                Card card = MetaData.Instance.CardsData[ID];
                if (card.UnlockLevel <= playerTier)
                {
                    batCardList.Add(card);
                }
            }

            Card selectedBatCard = Random.RandomItem(batCardList);

            // The bat window uses the opposing bat level directly, without the DefaultBotCardLevel
            // floor applied to bowlers.
            int batCardLowerLevel = ValidateCardLevel((oppositionCardDeck.BatDeckCardLevel - 1), selectedBatCard.Rarity);
            int batCardUpperLevel = ValidateCardLevel((oppositionCardDeck.BatDeckCardLevel + 1), selectedBatCard.Rarity);
            int batCardLevel = Random.NextInt(batCardLowerLevel, batCardUpperLevel + 1);
            return new PlayerCardDeck(bowlerCardIDArray, bowlerCardLevels, selectedBatCard.ID, batCardLevel);
        }

        /// <summary>
        /// This field order is the byte format; FromBytes reads the same four fields in the same
        /// order.
        /// </summary>
        public byte[] ToBytes()
        {
            PayloadWriter payloadWriter = new PayloadWriter();

            payloadWriter.PutArray(BowlerDeckCardIDs);
            payloadWriter.PutArray(BowlerDeckCardLevels);
            payloadWriter.Put(BatDeckCardID);
            payloadWriter.Put(BatDeckCardLevel);
            return payloadWriter.GetPayload();
        }

        public static PlayerCardDeck FromBytes(byte[] bytes)
        {
            PayloadReader payloadReader = new PayloadReader(bytes);
            uint[] bowlerCardIDs = payloadReader.GetUIntArray();
            int[] bowlerCardLevels = payloadReader.GetIntArray();
            uint batCardID = payloadReader.GetUInt();
            int batCardLevel = payloadReader.GetInt();
            return new PlayerCardDeck(bowlerCardIDs, bowlerCardLevels, batCardID, batCardLevel);
        }

        /// <summary>
        /// Applies the rarity floor (Common 1, Rare 3, Epic 5, none for other rarities) and then a
        /// cap of 10 for every rarity: 0 on Rare gives 3, and 11 on Common gives 10.
        /// </summary>
        private static int ValidateCardLevel(int value, CardRarity rarity)
        {
            switch (rarity)
            {
                case CardRarity.Common:
                    if (value < 1)
                        value = 1;
                    break;
                case CardRarity.Rare:
                    if (value < 3)
                        value = 3;
                    break;
                case CardRarity.Epic:
                    if (value < 5)
                        value = 5;
                    break;
            }

            if (value > 10) value = 10;

            return value;
        }
    }
}
