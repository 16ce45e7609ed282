using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.PopUps;
using UnityEngine;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>The shared front-end bars and the Android back key, driven as a player would.</summary>
    public class ScreensLogicTests : IsolatedTest
    {
        [Fact]
        public void TopBar_OpensSettings_AndBottomBarHomeReturnsToMainMenu()
        {
            StartAtMainMenu();
            Click(Shown<TopConsumablesScreenLayout>().SettingsBUtton);
            RunUntil(() => CurrentScreen == (int)StickCricket.Logic.Screens.FrontEnd.FrontEndScreenType.Settings);

            Click(ShownButton("HomeButton"));
            RunUntil(() => CurrentScreen == (int)StickCricket.Logic.Screens.FrontEnd.FrontEndScreenType.MainMenu);
        }

        [Fact]
        public void BackKey_ReturnsAScreen_AndAsksBeforeQuittingFromTheMainMenu()
        {
            StartAtMainMenu();
            Click(Shown<TopConsumablesScreenLayout>().MainPlayerProfileButton);
            RunUntil(() => CurrentScreen == (int)StickCricket.Logic.Screens.FrontEnd.FrontEndScreenType.PlayerProfileDisplay);

            Engine.PressKey(KeyCode.Escape);
            RunUntil(() => CurrentScreen == (int)StickCricket.Logic.Screens.FrontEnd.FrontEndScreenType.MainMenu);
            Assert.False(Globals.PopUps.IsShowingPopUp);

            Engine.PressKey(KeyCode.Escape);
            RunUntil(() => Globals.PopUps.IsShowingPopUp);
            Assert.Equal(PopUpScreenType.YesNo, Globals.PopUps.CurrentPopUp.Type);
            Assert.False(Engine.QuitRequested);
            Globals.PopUps.CurrentPopUp.DismissPopUp();
        }
    }
}
