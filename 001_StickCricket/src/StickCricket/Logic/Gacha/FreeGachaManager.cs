/*
 * Tracks when the free box can next be opened and opens it. The unlock time comes from
 * GachaDataModel at construction and the refresh interval from the remote config Gacha JSON. Open
 * rolls a Free box through GachaFactory, grants it, pushes the next time forward and moves to the
 * reward screen. Update and the app-resume handler both raise NextFreeGachaReady once the time has
 * passed. _readiedUp keeps Update from raising it again on every call.
 */
using System;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Core;
using StickCricket.Logic.RemoteConfig;
using StickCricket.Logic.Utility.Analytics;
using UnityEngine;


namespace StickCricket.Logic.Gacha
{
	public class FreeGachaManager
	{
		public event Action GachaOpened;
		public event Action NextFreeGachaReady;

		public DateTime NextGachaTime;
		public bool CanCollect
		{
			get { return NextGachaTime < DateTime.UtcNow; }
		}

		private readonly int RefreshTimeInMinutes;
		/// <summary>
		/// Set once NextFreeGachaReady has been raised for the current NextGachaTime; Open clears
		/// it so the next expiry is announced too.
		/// </summary>
		private bool _readiedUp = false;

		public FreeGachaManager()
		{
			NextGachaTime = Globals.PlayerData.GetDataModel<GachaDataModel>().FreeGachaUnlockTime;
			_readiedUp = NextGachaTime < DateTime.UtcNow;
			var data = JsonUtility.FromJson<GachaConfigData>(Globals.RemoteConfigManager.ConstantsData.Gacha);
			RefreshTimeInMinutes = data.FreeRefreshTimeInMinutes;
			Globals.OnAppPausedUtility.OnAppPaused += onAppPaused;
		}

		private void onAppPaused(bool paused)
		{
			// On resume this fires whenever the time has passed, without checking _readiedUp.
			if (!paused && NextGachaTime < DateTime.UtcNow)
			{
				isReady();
			}
		}

		public void Update()
		{
			// Force a check just in case pausing didn't work
			if (NextGachaTime < DateTime.UtcNow && !_readiedUp)
			{
				isReady();
			}
		}

		public string GetTimeLeftString()
		{
			var timeLeft = NextGachaTime - DateTime.UtcNow;
			var withoutMillisecs = timeLeft.ToString();
			// TimeSpan text such as "01:02:03.4500000" splits to "01:02:03", dropping the
			// fractional seconds.
			var components = withoutMillisecs.Split('.');
			return components[0];
		}

		public void Open()
		{
			if (NextGachaTime > DateTime.UtcNow) throw new InvalidOperationException("Gacha not ready to open until : " + NextGachaTime);

			var stadiumLevel = Globals.PlayerData.GetDataModel<Data.MetaDataModel>().StadiumsUnlocked.Count;
			var cardInventoryModel = Globals.PlayerData.GetDataModel<Data.CardInventoryDataModel>();
			var gacha = GachaFactory.CreateGacha(BoxTypes.Free, stadiumLevel, cardInventoryModel);
			NextGachaTime = DateTime.UtcNow.AddMinutes(RefreshTimeInMinutes);
			_readiedUp = false;
			
			GachaRewards.GiveRewards(gacha.Rewards, BoxTypes.Free);
			var rewardsModel = Globals.PlayerData.GetDataModel<GachaRewardsScreenModel>();
			rewardsModel.GachaOpening = gacha;
			AnalyticsUtility.LogFreeBoxClaimed();
			rewardsModel.FromScreen = FrontEndScreenType.MainMenu;
			Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.GachaReward, false);
			if (GachaOpened != null) GachaOpened();
		}

		private void isReady()
		{
			_readiedUp = true;
			if (NextFreeGachaReady != null) NextFreeGachaReady();
		}
	}
}
