/*
 * Yes/no pop-up. Confirming dismisses it and then runs the callback passed to SetPopUp. SetPopUp
 * clears earlier Dismissed listeners and the earlier callback, so each showing runs only its own.
 */
namespace StickCricket.Logic.Screens.PopUps.YesNoPopUp
{
    public class YesNoPopUpPresenter : PopUpScreenPresenter
    {
        private readonly IYesNoPopUpScreenView YesNoPopUpView;
		public YesNoPopUpPresenter (IYesNoPopUpScreenView view) : base (view)
        {
            YesNoPopUpView = view;
			// Subscribed before the callback forwarder, so the pop-up is dismissed and the paused
			// screen resumed before the yes callback runs.
			YesNoPopUpView.Confirmed += DismissPopUp;
			YesNoPopUpView.Confirmed += () => _confirmed?.Invoke();
        }

		private event System.Action _confirmed;

        public override PopUpScreenType Type => PopUpScreenType.YesNo;

        public void SetPopUp(string title, string message, System.Action pressedYesCallback = null, string yesButton = "Yes", string noButton = "No")
        {
            resetDismissedEvent();
			_confirmed = null;
			// A null callback leaves _confirmed empty, and confirming then only dismisses.
			_confirmed += pressedYesCallback;
			YesNoPopUpView.SetUI(title, message, yesButton, noButton);
        }
    }
}
