/*
 * Wraps Unity Monetization. It initialises in test mode except for submission builds, waits for a
 * placement to become ready, and shows rewarded or interstitial placements. A rewarded show
 * reports success only by raising OnSuccessfulRewardedVideoShow when the result is Finished;
 * Failed and Skipped results are only logged.
 */
using System.Collections;
using PriveZa.Ads;
using StickCricket.Logic.Core;
using Tech.Flow;
using Tech.General;
using UnityEngine;
using UnityEngine.Monetization;

namespace StickCricket.View.Ads
{
    internal class UnityAdsManager : IAdsHandler
    {
        const string GameID = "YOUR_UNITY_ADS_GAME_ID";

        public event System.Action OnSuccessfulRewardedVideoShow;

        public UnityAdsManager()
        {
        }

        public void Initialise()
        {
            bool isTestAd = true;

            if (BuildInfo.IsSubmissionBuild)
            {
                isTestAd = false;
            }

            Monetization.Initialize(GameID, isTestAd);
        }

        public void IsRewardedAdReady(string placement, System.Action callback)
        {
            // Starts the polling coroutine and returns at once. Readiness is reported later by
            // invoking the callback, not by a return value.
            new Tech.Flow.Coroutine(() => hasAd(placement, callback));
        }

        IEnumerator hasAd(string placementId, System.Action callback)
        {
            // Polls until the placement reports ready, and the callback runs only after that, so a
            // placement that never becomes ready never calls it.
            while (!Monetization.IsReady(placementId))
            {
                yield return 0.2f;
            }

            if (Monetization.IsReady(placementId))
            {
                callback();
            }

            Log.Info("Finished Ad Loading");
        }

        public void ShowRewardedAd(string placement, System.Action callback)
        {
            ShowAdPlacementContent ad = null;

            // The as cast yields null when the placement is absent or holds another content type,
            // which leads to the log branch.
            ad = Monetization.GetPlacementContent(placement) as ShowAdPlacementContent;

            if (ad != null)
            {
                ad.Show(rewardedVideoSuccessful);
            }
            else
            {
                Log.Info("No Ad To Show");
            }
        }

        void rewardedVideoSuccessful(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Failed:
                {
                    Log.Info("UnityAdsManaager => Ad Failed");
                    break;
                }
                case ShowResult.Finished:
                {
                    Log.Info("UnityAdsManaager => Ad Finished");

                    if(OnSuccessfulRewardedVideoShow != null)
                        OnSuccessfulRewardedVideoShow();

                    break;
                }
                case ShowResult.Skipped:
                {
                    Log.Info("UnityAdsManaager => Ad Skipped");
                    break;
                }
            }
        }

        public void ShowInterstital(string placementID)
        {
            ShowAdPlacementContent ad = null;

            ad = Monetization.GetPlacementContent(placementID) as ShowAdPlacementContent;

            if (ad != null)
            {
                // Shows the ad with no result callback, so interstitial outcomes are not reported;
                // nothing happens if the placement has no show-ad content.
                ad.Show();
            }
        }
    }
}
