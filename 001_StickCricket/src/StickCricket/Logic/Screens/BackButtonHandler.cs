/*
 * Checks the Escape key each frame (the key Unity reports for the Android back button) and routes
 * the press. An open popup is dismissed if it allows back. Otherwise, in section 1, the main menu
 * offers to quit and other screens step back one screen; other sections ignore the press.
 */
using StickCricket.Logic.Core;

using Tech.Flow;
using PriveZa.Screens.Transitions;
using StickCricket.Logic.Screens.PopUps.YesNoPopUp;
using StickCricket.Logic.Screens.PopUps;
using UnityEngine;

namespace StickCricket.Logic.Screens
{
	public class BackButtonHandler : Service
	{
		public BackButtonHandler() : base("Service")
		{
			
		}
		
		public override void Update()
		{
			base.Update();
			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				doBackFunction();
			}
		}
		
		private void doBackFunction()
		{
			// While a popup shows, back never reaches the screens, even when that popup refuses to
			// be dismissed.
			if (Globals.PopUps.IsShowingPopUp) // Dismiss any PopUps
			{
				if (Globals.PopUps.CurrentPopUp.IsBackEnabled)
				{
					Globals.PopUps.CurrentPopUp.DismissPopUp();
				}
			}
			else
			{
				
				if (Globals.SectionController.CurrentSection != null)
				{
					switch (Globals.SectionController.CurrentSection.SectionID)
					{
						case 1:
						{

							if (Globals.SectionController.CurrentSection.ScreenController.ActiveScreen is FrontEnd.MainMenu.MainMenuScreenPresenter)
							{
								// The cast assumes the popup registered for YesNo is a
								// YesNoPopUpPresenter; any other type throws InvalidCastException.
								YesNoPopUpPresenter presenter 	= (YesNoPopUpPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.YesNo);
								
								presenter.SetPopUp("Exit Game?", "Do you want to quit Stick Cricket Live?", () => doAppQuit(), "Yes", "No");
								
								Globals.PopUps.Show(presenter);
							}
							else
							{
								
								// Steps back only when the screen controller reports an earlier
								// screen; otherwise the press does nothing.
								if (Globals.SectionController.CurrentSection.ScreenController.CanGoBackAScreen)
								{
									Globals.SectionController.CurrentSection.ScreenController.TransitionBackAScreen(new ImmediateTransition());
								}
							}
							break;
						}
						default:break;
					}
				}
			}
		}
		
		private void doAppQuit()
		{
			Application.Quit();
		}
	}
}
