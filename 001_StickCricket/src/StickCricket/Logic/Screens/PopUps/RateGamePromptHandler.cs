/*
 * Decides when to show the rate-the-game prompt and tracks the player's answer.
 * CheckPopupConditions skips players who already went to rate and players who haven't finished
 * onboarding. It then asks remote config whether the prompt applies to this platform and app
 * version, and shows it once total wins reach the threshold for the number of prompts already
 * shown. Accepting opens the store page, records the visit and dismisses the pop-up. A dismissal
 * without acceptance is logged as a rejection.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.RemoteConfig;
using StickCricket.Logic.Screens.PopUps.GoPopUp;
using StickCricket.Logic.Utility.Analytics;
using UnityEngine;

namespace StickCricket.Logic.Screens.PopUps
{
    public class RateGamePromptHandler
    {
        bool androidPopupAccepted;

        public RateGamePromptHandler()
        {
        }

        public void CheckPopupConditions()
        {
            if (Globals.PlayerData.GetDataModel<OnBoardingDataModel>().PlayerWentToRateGame
               || !Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
            {
                return;
            }

            RateGamePromptData data = RemoteConfigUtility.GetRateGamePromptData();
            
            string platform = string.Empty; 
            string version = Application.version;

            // The platform sent to remote config is always "google" here.
            platform = "google";

            if (data.CanShowPromptForPlatformAndVersion(platform, version))
            {
                int totalWins = Globals.PlayerData.GetDataModel<StatsTrackingDataModel>().TotalWins;
                int numberShownRatingsPrompt = Globals.PlayerData.GetDataModel<OnBoardingDataModel>().NumberOfTimesRatingPromptShown;

                // Thresholds are indexed by how many times the prompt has been shown. With [3, 10,
                // 25] and one prior showing, it appears once TotalWins >= 10. After three
                // showings, Length 3 is not > 3, so it never appears again.
                if (data.TotalWinsBeforeShowing.Length > numberShownRatingsPrompt
                    && data.TotalWinsBeforeShowing[numberShownRatingsPrompt] <= totalWins)
                {
                    showRateGamePopup();                        
                }
            }
        }

        void showRateGamePopup()
        {
            // Reset for each showing so an earlier acceptance doesn't hide this showing's
            // rejection.
            androidPopupAccepted = false;
            GoPopUpScreenPresenter popup = (GoPopUpScreenPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.Go);
            popup.SetUI("Are you enjoying our game?", "Leave a rating on the store.", () => openAndroidReviewPage(), "GO");
            // Subscribed before Show, so this handler runs before the resume handler that
            // PopUps.Show adds.
            popup.Dismissed += () => ratingsPopupDismissed();
            Globals.PopUps.Show(popup);

            // Counted when shown, which moves the next check to the following threshold.
            Globals.PlayerData.GetDataModel<OnBoardingDataModel>().RatingsPromptShown();
        }

        void openAndroidReviewPage()
        {
            androidPopupAccepted = true;
            AnalyticsUtility.LogRatingsPrompt("Accepted");
            Application.OpenURL("market://details?id=com.example.game");
            Globals.PlayerData.GetDataModel<OnBoardingDataModel>().PlayerGoesToGameRating();
            // androidPopupAccepted is already true, so the dismissal this triggers logs no
            // rejection.
            if (Globals.PopUps.IsShowingPopUp)
            {
                Globals.PopUps.CurrentPopUp.DismissPopUp();
            }
        }

        void ratingsPopupDismissed()
        {
            if (!androidPopupAccepted)
            {
                AnalyticsUtility.LogRatingsPrompt("Rejected");
            }
        }
    }
}
