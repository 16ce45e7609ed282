/*
 * Wraps each analytics event in a static helper that builds a string-to-object parameter
 * dictionary and passes it, with a fixed event name, to Globals.Analytics.LogEventWithParameters,
 * or calls LogEvent for name-only events. Shared constants keep parameter keys identical across
 * events. Many helpers also read the player's current trophy count from Globals.ConsumablesManager
 * at the moment of the call, so the reported value depends on whether the caller logs before or
 * after changing trophies. Most events pass true as a trailing argument, but the currency,
 * feedback, onboarding and runs and win box events omit it.
 */
using System.Collections.Generic;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using PriveZa.Analytics;

namespace StickCricket.Logic.Utility.Analytics
{
    public static class AnalyticsUtility
    {
        #region Dictionary Keys

        /// <summary>
        /// These keys are reused by several events, so changing one renames that parameter in every
        /// event that uses it.
        /// </summary>
        private const string CurrencyTypeParameter = "virtual_currency_name";
        private const string StadiumNameParameter = "StadiumName";
        private const string TrophiesParameter = "Trophies";
        private const string PurchaseIDParameter = "PurchaseID";

        private const string UniformTierParameter = "UniformTier";
        private const string UniformIDParameter = "UniformID";
        private const string UniformCostParameter = "UniformCost";

        #endregion


