/*
 * Presents a pop-up with a single go button. Pressing it first runs the callback given to SetUI
 * and then dismisses the pop-up, following the order in which the constructor subscribes the two
 * handlers.
 */
using System;
using Tech.Flow;

namespace StickCricket.Logic.Screens.PopUps.GoPopUp
{
    public class GoPopUpScreenPresenter : PopUpScreenPresenter
    {
        private event Action _goPressed;
        private readonly IGoPopUpScreenView GoPopUpView;

        public GoPopUpScreenPresenter(IGoPopUpScreenView view) : base(view)
        {
            GoPopUpView = view;
            GoPopUpView.GoPressed += () =>
            {
                _goPressed?.Invoke();
            };

            GoPopUpView.GoPressed += DismissPopUp;
        }



        public override PopUpScreenType Type => PopUpScreenType.Go;

        public void SetUI(string title, string message, Action pressedGoCallback, string goButton = "GO")
        {
            resetDismissedEvent();
            // Clearing first keeps only the latest callback, so callbacks from earlier uses of the
            // pop-up never fire.
            _goPressed = null;
            _goPressed += pressedGoCallback;
            GoPopUpView.SetUI(title, message, goButton);
        }
    }
}
