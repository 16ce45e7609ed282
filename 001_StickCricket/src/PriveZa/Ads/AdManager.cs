/*
 * Sits between the game and two collaborators: an IAdsHandler that shows ads and an
 * IInterstitalDisplayManager that decides when an interstitial may appear. Initialise must run
 * first. It sets both up and re-raises the handler's rewarded-success event through this class's
 * own event, and Update is passed straight on to the interstitial manager.
 */
using System;
using StickCricket.View.Ads;
using Tech.Flow;
using Tech.General;
namespace PriveZa.Ads
{
    public class AdManager: Service, IAdsManager
    {
        public event Action OnSuccessfulRewardedVideoShow;
        
        readonly IAdsHandler AdsHandler;
        readonly IInterstitalDisplayManager InterstitalManager;

        public AdManager(IAdsHandler handler, IInterstitalDisplayManager interstitalManager) : base("Service")
        {
            AdsHandler = handler;
            InterstitalManager = interstitalManager;
        }

        public void Initialise(DisplayerAdvertisingData data)
        {
            
            AdsHandler.Initialise();
            InterstitalManager.Initialise(data);

            // Each call adds another subscription, so Initialise should run once or every success
            // is re-raised more than once.
            AdsHandler.OnSuccessfulRewardedVideoShow += successfulShow;
        }

        public override void Update()
        {
            InterstitalManager.Update();
        }

        public void IsRewardedAdReady( string placement, Action callback ) => AdsHandler.IsRewardedAdReady( placement , callback );
        
        public void ShowRewardedAd( string placement, Action callback)
        {
            // Clearing the event first leaves only this call's callback subscribed, so a callback
            // from an earlier rewarded request does not also fire on this success.
            OnSuccessfulRewardedVideoShow = null;
            OnSuccessfulRewardedVideoShow += callback;
             
            AdsHandler.ShowRewardedAd( placement , callback );
        }
        

        public void ShowInterstital(string placementID,bool checkConditions,  DisplayAdTypes location)
        {
            // When checkConditions is true, the manager gates the ad and is told after one is
            // shown. When it is false, the ad is shown unconditionally and the manager is not
            // notified.
            if (checkConditions)
            {
                if (InterstitalManager.CanShowAd( location ))
                {
                    AdsHandler.ShowInterstital(placementID);
                    InterstitalManager.ShowInterstial();
                }
            }
            else
            {
                AdsHandler.ShowInterstital(placementID);
            }
        }

        void successfulShow() => OnSuccessfulRewardedVideoShow?.Invoke();

        public bool CanShowInterstitial( string placementID,DisplayAdTypes location )
        {
            if ( InterstitalManager.CanShowAd(location ) ) return true;

            return false;
        }
    }
    
    
}
