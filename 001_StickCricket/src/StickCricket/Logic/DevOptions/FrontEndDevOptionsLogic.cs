/*
 * Static helpers for developer options in the front end. Each one calls straight into a global
 * manager to change currencies, cards, trophies, login state, ads, purchases, notifications or
 * gacha timing, or to change screen. TrophiesString holds the text that AdjustTrophies parses.
 */
using PriveZa.UserLogin;
using StickCricket.View.Ads;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Ads;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using Tech.General;
using System.Collections.Generic;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.FrontEnd;
using UnityEngine;

namespace StickCricket.Logic.DevOptions
{
	public class FrontEndDevOptionsLogic
	{
		/// <summary>
		/// AdjustTrophies parses this text, so it must hold a whole number when that method runs.
		/// </summary>
		public static string TrophiesString = "Trophies";
		public static ServerType ServerType;

		public static void AddConsumable(ConsumableType type, int amount)
		{
			Globals.ConsumablesManager.AddConsumable(type, amount);
		}

		public static void GotoPlayerProfile()
		{
			Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.PlayerProfileDisplay);
		}

		public static void SpendAllSoft()
		{
			// Subtracting the current amount brings soft currency to zero; the hard-currency
			// helper below does the same.
			Globals.ConsumablesManager.SubtractConsumable(ConsumableType.SoftCurrency, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency));
		}

		public static void SpendAllHard()
		{
			Globals.ConsumablesManager.SubtractConsumable(ConsumableType.HardCurrency, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency));
		}

		public static void FacebookLogin()
		{
			Globals.UserLoginManager.Login(UserLoginTypes.Facebook);
		}

		public static void LogOut()
		{
			Globals.UserLoginManager.LogOut ();
		}

		public static void TestPurchase()
		{
			Globals.PurchaseManager.AttemptPurchase("com.garteno.stickcricket3.test", ()=>{
				// The 100 soft currency is added only inside the purchase callback.
				AddConsumable(ConsumableType.SoftCurrency, 100);
			});
		}

		public static void ShowInterstitial()
		{
			Globals.AdsManager.ShowInterstital(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.TestInterstitial), false, DisplayAdTypes.FromGame);
		}

		public static void ShowRewarded()
		{
			Globals.AdsManager.ShowRewardedAd(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.TestRewarded), ()=> {
				Log.Info("Ad Successful");
			});
		}

		public static void AddCardsToAll()
		{
			var invenotry = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
			foreach(KeyValuePair<uint, Card> keyValuePair in MetaData.Instance.CardsData)
			{
				// Every card in the metadata gets one more copy.
				invenotry.AddCards(keyValuePair.Value.Type, keyValuePair.Key, 1);
			}
		}

		public static void AddToRandomCard()
		{
			var invenotry = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
			var random = Tech.General.Random.RandomItem(MetaData.Instance.CardsData, null);
			// One card, chosen at random from the metadata, gets 10 copies.
			invenotry.AddCards(random.Value.Type, random.Key, 10);
		}

		public static void MaxAllCards()
		{
			var invenotry = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
			foreach(KeyValuePair<uint, Card> keyValuePair in MetaData.Instance.CardsData)
			{
				// Adds the same fixed count to every card in the metadata.
				invenotry.AddCards(keyValuePair.Value.Type, keyValuePair.Key, 15861);
			}
		}

		public static void SetNotification()
		{
			// Schedules a test notification 10 seconds from now.
			Globals.LocalNotificationHandler.SetNotification(new System.TimeSpan(0,0,10), "Test", "This is a test", Color.white);
		}

		public static void CanncelAllNotification()
		{
			Globals.LocalNotificationHandler.CancelAll();
		}

		public static void ClearAllNotifications()
		{
			Globals.LocalNotificationHandler.ClearAll();
		}

		public static void AddStadiumTrophies()
		{
			// Uses the first stadium in the list, with 0 as the second argument.
			Globals.PlayerData.GetDataModel<MetaDataModel>().AddVictoryTrophiesForStadium(MetaData.Instance.AllStadiums[0], 0);
		}

		public static void SpeedUpFreeGacha()
		{
			// The next free gacha becomes due 10 seconds from now, in UTC.
			Globals.GachasManager.FreeGachaManager.NextGachaTime = System.DateTime.UtcNow.AddSeconds(10);
		}

		public static void AdjustTrophies()
		{
			try
			{
				// Parsing comes first, so bad text throws before any trophies change and the count
				// stays as it was.
				var amount = int.Parse(TrophiesString);
				// Removing the whole current amount and then adding the parsed one sets trophies
				// to exactly that value, e.g. "250" gives 250.
				Globals.ConsumablesManager.SubtractConsumable(ConsumableType.Trophies, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies));
				Globals.ConsumablesManager.AddConsumable(ConsumableType.Trophies, amount);
			}
			catch
			{
				Log.Error("Invalid Trophies String");
			}
		}
	}
}
