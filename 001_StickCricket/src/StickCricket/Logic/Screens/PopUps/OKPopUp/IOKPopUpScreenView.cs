/*
 * Popup whose setup takes title, message and OK button text.
 */
namespace StickCricket.Logic.Screens.PopUps.OKPopUp
{
	public interface IOKPopUpScreenView : IPopUpScreenView
	{
		void SetUI( string title, string message, string okButton );
	}
}
