/*
 * Stands in for a real interstitial ad provider: Initialise keeps the shared advertising data and
 * switches every interstitial option on, while CanShowAd, Update and ShowInterstial do no ad work.
 */
using StickCricket.View.Ads;

namespace PriveZa.Ads
{
    internal class DummyInterstitalDisplayManager : IInterstitalDisplayManager
    {
        DisplayerAdvertisingData Data;

        public DummyInterstitalDisplayManager() { }

        public void Initialise(DisplayerAdvertisingData data)
        {
            Data = data;
            Data.InterstitialAdTimer = 5;
            Data.InterstitialAfterMatch = true;
            Data.InterstitialBackgroundReset = true;
            Data.InterstitialDuringMenus = true;
        }

        public bool CanShowAd(DisplayAdTypes location)
        {
            // The two location checks and the final line all return false, so no location ever
            // allows an ad; Data must be set by Initialise first or these reads throw.
            if (location == DisplayAdTypes.FromGame && !Data.InterstitialAfterMatch)
                return false;

            if (location == DisplayAdTypes.FromMenuChange && !Data.InterstitialDuringMenus)
                return false;

            return false;
        }

        public void Update()
        {

        }

        public void ShowInterstial()
        {

        }
    }
}
