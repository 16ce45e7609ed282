/*
 * Popup with title, message and button text that raises GoPressed.
 */
using System;

namespace StickCricket.Logic.Screens.PopUps.GoPopUp
{
	public interface IGoPopUpScreenView : IPopUpScreenView
	{
		event Action GoPressed;

		void SetUI( string title, string message, string goButton );
	}
}
