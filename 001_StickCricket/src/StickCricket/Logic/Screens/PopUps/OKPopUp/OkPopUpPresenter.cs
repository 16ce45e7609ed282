/*
 * Presents an OK pop-up. SetUI resets the dismissed event and passes the title, message and button
 * label, which defaults to "OK", to the view.
 */
using Tech.Flow;

namespace StickCricket.Logic.Screens.PopUps.OKPopUp
{
    public class OkPopUpPresenter : PopUpScreenPresenter
    {
        private readonly IOKPopUpScreenView OKPopUpView;

        public OkPopUpPresenter(IOKPopUpScreenView view) : base(view)
        {
            OKPopUpView = view;
        }

        public override PopUpScreenType Type => PopUpScreenType.OK;

        public void SetUI(string title, string message, string okButton = "OK")
        {
            resetDismissedEvent();
            OKPopUpView.SetUI(title, message, okButton);
        }
    }
}
