/*
 * Exercises the game's outside services from the booted front end: shop purchases, the daily
 * reward ad, social sign-in, and local notifications around pausing. Each test reaches its screen
 * as a player would, through openFromMainMenu or StartAtMainMenu. It then taps buttons and
 * compares consumable amounts, data models or scheduled notifications before and after.
 */
using Assets.SimpleAndroidNotifications;
using Firebase.Auth;
using Newtonsoft.Json.Linq;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Screens.FrontEnd;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The outside services (IAP, ads, sign-in, remote config, notifications) as the booted game
    /// reaches them, on their stand-ins.
    /// </summary>
    public class ServicesTests : IsolatedTest
    {
        /// <summary>
        /// Boots to the main menu and taps the button the selector picks from that layout. It then
        /// waits for the given screen and runs five more frames to let it settle.
        /// </summary>
        private static void openFromMainMenu(System.Func<MainMenuScreenLayout, UnityEngine.UI.Button> button, FrontEndScreenType screen)
        {
            TestBoot.StartAtMainMenu();
            TestBoot.Click(button(TestBoot.Shown<MainMenuScreenLayout>()));
            TestBoot.RunUntil(() => TestBoot.CurrentScreen == (int)screen);
            TestBoot.Frames(5);
        }

        [Fact]
        public void ShopHardCurrencyIsAddedOnlyWhenThePurchaseIsPaid()
        {
            openFromMainMenu(l => l.StoreButton, FrontEndScreenType.Shop);
            HardCurrencyShopItemLayout item = TestBoot.Shown<HardCurrencyShopItemLayout>();
            // The amount shown on the item is what a paid purchase must add.
            int quantity = int.Parse(item.AmountText.text);
            int before = TestBoot.Amount(ConsumableType.HardCurrency);

            // This first tap happens before purchases count as paid, so the balance must stay the
            // same.
            TestBoot.Click(item.PurchaseButton);
            Assert.Equal(before, TestBoot.Amount(ConsumableType.HardCurrency));

            // From here purchases complete as paid, and a second tap on the same item must add
            // exactly its shown quantity.
            UnityPurchasing.PurchasesArePaid = true;
            TestBoot.Click(item.PurchaseButton);
            Assert.Equal(before + quantity, TestBoot.Amount(ConsumableType.HardCurrency));
        }

        [Fact]
        public void DailyRewardAdGrantsItsAmountAndCountsTheWatch()
        {
            TestBoot.StartAtMainMenu();
            MainMenuScreenLayout menu = TestBoot.Shown<MainMenuScreenLayout>();
            // The daily reward must be on offer at boot, and its shown amount is the expected
            // gain.
            Assert.True(menu.FreeSoftAvailableButton.gameObject.activeInHierarchy, "daily reward not available");
            int reward = int.Parse(menu.FreeSoftAmountText.text);
            int before = TestBoot.Amount(ConsumableType.SoftCurrency);
            DailyRewardData daily = Globals.PlayerData.GetDataModel<MetaDataModel>().DailyRewardsData;
            int watches = daily.CurrentWatches;

            TestBoot.Click(menu.FreeSoftAvailableButton);
            // Waits until the balance changes and then runs 30 more frames, so a second grant
            // would break the equality below.
            TestBoot.RunUntil(() => TestBoot.Amount(ConsumableType.SoftCurrency) != before, 100);
            TestBoot.Frames(30);

            Assert.Equal(before + reward, TestBoot.Amount(ConsumableType.SoftCurrency));
            // The watch counter on the same DailyRewardData object must have gone up by exactly
            // one.
            Assert.Equal(watches + 1, daily.CurrentWatches);
        }

        [Fact]
        public void FacebookLoginSetsTheSocialProfileAndLogoutEndsIt()
        {
            openFromMainMenu(l => l.SettingsButton, FrontEndScreenType.Settings);
            PlayerDataModel player = Globals.PlayerData.GetDataModel<PlayerDataModel>();

            TestBoot.Click(TestBoot.ShownButton("SocialLoginButton"));
            TestBoot.RunUntil(() => player.HasSocialLoggedIn && Globals.UserLoginManager.IsLoggedIn, 200);
            // After sign-in the player name must equal the signed-in user's display name.
            Assert.Equal(FirebaseAuth.DefaultInstance.CurrentUser.DisplayName, player.PlayerName);

            TestBoot.Click(TestBoot.ShownButton("SocialLogOutButton"));
            // Logout is checked right after the tap's frames, with no wait.
            Assert.False(Globals.UserLoginManager.IsLoggedIn);
            Assert.False(player.HasSocialLoggedIn);
            Assert.True(TestBoot.ShownButton("SocialLoginButton").gameObject.activeInHierarchy);
        }

        [Fact]
        public void BackgroundSchedulesTheBoxReadyNotificationAndResumeCancelsIt()
        {
            TestBoot.StartAtMainMenu();
            GachaSlotManager slots = Globals.GachasManager.GachaSlotManager;
            // Adds a box at index 0 and starts unlocking it, so there is a pending box for the
            // notification.
            slots.AddGacha(0);
            slots.StartUnlockingGacha(0);
            // The expected title is read from the remote config's local notification JSON under
            // the key BoxSlotReadyTitle.
            string title = (string)JObject.Parse(Globals.RemoteConfigManager.ConstantsData.LocalNotification)["BoxSlotReadyTitle"];

            Engine.SetPaused(true);
            Assert.Contains(NotificationManager.Scheduled, n => n.Title == title);

            // Resuming must leave no notification scheduled at all, not just remove this one.
            Engine.SetPaused(false);
            Assert.Empty(NotificationManager.Scheduled);
        }
    }
}
