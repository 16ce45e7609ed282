/*
 * Ad layer above a backend that takes display data when initialised and has an Update method. It
 * handles rewarded videos and interstitials, and interstitials are judged by placement and by a
 * DisplayAdTypes location.
 */
using StickCricket.View.Ads;
using System;

namespace PriveZa.Ads
{
    public interface IAdsManager
    {
        event Action OnSuccessfulRewardedVideoShow;

        void Initialise( DisplayerAdvertisingData displayData );
        void Update();
        void IsRewardedAdReady( string placement, Action callback );
        void ShowRewardedAd( string placement, Action callback );
        /// <summary>
        /// Takes the same placement and location as ShowInterstital, so a caller can test before
        /// showing.
        /// </summary>
        bool CanShowInterstitial( string placementID, DisplayAdTypes location );
        void ShowInterstital( string placementID, bool checkConditions, DisplayAdTypes location );
    }
}
