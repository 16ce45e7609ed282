/*
 * Boots the main scene from different saves and remote configs and checks where the game ends up.
 * A save without the finished tutorial reaches a game section and is written to disk. A finished
 * one reaches the main menu with the top bar and no forced-store pop-up, and the home button
 * appears once the level select opens. A build below the remote minimum shows that pop-up and no
 * screen.
 */
using System.IO;
using System.Linq;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Sections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>The start of the program: the main scene boots into the tutorial or the main menu.</summary>
    public class BootTests : IsolatedTest
    {
        private const string ForceStorePopUp = "StickCricketMain/ScreenCanvas/ForceStorePopUpScreen";

        [Fact]
        public void FreshSave_BootsIntoTheTutorialMatch()
        {
            Boot(onBoardingDone: false);
            // The forced-update test reads -1 when no screen is reached, so >= 0 waits until the
            // game section has shown one.
            RunUntil(() => Globals.SectionController.CurrentSection is GameSection && CurrentScreen >= 0);

            Assert.False(Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingGameTutorialComplete());
            Assert.True(File.Exists(LocalSavePlayerData.SaveFilePath));
        }

        [Fact]
        public void TutorialDone_BootsToTheMainMenu_WithTheTopAndBottomBars()
        {
            Boot();
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);

            Assert.IsType<FrontEndSection>(Globals.SectionController.CurrentSection);
            Shown<TopConsumablesScreenLayout>();
            Assert.Null(global::Player.Program.Find(ForceStorePopUp));
            Assert.Empty(Engine.Errors);

            // The main menu is home, so the bottom bar (home button) shows on the screens it leads to.
            Assert.DoesNotContain(Engine.LiveObjects.OfType<Button>(), b => b.name == "HomeButton" && b.gameObject.activeInHierarchy);
            Click(Shown<MainMenuScreenLayout>().PlayButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.LevelSelect);
            Shown<TopConsumablesScreenLayout>();
            ShownButton("HomeButton");
        }

        [Fact]
        public void BuildBelowTheMinimumSupported_ShowsTheForcedUpdateAndGoesNoFurther()
        {
            // The test relies on the running build being below 1.0.5.
            SetRemoteConfig("{\"minimum_supported_build\": \"1.0.5\"}");
            Assert.True(global::Player.Program.OpenScene(new[] { "StickCricket.View.Core.StickCricketMain" }));
            RunUntil(() => global::Player.Program.Find(ForceStorePopUp) != null, 3000);
            // A hundred more frames give the game time to move past the pop-up; CurrentScreen
            // still at -1 shows it did not.
            Frames(100);

            Assert.Equal(-1, CurrentScreen);
        }
    }
}
