/*
 * Tracks the player's progress through the tutorial as a single OnBoardingStates value, along with
 * how often the rating prompt was shown and whether the player went to rate. Each
 * UpdateOnBoardingState call logs an analytics event and moves the state on. It saves only when
 * the new state is one of the listed save points. The state is stored by name, and any loaded
 * state inside the tutorial match is sent back to GameStart, so that match always restarts from
 * the beginning.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Data;
using System;
using System.Collections.Generic;
using Tech.General;

namespace StickCricket.Logic.Data
{
    /// <summary>
    /// Keeps track of the states the player has gone through to ensure tutorial appears for new users.
    /// </summary>
    public class OnBoardingDataModel : BaseDataModel
    {
        public override int Version
        {
            // Deserialise reads the rating-prompt count only from version 2 or later, and the
            // rated flag only from version 3 or later.
            get { return 3; }
        }

        public OnBoardingStates CurrentOnBoardingState { get; private set; }

        public bool PlayerWentToRateGame { get; private set; }

        public int NumberOfTimesRatingPromptShown { get; private set; }

        public OnBoardingDataModel()
        {
            CurrentOnBoardingState = OnBoardingStates.GameStart;
            NumberOfTimesRatingPromptShown = 0;
            PlayerWentToRateGame = false;
        }

        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);

            // Stored as the enum name, so loading depends on that name still existing: Enum.Parse
            // throws for an unknown name.
            serialiser.WriteString(CurrentOnBoardingState.ToString(), string.Empty);
            serialiser.WriteBool(PlayerWentToRateGame, string.Empty);
            serialiser.WriteInt(NumberOfTimesRatingPromptShown, string.Empty);
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);

            CurrentOnBoardingState = (OnBoardingStates)Enum.Parse(typeof(OnBoardingStates), deserialiser.ReadString(string.Empty));
            // The boundary is inclusive, so a save at End_Of_Match_Results_Stats also restarts at
            // GameStart.
            if (CurrentOnBoardingState <= OnBoardingStates.End_Of_Match_Results_Stats)
                CurrentOnBoardingState = OnBoardingStates.GameStart;

            if (DeserialisedVersion >= 3)
            {
                PlayerWentToRateGame = deserialiser.ReadBool(string.Empty);
            }

            if (DeserialisedVersion >= 2)
            {
                NumberOfTimesRatingPromptShown = deserialiser.ReadInt(string.Empty);
            }

            Log.Info($"Loaded onboarding state at {CurrentOnBoardingState}");
        }

        /// <summary>
        /// Saves progress when the current state is a save point
        /// </summary>
        public void StateComplete()
        {
            checkForSavePoints();
        }

        public void UpdateOnBoardingState()
        {
            // Logs the state being left, then steps to the next enum value, which relies on the
            // states being declared in tutorial order.
            sendAnalytic(CurrentOnBoardingState);
            CurrentOnBoardingState += 1;
            checkForSavePoints();
        }

        public void UpdateOnBoardingState(int currentScore)
        {
            sendAnalytic(CurrentOnBoardingState, currentScore);
            CurrentOnBoardingState += 1;
            checkForSavePoints();
        }

        public void UpdateOnBoardingState(OnBoardingStates stateToUpdateTo)
        {
            // Here the analytics category comes from the target state, while sendAnalytic builds
            // the event name from the state held before the jump.
            sendAnalytic(stateToUpdateTo);
            CurrentOnBoardingState = stateToUpdateTo;
            checkForSavePoints();
        }

        /// <summary>
        /// Picks a category from state. GameStart logs a Loading event and the tutorial start;
        /// states up to End_Of_Match_Results_Stats log a Game event; later states log a Menu event.
        /// The name joins OB_, the two-digit numeric value of CurrentOnBoardingState, the category
        /// and the state name, so a value of 7 gives OB_07_Game_ followed by the name.
        /// </summary>
        private void sendAnalytic(OnBoardingStates state, int currentScore = 0)
        {
            if (state == OnBoardingStates.GameStart)
            {
                var loadingEvent = ("OB_" + ((int)CurrentOnBoardingState).ToString("00") + "_Loading_" + CurrentOnBoardingState.ToString());
                AnalyticsUtility.LogOnBoardingStateComplete(loadingEvent);
                AnalyticsUtility.LogTutorialBegan();
            }
            else if (state <= OnBoardingStates.End_Of_Match_Results_Stats)
            {
                var gameEvent = ("OB_" + ((int)CurrentOnBoardingState).ToString("00") + "_Game_" + CurrentOnBoardingState.ToString());

                if (state == OnBoardingStates.End_Of_Over_1_Results ||
                    state == OnBoardingStates.End_Of_Over_2_Results ||
                    state == OnBoardingStates.Victory_UI)
                {
					// currentScore is only sent for these three result states; the score is
					// dropped for every other state.
					var parameters = new Dictionary<string, object>
					{
						{ "CurrentScore", currentScore }
					};
					AnalyticsUtility.LogOnBoardingStateComplete(gameEvent, parameters);
                }
                else
                {
                    AnalyticsUtility.LogOnBoardingStateComplete(gameEvent);
                }
            }
            else
            {
                if (state == OnBoardingStates.MainMenu_3_NewMatch)
                {
                    // Reaching MainMenu_3_NewMatch also logs the tutorial as complete, before the
                    // menu event.
                    AnalyticsUtility.LogTutorialComplete();
                }
                var menuEvent = ("OB_" + ((int)CurrentOnBoardingState).ToString("00") + "_Menu_" + CurrentOnBoardingState.ToString());
                AnalyticsUtility.LogOnBoardingStateComplete(menuEvent);
            }
        }

        public void RatingsPromptShown()
        {
            NumberOfTimesRatingPromptShown++;
            Globals.PlayerData.Save();
        }

        public void PlayerGoesToGameRating()
        {
            PlayerWentToRateGame = true;
            Globals.PlayerData.Save();
        }

        private void checkForSavePoints()
        {
            // Only these states trigger a save, so steps between save points are lost if the game
            // closes before the next one.
            if (CurrentOnBoardingState == OnBoardingStates.Game_Rewards_UI ||
                CurrentOnBoardingState == OnBoardingStates.MainMenu_1_Bag_Wait ||
                CurrentOnBoardingState == OnBoardingStates.MainMenu_1_Bag_Ready ||
                CurrentOnBoardingState == OnBoardingStates.Gacha_Reveal ||
                CurrentOnBoardingState == OnBoardingStates.Profile_Popup ||
                CurrentOnBoardingState == OnBoardingStates.MainMenu_3_NewMatch ||
                CurrentOnBoardingState == OnBoardingStates.Tutorial_Complete)
            {
                Globals.PlayerData.Save();
            }
        }

        public bool IsOnBoardingGameTutorialComplete()
        {
            // True from End_Of_Match_Results_Stats onwards, the same boundary Deserialise uses.
            if (CurrentOnBoardingState >= OnBoardingStates.End_Of_Match_Results_Stats)
            {
                return true;
            }

            return false;
        }

        public bool IsOnBoardingComplete()
        {
            // Requires exactly the Tutorial_Complete state.
            if (CurrentOnBoardingState == OnBoardingStates.Tutorial_Complete)
            {
                return true;
            }

            return false;
        }
    }
}
