/*
 * Implements IAdsHandler without any ad network. Initialise only sets a flag, and until then the
 * rewarded calls just log "Not Initialised". Once initialised, a readiness check invokes its
 * callback at once and showing a rewarded ad immediately raises the success event, while
 * interstitial requests do nothing.
 */
using System;
using Tech.General;

namespace PriveZa.Ads
{

    class DummyAdHandler : IAdsHandler
    {
        
        bool _isInitialised;
        
        
        public event Action OnSuccessfulRewardedVideoShow;
        
        public void Initialise()
        {
            _isInitialised = true;
        }

        public void IsRewardedAdReady( string placement, Action callback)
        {
            if ( _isInitialised )
            {
                callback?.Invoke();
            }
            else
            {
                Log.Info("Not Initialised");
            }
        }

        public void ShowRewardedAd( string placement, Action callback)
        {
            if (_isInitialised)
            {
                OnSuccessfulRewardedVideoShow?.Invoke(); 
            }
            else
            {
                Log.Info("Not Initialised");
            }
        }

        public void ShowInterstital(string placementID)
        {
            
        }
        
    }
}