        /// <summary>
        /// The enum overload forwards the member's name string, so both overloads send the same
        /// event name and key layout.
        /// </summary>
        public static void LogCurrencyBurned(ConsumableType currencyType, CurrencyBurnType burnType, int amount) { LogCurrencyBurned(currencyType, burnType.ToString(), amount); }
        public static void LogCurrencyBurned(ConsumableType currencyType, string burnType, int amount)
        {
            // Dictionary collection initialisers call Add, so listing a key twice compiles but
            // throws ArgumentException when the event is logged.
            Globals.Analytics.LogEventWithParameters("spend_virtual_currency", new Dictionary<string, object>
            {
                { CurrencyTypeParameter, currencyType.ToString() },

                //Burn type is either a variable we created, or a constant we already store.
                { "item_name", burnType },

                { "value", amount }
                    
            });
        }
        /// <summary>
        /// Same event name and keys as the string overload below, but the earn type comes from an
        /// enum and is sent by its name.
        /// </summary>
        public static void LogCurrencyEarned(ConsumableType currencyType, CurrencyEarnType earnType, int amount)
        {
            Globals.Analytics.LogEventWithParameters("earn_virtual_currency", new Dictionary<string, object>
            {
                { CurrencyTypeParameter, currencyType.ToString() },

                { "item_name", earnType.ToString() },

                { "value", amount }

            });
        }
        /// <summary>
        /// Lets a box type given as text be reported as item_name under the same
        /// earn_virtual_currency event.
        /// </summary>
        public static void LogCurrencyEarned(ConsumableType currencyType, string boxTypeString, int amount)
        {
            Globals.Analytics.LogEventWithParameters("earn_virtual_currency", new Dictionary<string, object>
            {
                { CurrencyTypeParameter, currencyType.ToString() },

                { "item_name", boxTypeString },

                { "value", amount }

            });
        }
        /// <summary>
        /// CollectionAmount is the amount passed in, while Trophies is the balance read now, so a
        /// trophy bonus shows up in it only if it was applied before this call.
        /// </summary>
        public static void LogBonusCollected(CollectedBonusType bonusType, int amount)
        {
            Globals.Analytics.LogEventWithParameters("Bonus_Collected", new Dictionary<string, object>
            {
                {"CollectionAmount", amount},

                //Report which bonus it was
                {"CollectionMethod", bonusType.ToString()},

                //Retrieve current trophy balance
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)}

            }, true);
        }

        /// <summary>
        /// The reason is sent unchanged as free text and is not normalised here.
        /// </summary>
        public static void LogLobbyDisconnected(string stadiumName, string disconnectionReason)
        {
            Globals.Analytics.LogEventWithParameters("Lobby_Disconnected", new Dictionary<string, object>
            {
                {StadiumNameParameter, stadiumName},

                //Return the reason for the disconnection. Quit, timed out, AFK, etc
                {"DisconnectionReason", disconnectionReason }

            }, true);
        }

        //Call this function when pressing the quit button on lobby screen
        public static void LogLobbyQuit(string stadiumName)
        {
            // The trophy count is read at the moment the quit is logged.
            Globals.Analytics.LogEventWithParameters("Lobby_Quit", new Dictionary<string, object>
            {
                //Retrieve current trophy balance
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)},

                {StadiumNameParameter, stadiumName}

            }, true);
        }

        /// <summary>
        /// Only the stadium name is sent, with no trophy count attached.
        /// </summary>
        public static void LogLobbyEntered(string stadiumName)
        {
            Globals.Analytics.LogEventWithParameters("Lobby_Entered", new Dictionary<string, object>
            {
                {StadiumNameParameter, stadiumName}

            }, true);
        }

        /// <summary>
        /// The round number is sent with the reason, so a drop can be tied to the round it happened
        /// in.
        /// </summary>
        public static void LogMatchDisconnected(string stadiumName, string disconnectionReason, int roundNumber)
        {
            Globals.Analytics.LogEventWithParameters("Match_Disconnected", new Dictionary<string, object>
            {
                {StadiumNameParameter, stadiumName},

                {"DisconnectionReason", disconnectionReason},

                {"RoundNumber", roundNumber},
            }, true);
        }

        //Make this when MatchResultsScreen Is Opened. We always enter in this state.
        public static void LogMatchFinished(string matchResult, int roundNumber, string stadiumName, int individualUserScore, int matchTotalScore, bool isTutorial)
        {
            // OBFlag is sent as the integer 1 for tutorial matches and 0 otherwise, not as a bool.
            // LogMatchStarted uses the same encoding.
            var _isOnBoarding = 0;
            if (isTutorial) _isOnBoarding = 1;
            Globals.Analytics.LogEventWithParameters("Match_Finished", new Dictionary<string, object>
            {
                //Win or lose
                {"MatchResult", matchResult},

                //Report if this is round1 or round9 etc
                {"RoundNumber", roundNumber},

                {StadiumNameParameter, stadiumName},

                //Individual Score
                {"IndividualUserScore", individualUserScore},

                //All individuals added
                {"MatchTotalScore", matchTotalScore},

                //If is Onboarding Round.
                {"OBFlag", _isOnBoarding}

            }, true);

        }

        /// <summary>
        /// Bot and human counts are sent separately, and their total is not computed here.
        /// </summary>
        public static void LogLobbyFilled(int botsMatched, int humansMatched, string stadiumName)
        {
            Globals.Analytics.LogEventWithParameters("Lobby_Filled", new Dictionary<string, object>
            {
                {StadiumNameParameter, stadiumName},

                {"BotsMatched", botsMatched},

                {"HumansMatched", humansMatched},

            }, true);
        }

        /// <summary>
        /// The name argument is reported under the shared StadiumName key.
        /// </summary>
        public static void LogMatchStarted(string name, bool isTutorial)
        {
            var _isOnBoarding = 0;
            if (isTutorial) _isOnBoarding = 1;
            Globals.Analytics.LogEventWithParameters("Match_Started", new Dictionary<string, object>
            {
                {StadiumNameParameter, name},

                //If is Onboarding Round.
                {"OBFlag", _isOnBoarding}
            }, true);
        }

        /// <summary>
        /// Only the new name is sent; the previous name is not reported.
        /// </summary>
        public static void LogPlayerNameChanged(string name)
        {
            Globals.Analytics.LogEventWithParameters("Personalised_Name", new Dictionary<string, object>
            {
                //Log the new value
                {"NewValue", name },

                //Retrieve current trophy balance
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)}

            }, true);
        }

        /// <param name="challengeName">The name of the stadium</param>
        public static void LogGameLoadingTime(string challengeName, int timeInSeconds)
        {
            // The challenge name goes under the shared StadiumName key and the duration under
            // LoadTimeInSeconds, as whole seconds.
            Globals.Analytics.LogEventWithParameters("Splash_Screen_SC_Live", new Dictionary<string, object>
            {
                { StadiumNameParameter , challengeName },
                { "LoadTimeInSeconds", timeInSeconds }
            }, true);
        }
        /// <summary>
        /// Clicks carry the purchase ID as a parameter, whereas completed purchases put it into the
        /// event name instead.
        /// </summary>
        public static void LogIAPClicked(string purchaseID)
        {
            Globals.Analytics.LogEventWithParameters("IAP_Clicked",new Dictionary<string, object>
            {
                {PurchaseIDParameter, purchaseID },
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) }
            }, true);
        }
        public static void LogIAPPurchased(string purchaseID)
        {
            // Only spaces become underscores, so "Gem Pack" gives the event
            // IAP_Completed_Gem_Pack. Other characters are left as they are, and a null ID throws
            // NullReferenceException before anything is logged.
            var correctPurchaseID = purchaseID.Replace(' ', '_');
            Globals.Analytics.LogEventWithParameters($"IAP_Completed_{correctPurchaseID}",new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) }
            }, true);
        }
        /// <summary>
        /// Sends only the trophy balance; which ad was shown is not recorded.
        /// </summary>
        public static void LogDisplayAdWatched()
        {
            Globals.Analytics.LogEventWithParameters("Display_Ad_Watched",new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) }
            }, true);
        }
        /// <summary>
        /// The from argument is passed through unchanged under the From key, the same key
        /// LogCardsEarned uses.
        /// </summary>
        public static void LogRewardedAdWatched(string from)
        {
            Globals.Analytics.LogEventWithParameters("Rewarded_Ad_Watched",new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) },
                {"From", from }
            }, true);
        }


        /// <param name="matchesPlayed">The total amount of matches completed</param>
        public static void LogFeedbackGathered(int matchesPlayed)
        {
            // Unlike most events here, this one carries no trophy count and omits the trailing
            // true argument.
            Globals.Analytics.LogEventWithParameters("Feedback_Button_Pressed",new Dictionary<string, object>
            {
                {"TotalMatchesPlayed", matchesPlayed}
            });
        }

        /// <summary>
        /// The tier, ID and cost keys are shared with LogUniformEquipped, so acquisitions and uses
        /// report matching fields.
        /// </summary>
        public static void LogUniformAquired(int tier, int id, int cost)
        {
            Globals.Analytics.LogEventWithParameters("Uniform_Acquired",new Dictionary<string, object>
            {
                {UniformTierParameter, tier},
                {UniformIDParameter, id},
                {UniformCostParameter, cost},
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) }
            }, true);
        }

        /// <summary>
        /// Sends the same fields as LogUniformAquired, under the event name Uniform_Used.
        /// </summary>
        public static void LogUniformEquipped (int tier, int id, int cost)
        {
            Globals.Analytics.LogEventWithParameters("Uniform_Used",new Dictionary<string, object>
            {
                {UniformTierParameter, tier},
                {UniformIDParameter, id},
                {UniformCostParameter, cost},
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) }
            }, true);
        }

        /// <summary>
        /// The caller supplies the whole event name, and nothing is prefixed or checked.
        /// </summary>
        public static void LogOnBoardingStateComplete(string obEventID)
        {
            Globals.Analytics.LogEvent(obEventID);
        }

        /// <summary>
        /// The flag code is sent as given under FlagCountry.
        /// </summary>
        public static void LogFlagChanged(string flagCode)
        {
            Globals.Analytics.LogEventWithParameters("Custom_CountryFlag", new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) },
                {
                    "FlagCountry",flagCode
                }
            }, true);
        }

        /// <summary>
        /// Both the removed and the added bowler go in one event, so a swap is logged once rather
        /// than as two changes.
        /// </summary>
        public static void LogBowlerCardChanged(string bowlerRemoved, string bowlerAdded)
        {
            Globals.Analytics.LogEventWithParameters("Cards_Deck_Bowler_Swapped", new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) },
                { "BowlerRemoved", bowlerRemoved },
                { "BowlerAdded", bowlerAdded }
            }, true);
        }

        /// <summary>
        /// Like the bowler swap, one event carries both the removed and the added bat.
        /// </summary>
        public static void LogBatCardChanged(string batRemoved, string batAdded)
        {
            Globals.Analytics.LogEventWithParameters("Cards_Deck_Bat_Changed", new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) },
                { "BatRemoved", batRemoved },
                { "BatAdded", batAdded }
            }, true);
        }

        public static void LogFreeBoxClaimed()
        {
            Globals.Analytics.LogEventWithParameters("Free_Box_Claimed", new Dictionary<string, object>
            {
                { TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) }
            }, true);
        }

        /// <summary>
        /// Spaces become underscores only in the event name, while the StadiumName parameter keeps
        /// the original text. For example, "Old Ground" gives Stadium_Unlocked_Old_Ground with
        /// StadiumName "Old Ground".
        /// </summary>
        public static void LogStadiumUnlocked(string stadiumName)
        {
            var stadiumID = stadiumName.Replace(' ', '_');
            Globals.Analytics.LogEventWithParameters($"Stadium_Unlocked_{stadiumID}", new Dictionary<string, object>
            {
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)},
                {StadiumNameParameter, stadiumName}
            }, true);
        }

        /// <summary>
        /// Sends only the current trophy balance, with no detail about which slots are full.
        /// </summary>
        public static void LogBoxSlotsFull()
        {
            Globals.Analytics.LogEventWithParameters("Box_Slots_Full", new Dictionary<string, object>
            {
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)}
            }, true);
        }

        /// <summary>
        /// The character, hair and skin choices are sent as raw integer IDs.
        /// </summary>
        public static void LogCharacterCustomised(int characterID, int hairID, int skinID)
        {
            Globals.Analytics.LogEventWithParameters("Custom_Character", new Dictionary<string, object>
            {
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)},
                {"CharacterID", characterID},
                {"HairID", hairID},
                {"SkinID", skinID},
            }, true);
        }

        /// <summary>
        /// The userID argument is reported under the FirebaseAuthenticationUserUID key.
        /// </summary>
        public static void LogFacebookLogin(string userID)
        {
            Globals.Analytics.LogEventWithParameters("Facebook_Login_Successful", new Dictionary<string, object>
            {
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)},
                {"FirebaseAuthenticationUserUID", userID}
            }, true);
        }

        /// <summary>
        /// The caller's dictionary is passed straight through, so no trophy count is added and the
        /// trailing true argument is omitted.
        /// </summary>
        public static void LogOnBoardingStateComplete(string obEventID, Dictionary<string, object> parameters)
        {
            Globals.Analytics.LogEventWithParameters(obEventID, parameters);
        }

        /// <summary>
        /// Each call reports one ball: ballNumber goes under BallCount and ballScore under
        /// BallScore.
        /// </summary>
        public static void LogOnBoardingBallScore(int ballNumber, int ballScore)
        {
            Globals.Analytics.LogEventWithParameters("OB_Round_Scores", new Dictionary<string, object>
            {
                {"BallCount", ballNumber},
                {"BallScore", ballScore},
            });
        }

        /// <summary>
        /// These two events are sent with no parameters. Tutorial matches are also flagged
        /// separately through OBFlag on the match start and finish events.
        /// </summary>
        public static void LogTutorialBegan()
        {
            Globals.Analytics.LogEvent("tutorial_begin");
        }
        public static void LogTutorialComplete()
        {
            Globals.Analytics.LogEvent("tutorial_complete");
        }

        // Function should be called every time the runs gacha is collected. 
        public static void LogRunsGachaCollected(int numberOfRunsNeeded)
        {
            // Only the runs threshold is sent, with no trophy count.
            Globals.Analytics.LogEventWithParameters("Runs_Box_Claimed", new Dictionary<string, object>
            {
                {"NumberOfRunsNeeded", numberOfRunsNeeded}
            });
        }

        //Function should be called every time win gachas are opened. 
        public static void LogWinsGachaCollected(Meta.Data.Boxes.BoxTypes winType)
        {
            // The box type enum is sent by its member name, so renaming a member changes the
            // reported value.
            Globals.Analytics.LogEventWithParameters("Win_Box_Opened", new Dictionary<string, object>
            {
                {"BoxType", winType.ToString()}
            });
        }

        public static void LogCardsEarned(string cardName,
                                          int amount, 
                                          int totalEarned, 
                                          string type,
                                          string from)
        {
            // TotalEarned carries the amount argument and CurrentOwened carries totalEarned, so
            // these keys do not follow the parameter names.
            Globals.Analytics.LogEventWithParameters("Cards_Earned", new Dictionary<string, object>
            {
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)},
                {"CardName", cardName},
                {"TotalEarned", amount},
                {"CurrentOwened", totalEarned},
                {"CardType", type},
                {"From", from}
            }, true);
        }



        public static void LogRatingsPrompt(string promptResponse)
        {
            // The response is free text from the caller, and no fixed set of answers is enforced
            // here.
            Globals.Analytics.LogEventWithParameters("Ratings_Prompt", new Dictionary<string, object>
            {
                {TrophiesParameter, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies)},
                {"PromptResponse", promptResponse}
            }, true);
        }




    }
}
