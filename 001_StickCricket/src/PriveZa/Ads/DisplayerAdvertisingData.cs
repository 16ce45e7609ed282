/*
 * Plain settings object that AdManager hands to the interstitial manager's Initialise.
 */
namespace PriveZa.Ads
{
    public class DisplayerAdvertisingData
    {
        public int     InterstitialAdTimer;
        public bool    InterstitialDuringMenus;
        public bool    InterstitialAfterMatch;
        public bool    InterstitialBackgroundReset;
    }
}
