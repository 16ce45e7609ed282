/*
 * Holds the currency and card counts of one box, saves and loads them, and grants them to the
 * player. GiveRewards adds both currencies through ConsumablesManager, adds each card to the card
 * inventory, and then logs analytics. Cards maps a card ID to its number of copies.
 */
using System;
using System.Collections.Generic;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Data;
using Tech.General;

namespace StickCricket.Logic.Gacha
{
	public class GachaRewards : BaseDataModel
	{
		public override int Version { get { return 1; } }
		public int SoftCurrencyAmount;
		public int HardCurrencyAmount;
		public Dictionary<uint, int> Cards = new Dictionary<uint, int>();
		
		public override void Serialise(ISerialiser serialiser)
		{
			base.Serialise(serialiser);
			serialiser.WriteInt(SoftCurrencyAmount);
			serialiser.WriteInt(HardCurrencyAmount);
			// Layout: soft, hard, pair count, then one ID and amount per card; Deserialise reads
			// them in the same order.
			serialiser.WriteInt(Cards.Count);
			foreach (var card in Cards)
			{
				serialiser.WriteUInt(card.Key);
				serialiser.WriteInt(card.Value);
			}
		}

		public override void Deserialise(IDeserialiser deserialiser)
		{
			base.Deserialise(deserialiser);
			SoftCurrencyAmount = deserialiser.ReadInt();
			HardCurrencyAmount = deserialiser.ReadInt();
			var count = deserialiser.ReadInt();
			for(var i = 0; i < count; i++)
			{
				var key = (uint)deserialiser.ReadInt();
				var value = deserialiser.ReadInt();
				// Adds to the existing Cards dictionary; a repeated ID in the data makes Add
				// throw.
				Cards.Add(key, value);
			}
		}

		public static void GiveRewards(GachaRewards rewards, BoxTypes type, bool isTutorialBox = false)
		{
			Log.Info("Gacha Collected");
			Log.Info("Gacha Rewards : Soft : " + rewards.SoftCurrencyAmount + " Hard : " + rewards.HardCurrencyAmount);
			Globals.ConsumablesManager.AddConsumable(ConsumableType.SoftCurrency, rewards.SoftCurrencyAmount);
			Globals.ConsumablesManager.AddConsumable(ConsumableType.HardCurrency, rewards.HardCurrencyAmount);
			foreach (var cardReward in rewards.Cards)
			{
				// CardsData supplies the card's type and ID for the inventory call.
				var card = MetaData.Instance.CardsData[cardReward.Key];
				Log.Info("Card : " + card.Name + " Amount : " + cardReward.Value);
				Globals.PlayerData.GetDataModel<Data.CardInventoryDataModel>()
					.AddCards(card.Type, card.ID, cardReward.Value);
			}
			// Analytics runs after the cards are added, so the owned total it logs includes this
			// box.
			doAnalytics(rewards, type, isTutorialBox);
		}

		private static void doAnalytics(GachaRewards rewards, StickCricket.Logic.Meta.Data.Boxes.BoxTypes type, bool isTutorialBox)
		{
			var boxType = type.ToString();
			// The tutorial label replaces the box type only for currency events; card events still
			// use type.
			if (isTutorialBox)
				boxType = "Tutorial";
			
			// Zero amounts are not logged.
			if (rewards.SoftCurrencyAmount > 0)
			{
				AnalyticsUtility.LogCurrencyEarned(ConsumableType.SoftCurrency, boxType, 
					rewards.SoftCurrencyAmount);
			}
			
			if (rewards.HardCurrencyAmount > 0)
			{
				AnalyticsUtility.LogCurrencyEarned(ConsumableType.HardCurrency, boxType, 
					rewards.HardCurrencyAmount);
			}
			
			foreach (var cardReward in rewards.Cards)
			{
				var card = MetaData.Instance.CardsData[cardReward.Key];
				var totalOwned = Globals.PlayerData.GetDataModel<Data.CardInventoryDataModel>().OwnedCards[cardReward.Key].CardsCollected;
				AnalyticsUtility.LogCardsEarned(card.Name, cardReward.Value, totalOwned, card.Type.ToString(), type.ToString());
			}
		}
	}
}
