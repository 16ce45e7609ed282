/*
 * Drives the front end through its buttons and the Escape key after booting to the main menu, and
 * checks which screen or pop-up the game lands on. One test opens settings from the top bar and
 * waits until an interstitial may be shown. It then taps home and expects an ad object, the
 * interstitial no longer available, and a return to the main menu. The other test shows Escape
 * stepping back one screen, opening a yes/no pop-up at the main menu, closing it on a second
 * press, and requesting quit only when Yes is tapped.
 */
using System.Linq;
using StickCricket.Logic.Ads;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.View.Ads;
using UnityEngine;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>The shared front-end bars and the Android back key, driven as a player would.</summary>
    public class ScreensLogicTests : IsolatedTest
    {
        [Fact]
        public void TopBar_OpensSettings_AndBottomBarHome_ShowsTheInterstitialOnceItsTimerHasRun_AndReturnsToMainMenu()
        {
            StartAtMainMenu();
            // Trophies are set to exactly the unlock value of stadium 1.
            SetAmount(ConsumableType.Trophies, (int)MetaData.Instance.StadiumData[1].TrophyUnlock);
            Click(Shown<TopConsumablesScreenLayout>().SettingsBUtton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.Settings);
            string placement = AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising);
            // The interstitial gets up to 3000 frames to become available before home is tapped.
            RunUntil(() => Globals.AdsManager.CanShowInterstitial(placement, DisplayAdTypes.FromMenuChange), 3000);

            // Calls Engine.Click directly instead of Click, so the ad checks below run before any
            // extra frames pass.
            Assert.True(Engine.Click(ShownButton("HomeButton")));

            Assert.Contains(Engine.LiveObjects.OfType<GameObject>(), g => g.name == "UnityAdsPlayer");
            Assert.False(Globals.AdsManager.CanShowInterstitial(placement, DisplayAdTypes.FromMenuChange));
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
        }

        [Fact]
        public void BackKey_ReturnsAScreen_ClosesAPopUp_AndQuitsFromTheMainMenuWhenTheAnswerIsYes()
        {
            StartAtMainMenu();
            Click(Shown<TopConsumablesScreenLayout>().MainPlayerProfileButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.PlayerProfileDisplay);

            Engine.PressKey(KeyCode.Escape);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
            Assert.False(Globals.PopUps.IsShowingPopUp);

            Engine.PressKey(KeyCode.Escape);
            RunUntil(() => Globals.PopUps.IsShowingPopUp);
            Assert.Equal(PopUpScreenType.YesNo, Globals.PopUps.CurrentPopUp.Type);
            Engine.PressKey(KeyCode.Escape);
            RunUntil(() => !Globals.PopUps.IsShowingPopUp);
            // Closing the pop-up with Escape must not request quit.
            Assert.False(Engine.QuitRequested);

            Engine.PressKey(KeyCode.Escape);
            RunUntil(() => Globals.PopUps.IsShowingPopUp);
            Click(ShownButton("YesButton"));
            Assert.True(Engine.QuitRequested);
        }
    }
}
