/*
 * Contract for an ad backend: initialise it, then check or show rewarded videos and show
 * interstitials.
 */
using System;

namespace PriveZa.Ads
{
    public interface IAdsHandler
    {
        event Action OnSuccessfulRewardedVideoShow;

        void Initialise();
        void IsRewardedAdReady( string placement, Action callback );
        void ShowRewardedAd( string placement, Action callback );
        void ShowInterstital( string placementID );
    }
}
