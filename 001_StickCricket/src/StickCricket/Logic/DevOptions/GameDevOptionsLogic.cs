/*
 * Static developer shortcuts during a game that jump to screens by number or mark onboarding as
 * complete.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Screens.FrontEnd;

namespace StickCricket.Logic.DevOptions
{
	public class GameDevOptionsLogic
	{
		public static void LoseGame()
		{
			Globals.SectionController.CurrentSection.TransitionToScreen(3);
		}

		public static void WinGame()
		{
			Globals.SectionController.CurrentSection.TransitionToScreen(2);
		}

		public static void WinRound()
		{
			Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.PlayerProfileDisplay);
		}

		public static void SkipOnBoarding()
		{
			// Jumps onboarding straight to the tutorial-complete state.
			Globals.PlayerData.GetDataModel<OnBoardingDataModel>().UpdateOnBoardingState(OnBoardingStates.Tutorial_Complete);
		}
	}
}
