/*
 * Yes or no popup that raises Confirmed and takes a title, a message and both button texts.
 */
using System;

namespace StickCricket.Logic.Screens.PopUps.YesNoPopUp
{
	public interface IYesNoPopUpScreenView : IPopUpScreenView
	{
		event Action Confirmed;

		void SetUI( string title, string message, string yesButton, string noButton );
	}
}
