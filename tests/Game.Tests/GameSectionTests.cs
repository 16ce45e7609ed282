/*
 * Plays matches in the game section by stepping frames. enterMatch sets up a head-to-head game
 * against the local server as the lobby would and switches sections. play then steps frames of
 * Step seconds, tapping the hittable screen half on each delivery at its perfect time, until a
 * condition holds. The tests check a finished match's payout, that a bowler picked between overs
 * reaches the server's AI view, the order of the tutorial's on-boarding states, and the refunds
 * and ad state after a lost connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StickCricket.Logic.Ads;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Gacha;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Sections;
using StickCricket.View.Ads;
using StickCricket.View.Networking;
using StickCricket.View.Game.PlayerView;
using StickCricket.View.OnBoarding;
using Tech.Flow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestBoot;

namespace Game.Tests
{
    /// <summary>
    /// The game section's jobs, from the section's start (as the lobby or the first-launch tutorial
    /// leaves it), batted with taps on the screen half the delivery can be hit on, at its perfect time.
    /// </summary>
    public class GameSectionTests : IsolatedTest
    {
        /// <summary>
        /// Engine time per frame, giving 20 frames per second, so MatchFrames allows 600 seconds of
        /// game time.
        /// </summary>
        private const float Step = 0.05f;
        private const int MatchFrames = 12000;
        /// <summary>
        /// Trophy balance set before each match; payouts and refunds are measured against it.
        /// </summary>
        private const int TrophiesBefore = 30;

        private static GameScreenModel GameModel => Globals.PlayerData.GetDataModel<GameScreenModel>();
        /// <summary>
        /// Null before a game runner exists, or when the runner's view is not a HumanPlayerView.
        /// </summary>
        private static HumanPlayerView Human => GameModel.GameRunner?.HumanPlayerView as HumanPlayerView;
        /// <summary>
        /// Counts the slots holding a box in any state, to show whether a win added one.
        /// </summary>
        private static int Boxes => Globals.GachasManager.GachaSlotManager.Slots.Count(s => s.SlotData.SlotState != GachaSlotState.Empty);

        [Fact]
        public void HeadToHeadMatch_PlayedWithTaps_EndsOnTheRewardsScreen_AndAWinPaysOut()
        {
            Stadium stadium = enterMatch();
            // Read after enterMatch, which stores the trophies removed for the stadium.
            int staked = Globals.PlayerData.GetDataModel<LobbyScreenModel>().TrophiesSpentOnStadium;
            int boxesBefore = Boxes;
            bool? won = null;
            // won stays null until the runner reports the end, so play runs until the result is
            // known as well as until the rewards screen shows.
            GameModel.GameRunner.GameFinished += end => won = end.Winner == GameModel.Player;
            play(() => CurrentScreen == (int)GameScreenType.GameRewards && won != null);
            Frames(20);

            // enterMatch leaves 100 coins after the fee. A win adds the stadium prize to those
            // 100, lifts trophies above 30 and adds one box. A loss leaves 100 coins, keeps the
            // staked trophies off and adds no box.
            if (won.Value)
            {
                Assert.Equal(100 + (int)stadium.Prize, Amount(ConsumableType.SoftCurrency));
                Assert.True(Amount(ConsumableType.Trophies) > TrophiesBefore);
                Assert.Equal(boxesBefore + 1, Boxes);
            }
            else
            {
                Assert.Equal(100, Amount(ConsumableType.SoftCurrency));
                Assert.Equal(TrophiesBefore - staked, Amount(ConsumableType.Trophies));
                Assert.Equal(boxesBefore, Boxes);
            }
        }

        [Fact]
        public void BowlerChosenBetweenOvers_IsTheOneTheServerBowlsNextOver()
        {
            enterMatch();
            // Allows up to a third of MatchFrames (4000 frames, 200 s) to reach the interstitial
            // before over 2.
            play(() => CurrentScreen == (int)GameScreenType.OverInterstitial && GameModel.GameRunner.GameModel.CurrentOver == 2, MatchFrames / 3);
            Frames(5);

            // Picks an active, selectable card that is not the current selection and has a name,
            // so the click is a real change.
            BowlerSelectCardPanelLayout card = Engine.LiveObjects.OfType<BowlerSelectCardPanelLayout>()
                .First(c => c.gameObject.activeInHierarchy && c._BowlerSelectButton.interactable && !c._SelectedStateObj.activeSelf && c._BowlerNameText.text != "");
            string chosen = card._BowlerNameText.text;
            Click(card._BowlerSelectButton);
            // Allows up to 600 frames (30 s) for play to resume in over 2 with a bowler set.
            play(() => GameModel.GameRunner.GameModel.CurrentOver == 2 && CurrentScreen == (int)GameScreenType.Game && Human.Bowler != null, 600);

            Assert.Equal(chosen, MetaData.Instance.Bowlers[Human.SelectedBowlerID].Name);
            // The server side's AI view is found by type name, and Single needs exactly one. Its
            // CurrentOpponentBowler must carry the chosen name too, which shows the pick reached
            // the server.
            IPlayerView serverBot = LiveTransients().OfType<IPlayerView>().Single(v => v.GetType().Name == "AIPlayerView");
            Assert.Equal(chosen, serverBot.CurrentOpponentBowler.Name);
        }

        [Fact]
        public void TutorialMatch_RunsThroughItsOnBoardingStates_ToTheRewards()
        {
            // Maps each state to the overlay button to tap, named as parent object/button.
            // Victory_UI has no entry, so play just runs through it.
            var buttons = new Dictionary<OnBoardingStates, string>
            {
                { OnBoardingStates.GameIntro, "OBState_01_GameIntro/ContinueButton" },
                { OnBoardingStates.First_Ball_Pause, "OBState_02_PausedFour/LeftHitButton" },
                { OnBoardingStates.Second_Ball_Pause, "OBState_03_PausedSix/RightHitButton" },
                { OnBoardingStates.Player_In_Control_Pause, "OBState_03b_YouAreInControlNow/ContinueButton" },
                { OnBoardingStates.End_Of_Over_1_Results, "OBState_04_EndOfOver1Explanation/ContinueButton" },
                { OnBoardingStates.Wicket_Ball_Pause, "OBState_05_PausedWicket/LeftHitButton" },
                { OnBoardingStates.End_Of_Over_2_Results, "OBState_07_EndOfOver2Explanation/ContinueButton" },
                { OnBoardingStates.Game_Rewards_UI, "OBState_09_GameWonRewards/ContinueButton" },
            };
            // Boots with on-boarding left undone.
            Boot(onBoardingDone: false);
            OnBoardingDataModel onBoarding = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();
            var seen = new List<OnBoardingStates>();
            OnBoardingStates? shown = null;
            int framesShown = 0;
            TutorialGameManager tutorial = null;
            play(() => seen.Contains(OnBoardingStates.Game_Rewards_UI) && shown == null && CurrentScreen == (int)GameScreenType.GameRewards, MatchFrames, () =>
            {
                // seen gets a state only when it differs from the last one recorded, so a state
                // held over many frames counts once.
                if (seen.LastOrDefault() != onBoarding.CurrentOnBoardingState) seen.Add(onBoarding.CurrentOnBoardingState);
                // The tutorial manager is looked up each frame until found, then subscribed once.
                // Each overlay it activates resets the frame count.
                if (tutorial == null && (tutorial = LiveTransients().OfType<TutorialGameManager>().FirstOrDefault()) != null)
                {
                    tutorial.ActivateTutorialState += state => { shown = state; framesShown = 0; };
                }
                // The player reads each overlay for a second before tapping on.
                string path = shown != null && buttons.ContainsKey(shown.Value) && ++framesShown > 20 ? buttons[shown.Value] : null;
                // A button is chosen only after more than 20 frames (1 s) on the overlay, matched
                // by parent and own name. shown is cleared only when the click succeeds, so a
                // failed click is retried on the next frame.
                Button next = path == null ? null : Engine.LiveObjects.OfType<Button>().FirstOrDefault(b => b.isActiveAndEnabled && b.transform.parent?.name + "/" + b.name == path);
                if (next != null && Engine.Click(next)) shown = null;
            });

            // Filtering seen down to these states must give exactly this list. Other states may
            // appear between them, but each of these must occur once and in this order.
            var tutorialStates = new List<OnBoardingStates>
            {
                OnBoardingStates.GameIntro, OnBoardingStates.First_Ball_Pause, OnBoardingStates.Second_Ball_Pause,
                OnBoardingStates.Player_In_Control_Pause, OnBoardingStates.End_Of_Over_1_Results, OnBoardingStates.Wicket_Ball_Pause,
                OnBoardingStates.End_Of_Over_2_Results, OnBoardingStates.Victory_UI, OnBoardingStates.Game_Rewards_UI,
            };
            Assert.Equal(tutorialStates, seen.Where(tutorialStates.Contains));
        }

        [Fact]
        public void LostConnectionMidMatch_RefundsTheEntryFeeAndStakedTrophies()
        {
            Stadium stadium = enterMatch();
            // Waits, up to 4000 frames, until a bowler is set on the game screen; by then the fee
            // is gone, leaving 100 coins.
            play(() => CurrentScreen == (int)GameScreenType.Game && Human?.Bowler != null, MatchFrames / 3);
            Assert.Equal(100, Amount(ConsumableType.SoftCurrency));

            // Cuts the server link under the running match.
            LiveTransients().OfType<ServerManager>().Single().Server.Disconnect();
            RunUntil(() => Globals.PopUps.IsShowingPopUp && Globals.PopUps.CurrentPopUp.Type == PopUpScreenType.OK);

            // The fee comes back, and the staked trophies return the balance to 30.
            Assert.Equal((int)stadium.EntryFee + 100, Amount(ConsumableType.SoftCurrency));
            Assert.Equal(TrophiesBefore, Amount(ConsumableType.Trophies));
            Assert.True(Globals.PlayerData.GetDataModel<MainMenuScreenModel>().WasDisconnected);
            // The lobby marks the menu as returning from a game; the lost match still shows no interstitial there.
            Globals.PlayerData.GetDataModel<MainMenuScreenModel>().WasInGame = true;
            string placement = AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising);
            // Allows up to 3000 frames for the ads manager to permit an interstitial, so the final
            // check starts from a state where one is allowed.
            RunUntil(() => Globals.AdsManager.CanShowInterstitial(placement, DisplayAdTypes.FromGame), 3000);
            Frames(10);
            Click(ShownButton("OKButton"));
            // Allows up to 1200 frames to get back to the front end's main menu.
            RunUntil(() => Globals.SectionController.CurrentSection is FrontEndSection && CurrentScreen == (int)FrontEndScreenType.MainMenu, 1200);
            Assert.True(Globals.AdsManager.CanShowInterstitial(placement, DisplayAdTypes.FromGame));
        }

        /// <summary>
        /// Starts the game section for a head-to-head match in the first stadium the way the lobby
        /// leaves it: connected to the local server, the game created, the entry fee and the staked
        /// trophies taken. Returns the stadium.
        /// </summary>
        private static Stadium enterMatch()
        {
            StartAtMainMenu();
            Stadium stadium = MetaData.Instance.AllStadiums[0];
            SetAmount(ConsumableType.SoftCurrency, (int)stadium.EntryFee + 100);
            SetAmount(ConsumableType.Trophies, TrophiesBefore);

            var settings = new GameSettings(ModeFactory.Create(ModeType.HeadToHead), stadium);
            ServerManager serverManager = LiveTransients().OfType<ServerManager>().Single();
            // Connects to the local server with the same settings the game will use, and requires
            // success.
            Future<ConnectToServerResponse> connected = serverManager.AttemptToConnectToServer(ServerType.Local, settings);
            RunUntil(() => connected.HasValueBeenSet);
            Assert.True(connected.Value.IsConnectedToServer);
            PlayerData me = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            // The client game creator is built on the connected server and must report no error
            // within 1200 frames.
            var creator = new ClientGameCreator(serverManager.Server, me, settings, new NetworkedPlayerViewFactory(me, serverManager.Server, settings), -1);
            Future<GameCreationResult> created = creator.CreateGame();
            RunUntil(() => created.HasValueBeenSet, 1200);
            Assert.Equal(ServerError.None, created.Value.Error);

            LobbyScreenModel lobby = Globals.PlayerData.GetDataModel<LobbyScreenModel>();
            lobby.GameSettings = settings;
            // As the lobby does, the trophies removed for the stadium are recorded as staked, and
            // then the fee and those trophies are subtracted.
            lobby.TrophiesSpentOnStadium = Globals.PlayerData.GetDataModel<MetaDataModel>().RemoveLossTrophiesForStadium(stadium);
            Globals.ConsumablesManager.SubtractConsumable(ConsumableType.SoftCurrency, (int)stadium.EntryFee);
            Globals.ConsumablesManager.SubtractConsumable(ConsumableType.Trophies, lobby.TrophiesSpentOnStadium);
            // The cast to ClientGameRunner throws if the creator returned another kind of runner.
            GameModel.GameRunner = (ClientGameRunner)created.Value.GameRunner;
            Globals.SectionController.TransitionToSection(SectionType.Game);
            RunUntil(() => Globals.SectionController.CurrentSection is GameSection, 1200);
            return stadium;
        }

        /// <summary>
        /// Runs frames until done, tapping once per delivery: the ball is watched from its release and
        /// the tap lands on the frame nearest the delivery's perfect time.
        /// </summary>
        private static void play(Func<bool> done, int maxFrames = MatchFrames, Action eachFrame = null)
        {
            // Counts the frames since the ball was first seen active after a step, and is -1 while
            // no ball is in flight.
            int framesInFlight = -1;
            bool tapped = false;
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                var delivery = Human?.CurrentOpponentDelivery;
                // Taps before the step whose end is nearest the perfect time. With BallPerfectTime
                // 0.6 the threshold is 0.575: at framesInFlight 11, (11 + 1) * 0.05 = 0.6 reaches
                // it, while 10 gives 0.55 and waits.
                if (framesInFlight >= 0 && !tapped && delivery != null && (framesInFlight + 1) * Step >= delivery.BallPerfectTime - Step / 2)
                {
                    // Taps the left quarter of the screen when the delivery can be hit left,
                    // otherwise the right quarter, at mid height.
                    Engine.Tap(new Vector2(delivery.CanHitLeft ? Screen.width / 4f : Screen.width * 3 / 4f, Screen.height / 2f));
                    tapped = true;
                }
                eachFrame?.Invoke();
                Engine.Step(Step);
                // Gives the local server's threads a millisecond of real time each frame.
                System.Threading.Thread.Sleep(1);

                bool ballInFlight = Engine.LiveObjects.OfType<BowledBallLayout>().Any(b => b.gameObject.activeInHierarchy);
                framesInFlight = !ballInFlight ? -1 : framesInFlight + 1;
                // tapped clears once the ball is gone, so each delivery gets one tap.
                tapped &= ballInFlight;
            }
            // Fails with the frame limit if the condition never held.
            Assert.True(done(), "not reached in " + maxFrames + " frames");
        }
    }
}
