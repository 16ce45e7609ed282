/*
 * Builds the contents of a box from metadata. CreateGacha picks the box that matches a type and
 * level. It then either rolls currency and cards or, for a box with ID 0, returns fixed onboarding
 * rewards. Cards are rolled one rarity at a time: filter the candidates, draw distinct card IDs by
 * weight, split the rarity's card total among them, and merge the result into one dictionary.
 */
using System.Collections.Generic;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Cards;
using Tech.General;

namespace StickCricket.Logic.Gacha
{
	public static class GachaFactory
	{
		public static GachaData CreateGacha(StickCricket.Logic.Meta.Data.Boxes.BoxTypes boxType, int stadiumLevel, CardInventoryDataModel cardInventoryModel)
		{
			var box = getBox(boxType, stadiumLevel);
			if (box.ID != 0)
				return new GachaData { BoxId = box.ID, Rewards = getRewards(box, stadiumLevel, cardInventoryModel)};

			return new GachaData { BoxId = box.ID, Rewards = OpenOnBoardingGacha(box, stadiumLevel, cardInventoryModel)};
		}

		private static Box getBox(StickCricket.Logic.Meta.Data.Boxes.BoxTypes boxType, int level)
		{
			var allBoxes = MetaData.Instance.AllBoxes;
			allBoxes = allBoxes.FindAll(x => x.BoxType == boxType);
			// If several boxes share a type and level, the first one wins.
			var boxSelected = allBoxes.Find(x => x.Level == level);
			return boxSelected;
		}

		private static GachaRewards getRewards(Box box, int level, CardInventoryDataModel cardInventoryModel)
		{
			var rewards = new GachaRewards
			{
				SoftCurrencyAmount = Random.NextInt((int)box.MinSoftCurrency, (int)box.MaxSoftCurrency),
				HardCurrencyAmount = Random.NextInt((int)box.MinHardCurrency, (int)box.MaxHardCurrency),
				Cards = getCards(box, level, cardInventoryModel)
			};
			return rewards;
		}

		private static Dictionary<uint, int> getCards(Box box, int level, CardInventoryDataModel cardInventoryModel)
		{
			// creating the dictionary before to return since we need to add the cards 
			// but those card upgrades are stored into a dictionary
			var cardsFinal = new Dictionary<uint, int>();

			// Buy1, Buy2 and Buy3 boxes return true here, which makes getAllPossibleCards skip the
			// unlock-level filter for them.
			var levelMatters = ignoreLevel(box.BoxType);
			var allPossibleCards = getAllPossibleCards(CardRarity.Common, level, levelMatters); 
			// Picks the box's number of distinct common cards and splits the box's common total
			// among them; the rare and epic passes repeat this.
			var selectedCards = selectRandomCards(allPossibleCards, (int)box.NumberCommonType, cardInventoryModel);
			var amounts = getCardAmounts(selectedCards, (int)box.TotalCommon);
			// addCards uses Dictionary.Add, so the three rarity passes must not produce the same
			// card ID, or it throws.
			addCards(amounts, cardsFinal);

			allPossibleCards = getAllPossibleCards(CardRarity.Rare, level, levelMatters); 
			selectedCards = selectRandomCards(allPossibleCards, (int)box.NumberRareType, cardInventoryModel);
			amounts = getCardAmounts(selectedCards, (int)box.TotalRare);
			addCards(amounts, cardsFinal);

			allPossibleCards = getAllPossibleCards(CardRarity.Epic, level, levelMatters); 
			selectedCards = selectRandomCards(allPossibleCards, (int)box.NumberEpicType, cardInventoryModel);
			amounts = getCardAmounts(selectedCards, (int)box.TotalEpic);
			addCards(amounts, cardsFinal);
			return cardsFinal;
		}

		private static Dictionary<uint, CardType> getAllPossibleCards(CardRarity rarity, int level, bool ignoreLevel)
		{
			var allCards = MetaData.Instance.AllCards;
			var allRaritiesCards = allCards.FindAll(x => x.Rarity == rarity);
			// When level applies, only cards with UnlockLevel at or below the level remain.
			if(!ignoreLevel)
	            allRaritiesCards = allRaritiesCards.FindAll(x => x.UnlockLevel <= level);
			var cardIDsOfCorrectRarity = new Dictionary<uint, CardType>();
			foreach (var card in allRaritiesCards)
			{
				cardIDsOfCorrectRarity.Add(card.ID, card.Type);
			}
			return cardIDsOfCorrectRarity;
		}

