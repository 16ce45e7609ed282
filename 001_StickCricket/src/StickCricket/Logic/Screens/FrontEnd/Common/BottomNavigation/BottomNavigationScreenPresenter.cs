/*
 * Drives the bottom navigation bar. Pressing home moves the front-end section to the main menu,
 * then requests an interstitial for the display-advertising placement, tagged as a menu change.
 */
using StickCricket.Logic.Ads;
using StickCricket.Logic.Core;
using StickCricket.Logic.Sections;

using PriveZa.Screens.Presenter;


using StickCricket.View.Ads;

using Tech.Flow;

namespace StickCricket.Logic.Screens.FrontEnd.Common.BottomNavigation
{
	public class BottomNavigationScreenPresenter : GarteNoScreenPresenter<IBottomNavigationScreenView, BottomNavigationScreenModel, FrontEndSection>
	{
		public override int ScreenID {get {return (int)CommonScreenType.BottomNavigation;}}

		public BottomNavigationScreenPresenter(IScreenView view, FrontEndSection section) : base((IBottomNavigationScreenView)view, section, "GarteNoScreenPresenter")
		{
			// Attached once in the constructor; this class never detaches it.
			View.HomeButtonPressed       += goToHomeScreen;
		}

	    private void goToHomeScreen()
	    {
	        Section.TransitionToScreen(FrontEndScreenType.MainMenu);

	        Globals.AdsManager.ShowInterstital(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising), true, DisplayAdTypes.FromMenuChange);
	    }
    }
}
