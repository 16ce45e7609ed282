/*
 * Decides when an interstitial ad may be shown, using a frame-time timer together with flags and a
 * limit from the advertising data passed to Initialise. Update grows the timer only after
 * Initialise has run. ShowInterstial resets the timer and logs the view. Resuming from a pause can
 * also reset it.
 */
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Ads;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Meta;
using StickCricket.View.Core;
using StickCricket.Logic.Core;

namespace StickCricket.View.Ads
{
    internal class InterstitialAdsDisplayManager : IInterstitalDisplayManager
    {
        DisplayerAdvertisingData _data;

        float _adTimer;
        bool _isInitialised;

        public InterstitialAdsDisplayManager()
        {
        }

        public void Initialise(DisplayerAdvertisingData data)
        {
            _data = data;
            GameGlobals.UnityMessageProxy.OnPause += onPause;
            _isInitialised = true;
        }

        public void Update()
        {
            if(_isInitialised)
                _adTimer += UnityEngine.Time.deltaTime;
        }

        /// <summary>
        /// Checks run in this order: the flag for the given location, then a trophy count of at
        /// least the unlock value of the StadiumData entry at index 1, then a timer strictly above
        /// the limit. For example, with a limit of 120, a timer of 120.0 fails and 120.1 passes.
        /// </summary>
        public bool CanShowAd(DisplayAdTypes location)
        {
            if (location == DisplayAdTypes.FromGame)
            {
                if (!_data.InterstitialAfterMatch)
                    return false;
            }

            if (location == DisplayAdTypes.FromMenuChange)
            {
                if (!_data.InterstitialDuringMenus)
                    return false;
            }
            
            if(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) < MetaData.Instance.StadiumData[1].TrophyUnlock)
            {
                return false;
            }

            if (_adTimer > _data.InterstitialAdTimer)
                return true;

            return false;
        }

        public void ShowInterstial()
        {
            reset();
            AnalyticsUtility.LogDisplayAdWatched();
        }

        private void reset()
        {
            _adTimer = 0;
        }

        /// <summary>
        /// Receives true when pausing and false when resuming. Only a resume can reset the timer,
        /// and only when InterstitialBackgroundReset is set.
        /// </summary>
        private void onPause(bool onPause)
        {
            if (!onPause)
            {
                if(_data.InterstitialBackgroundReset)
                    reset();
            }
        }
    }
}
