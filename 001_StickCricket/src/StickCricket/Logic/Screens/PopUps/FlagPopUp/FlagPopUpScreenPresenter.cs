/*
 * Presents the flag pop-up; SetupUI only resets the dismissed event and has no other data to
 * prepare.
 */
using Tech.Flow;

namespace StickCricket.Logic.Screens.PopUps.FlagPopUp
{
    public class FlagPopUpScreenPresenter : PopUpScreenPresenter
    {
        public FlagPopUpScreenPresenter(IFlagPopUpScreenView view) : base(view) { }

        public override PopUpScreenType Type => PopUpScreenType.Flag;

        public void SetupUI()
        {
            resetDismissedEvent();
        }
    }
}