		/// <summary>
		/// Draws numberOfCards distinct IDs by weighted choice. A card's weight is the
		/// CardProbability at the player's current level for that card, and cards whose level has
		/// no stats entry are skipped. Example: weights 10, 30 and 60 give a total of 100. A draw
		/// of 45 passes the running sums 10 and 40 and stops at 100, on the third card. The chosen
		/// card is removed from the caller's dictionary so it cannot be drawn twice.
		/// </summary>
		private static List<uint> selectRandomCards(Dictionary<uint, CardType> cards, int numberOfCards, CardInventoryDataModel cardInventoryModel)
		{
			var cardIDs = new List<uint>();
			for (var i = 0; i < numberOfCards; i++)
			{
				// This pass only sums the weights; the second pass skips the same cards in the
				// same order so that its running sums line up.
				uint runningTotal = 0;
				foreach (var card in cards)
				{
					var itemID = Card.CalculateItemIDFromCardID(card.Value, card.Key);
					var level = cardInventoryModel.GetCardLevel(card.Value, card.Key);
					if (card.Value == CardType.Bat)
					{
						var meta_id = MetaData.Instance.Bats[itemID].ID;
						var stats = MetaData.Instance.BatStats[meta_id];
						if (level >= stats.Entries.Count) continue;
						runningTotal += stats.Entries[level].CardProbability;
					}
					else
					{
						var meta_id = MetaData.Instance.Bowlers[itemID].ID;
						var stats = MetaData.Instance.BowlerStats[meta_id];
						if (level >= stats.Entries.Count) continue;
						runningTotal += stats.Entries[level].CardProbability;
					}
				}
				
				var randomNumber = Random.NextInt(0, (int)runningTotal);
				uint totalCheck = 0;
				foreach (var card in cards)
				{
					var itemID = Card.CalculateItemIDFromCardID(card.Value, card.Key);
					var level = cardInventoryModel.GetCardLevel(card.Value, card.Key);
					if (card.Value == CardType.Bat)
					{
						var meta_id = MetaData.Instance.Bats[itemID].ID;
						var stats = MetaData.Instance.BatStats[meta_id];
						if (level >= stats.Entries.Count) continue;
						totalCheck += stats.Entries[level].CardProbability;
					}
					else
					{
						var meta_id = MetaData.Instance.Bowlers[itemID].ID;
						var stats = MetaData.Instance.BowlerStats[meta_id];
						if (level >= stats.Entries.Count) continue;
						totalCheck += stats.Entries[level].CardProbability;
					}
					
					if (randomNumber < totalCheck)
					{
						cardIDs.Add(card.Key);
						cards.Remove(card.Key);
						// Breaking right after Remove stops enumerating the dictionary that was
						// just changed.
						break;
					}
				}
			}
			return cardIDs;
		}

		/// <summary>
		/// Gives each picked card 1 copy, then spreads the rest in random order. Every recipient
		/// but the last gets a random share of what remains, and the last gets the remainder.
		/// Example: 3 cards and a total of 10 leave 7; shares of 4 and 2 leave 1 for the last, so
		/// the amounts sum to 10. listOfRandomNumbers is a pool of indexes into cards, and each
		/// index is removed once used.
		/// </summary>
		private static Dictionary<uint, int> getCardAmounts(List<uint> cards, int totalAmount)
		{
			var cardAmounts = new Dictionary<uint, int>();
			var listOfRandomNumbers = new List<int>();
			for(var i = 0; i < cards.Count; i++)
			{
				listOfRandomNumbers.Add(i);
			}
			
			foreach (var card in cards)
			{
				cardAmounts.Add(card, 1);
				totalAmount--;
			}

			for (var i = 0; i < cardAmounts.Count; i++)
			{
				var randomCount = 0;
				if (i != cardAmounts.Count-1)
				{
					randomCount = Random.NextInt(0, totalAmount);
				}
				else
				{
					randomCount = totalAmount;
				}
				var randomNumber = Random.NextInt(0, listOfRandomNumbers.Count);
				cardAmounts[cards[listOfRandomNumbers[randomNumber]]] += randomCount;
				listOfRandomNumbers.RemoveAt(randomNumber);
				totalAmount -= randomCount;
			}
			return cardAmounts;
		}

		private static void addCards(Dictionary<uint, int> toAddCards, Dictionary<uint, int> cards)
		{
			foreach (var card in toAddCards)
			{
				cards.Add(card.Key, card.Value);
			}
		}

		private static bool ignoreLevel(BoxTypes types)
		{
			if (types == BoxTypes.Buy1 ||
			    types == BoxTypes.Buy2 ||
			    types == BoxTypes.Buy3)
				return true;
			return false;
		}

		/// <summary>
		/// Returns fixed card IDs and counts; only the currency is random.
		/// </summary>
		private static GachaRewards OpenOnBoardingGacha(Box box, int level, CardInventoryDataModel cardInventoryModel)
		{
			var rewards = new GachaRewards
			{
				SoftCurrencyAmount = Random.NextInt((int)box.MinSoftCurrency, (int)box.MaxSoftCurrency),
				HardCurrencyAmount = Random.NextInt((int)box.MinHardCurrency, (int)box.MaxHardCurrency),
				Cards = new Dictionary<uint, int>
				{
					{1 ,2},
					{2 ,2},
					{104 , 1}	
				}
			};

			return rewards;
		}

		/// <summary>
		/// Returns fixed rewards with no random part.
		/// </summary>
		public static GachaData GetGoodwillGacha()
		{
			var rewards = new GachaRewards
				{
					SoftCurrencyAmount = 10000,
					HardCurrencyAmount = 20,
					Cards = new Dictionary<uint, int>
					{
						{1, 65},
						{2, 37},
						{3, 48},
						{4, 12},
						{101, 45},
						{104, 5}
					}
				};
			
			var box = new Box(31);
			
			return new GachaData {BoxId = box.ID, Rewards = rewards};
		}
	}
}
