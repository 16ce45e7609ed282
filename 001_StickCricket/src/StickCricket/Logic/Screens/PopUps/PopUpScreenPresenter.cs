/*
 * Base for pop-up presenters. The view's own Dismissed event is routed into DismissPopUp, which
 * deactivates the pop-up and then raises this presenter's Dismissed event. The screen ID is the
 * pop-up type, and transitions don't save player data.
 */
using StickCricket.Logic.Core;
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.PopUps
{
    public abstract class PopUpScreenPresenter : ScreenPresenter<IPopUpScreenView, PopUpScreenModel>
    {
        public abstract PopUpScreenType Type { get; }

        /// <summary>
        /// The cast throws InvalidCastException if the view doesn't implement IPopUpScreenView.
        /// </summary>
        public PopUpScreenPresenter(IScreenView view) : base((IPopUpScreenView)view, Globals.PlayerData)
        {
            View.Dismissed += DismissPopUp;
        }

        public event System.Action Dismissed;

        public override int ScreenID => (int)Type;

        protected override bool SavePlayerDataOnTransition => false;

        public void DismissPopUp()
        {
            SetActive(false);

            if (Dismissed == null)
            {
                return;
            }

            Dismissed();
        }
            
        /// <summary>
        /// Subclasses call this in their setup methods so handlers added for an earlier showing
        /// don't run again.
        /// </summary>
        protected void resetDismissedEvent()
        {
            Dismissed = null;
        }
    }
}
