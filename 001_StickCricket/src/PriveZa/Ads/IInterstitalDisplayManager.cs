/*
 * Decides whether an interstitial may appear, using display data and a location, and shows one.
 */
using StickCricket.View.Ads;

namespace PriveZa.Ads
{
    public interface IInterstitalDisplayManager
    {
        void Initialise( DisplayerAdvertisingData data );
        void Update();
        bool CanShowAd( DisplayAdTypes location );
        void ShowInterstial();
    }
}
