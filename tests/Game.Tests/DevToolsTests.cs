/*
 * Drives the developer menu, drawn as IMGUI buttons, through Engine.ClickGui. The first test
 * checks that its Add Soft button credits coins. The second sets the editor flag and a saved debug
 * mode so the level select starts a six-player battle royale. It plays that match with auto-hit
 * sixes switched on from the in-match dev menu, then reads the standings and the reward table to
 * compute the expected coin and trophy totals.
 */
using System;
using System.Linq;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Sections;
using StickCricket.View.Debug;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// The developer tools: the IMGUI dev menu the main scene holds, and the editor's debug
    /// preferences choosing the mode the level select opens.
    /// </summary>
    public class DevToolsTests : IsolatedTest
    {
        private static GameScreenModel GameModel => Globals.PlayerData.GetDataModel<GameScreenModel>();

        [Fact]
        public void DevMenu_AddSoftButton_AddsCoins()
        {
            Assert.True(global::Player.Program.OpenScene(new[] { "DevMenuManager" }));
            StartAtMainMenu();
            int before = Amount(ConsumableType.SoftCurrency);

            // One frame follows each click so the menu is drawn again before the next click or
            // check; the final Dev Menu click closes it, so Add Soft must no longer be listed.
            Engine.ClickGui("Dev Menu");
            Frames(1);
            Assert.Contains("Add Soft", Engine.GuiButtonsLastFrame);
            Engine.ClickGui("Add Soft");
            Frames(1);
            Engine.ClickGui("Dev Menu");
            Frames(1);

            Assert.Equal(before + 10_000, Amount(ConsumableType.SoftCurrency));
            Assert.DoesNotContain("Add Soft", Engine.GuiButtonsLastFrame);
        }

        [Fact]
        public void EditorDebugMode_BattleRoyale_LevelSelectOpensASixPlayerMatch_RewardedByPlace()
        {
            // Both the editor flag and the debug mode pref are set before the scene opens.
            Engine.SetPlayerSetting("isEditor", true);
            PlayerPrefs.SetInt(BattingRoyaleDebug.DefaultGameModeKey, (int)ModeType.BattleRoyale);
            Assert.True(global::Player.Program.OpenScene(new[] { "DevMenuManager" }));
            StartAtMainMenu();
            Stadium stadium = MetaData.Instance.AllStadiums[0];
            // Gives enough coins for the first stadium's entry fee, with 100 over, and starts
            // trophies at 0.
            SetAmount(ConsumableType.SoftCurrency, (int)stadium.EntryFee + 100);
            SetAmount(ConsumableType.Trophies, 0);

            OpenLevelSelect();
            TapStadium(0);
            RunUntil(() => Globals.SectionController.CurrentSection is GameSection, 3000, 5);
            Assert.Equal(ModeType.BattleRoyale, GameModel.GameRunner.GameModel.Settings.Mode.Type);
            Assert.Equal(6, GameModel.NumberOfPlayers);
            // Captured once the match has begun, so the final checks count only what the match
            // pays.
            int coins = Amount(ConsumableType.SoftCurrency), trophies = Amount(ConsumableType.Trophies);
            // The in-game dev menu makes every ball go for six.
            foreach (string button in new[] { "Dev Menu", "Auto Hit Enabled : False", "Auto-Hit 6", "Dev Menu" })
            {
                Engine.ClickGui(button);
                Frames(1);
            }

            RunUntil(() => CurrentScreen == (int)GameScreenType.ResultScreen, 20000, 1);
            Frames(10);
            // Clicks the last active ContinueButton found, since more than one may be live.
            Click(Engine.LiveObjects.OfType<Button>().Last(b => b.name == "ContinueButton" && b.isActiveAndEnabled));
            RunUntil(() => CurrentScreen == (int)GameScreenType.GameRewards);
            Frames(10);

            PlayerStandingsData[] standings = GameModel.GameRunner.GameModel.ScoreModel.GameStandings.GameStandings;
            Assert.Equal(6, standings.Length);
            int place = standings.GetPositionForPlayer(Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData());
            // Places are 1-based and the reward list is 0-based: finishing second reads entry 1.
            BattleRoyalRewardData reward = SpreadSheetDataHelper.GetRewardsData(stadium.ID)[place - 1];
            // Expected coins add the place reward and the highest match score, e.g. a reward of 50
            // and a score of 36 on 1000 coins give 1086.
            Assert.Equal(coins + int.Parse(reward.CoinWinPerPlace) + GameModel.StatsTrackingData.HighestMatchScore, Amount(ConsumableType.SoftCurrency));
            Assert.Equal(trophies + int.Parse(reward.TrophyWinPerPlace), Amount(ConsumableType.Trophies));
        }
    }
}
