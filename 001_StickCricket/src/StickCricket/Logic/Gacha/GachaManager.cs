/*
 * A service that owns the slot, free and runs box managers and relays their change events through
 * the static GachaChanged. The slot manager is built from the saved GachaDataModel, and the runs
 * manager from the remote config and the saved runs tally. The free manager reads its own saved
 * state. Each Update is forwarded to the slot and free managers, and on app pause local
 * notifications are scheduled for boxes still waiting.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.RemoteConfig;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Data;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.Logic.Gacha
{
	public class GachaManager : Service
	{
		public static event Action GachaChanged;

		public GachaSlotManager GachaSlotManager { get; private set; }
		public FreeGachaManager FreeGachaManager { get; private set; }
		public RunsGachaManager RunsGachaManager { get; private set; }

		public GachaManager() : base("Service")
		{
			GachaSlotManager = new GachaSlotManager(Globals.PlayerData.GetDataModel<GachaDataModel>());
			FreeGachaManager = new FreeGachaManager();
			RunsGachaManager = new RunsGachaManager(JsonUtility.FromJson<GachaConfigData>(Globals.RemoteConfigManager.ConstantsData.Gacha),
				Globals.PlayerData.GetDataModel<GachaDataModel>().CurrentRuns);

			// Only the pause side of this callback schedules notifications; resume does nothing
			// here.
			Globals.OnAppPausedUtility.OnAppPaused += setGachaNotifications;
			GachaSlotManager.GachaNeedsSaving += onGachaChanged;
			GachaSlotManager.SlotsFull += onSlotsFull;
			RunsGachaManager.GachaOpened += onGachaChanged;
			RunsGachaManager.RunsChanged += onGachaChanged;
			FreeGachaManager.GachaOpened += onGachaChanged;
		}

		public override void Update() 
		{
			GachaSlotManager.Update(); 
			FreeGachaManager.Update();
		}

		private void setGachaNotifications(bool paused)
		{
			if (paused)
			{
				var notificationConfigData = Newtonsoft.Json.JsonConvert.DeserializeObject<NotificationConfigData>(Globals.RemoteConfigManager.ConstantsData.LocalNotification);

				// A waiting box with nothing unlocking gets a reminder after the configured delay.
				// An unlocking slot instead gets one at its open time, so at most one of these two
				// is set.
				if (!GachaSlotManager.IsUnlocking && GachaSlotManager.HasGachaWaiting())
				{
					Globals.LocalNotificationHandler.SetNotification(new TimeSpan(0, notificationConfigData.BoxNotUnlockingDelayInMinutes, 0), 
						notificationConfigData.BoxNotUnlockingTitle, 
						notificationConfigData.BoxNotUnlockingDescription, 
						Color.white);
				}
				else if (GachaSlotManager.IsUnlocking)
				{
					var timeToUnlock = GachaSlotManager.GetSlotUnlocking().SlotData.OpenTime - DateTime.UtcNow;
					Globals.LocalNotificationHandler.SetNotification(timeToUnlock, notificationConfigData.BoxSlotReadyTitle, 
						notificationConfigData.BoxSlotReadyDescription, 
						Color.white);
				}

				// Scheduled for the remaining time until the next free box, while it cannot be
				// collected yet.
				if (!FreeGachaManager.CanCollect)
				{
					var timeLeft = FreeGachaManager.NextGachaTime - DateTime.UtcNow;
					Globals.LocalNotificationHandler.SetNotification(timeLeft, notificationConfigData.FreeBoxTitle, 
						notificationConfigData.FreeBoxDescription, 
						Color.white);
				}
				
			}
		}

		private void onGachaChanged()
		{
			if (GachaChanged != null) GachaChanged();
		}
		
		private void onSlotsFull()
		{
			AnalyticsUtility.LogBoxSlotsFull();
		}
	}
}
