/*
 * Holds one presenter per PopUpScreenType, created up front, and shows at most one at a time. Show
 * by type waits in a coroutine until Globals.CurrentScreenController exists. The controller
 * overload then pauses the active screen, activates the pop-up, records it as CurrentPopUp, and
 * adds a Dismissed handler that resumes the active screen and clears CurrentPopUp. Callers get a
 * Future that resolves to the shown presenter. Set-up calls on a presenter such as SetUI or
 * SetPopUp must come before Show, because that is where they clear earlier Dismissed handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PriveZa.Screens.Controller;
using StickCricket.Logic.Core;
using Tech.Flow;
using Tech.General;

namespace StickCricket.Logic.Screens.PopUps
{
    public class PopUps
    {
        public PopUps (IScreenFactory popUpsScreenFactory)
        {
            foreach (PopUpScreenType popUpType in Enum.GetValues(typeof(PopUpScreenType)))
            {
                IScreenPresenter popUp = popUpsScreenFactory.CreatePresenter((int)popUpType);
                // If an enum value aliases another, Enum.GetValues yields it twice and
                // Dictionary.Add throws ArgumentException. The cast throws if the factory returns
                // a presenter that isn't a PopUpScreenPresenter.
                Popups.Add(popUpType, (PopUpScreenPresenter)popUp);
            }
        }

        private readonly Dictionary<PopUpScreenType, PopUpScreenPresenter> Popups = new Dictionary<PopUpScreenType, PopUpScreenPresenter>();

        public bool IsShowingPopUp => CurrentPopUp != null;

        public PopUpScreenPresenter CurrentPopUp
        {
            get;
            private set;
        }

        /// <summary>
        /// Yields each pop-up's load in dictionary order.
        /// </summary>
        public IEnumerator LoadAsync()
        {
            foreach (KeyValuePair<PopUpScreenType, PopUpScreenPresenter> kvp in Popups)
            {
                yield return kvp.Value.LoadAsync();
            }
        }

        public PopUpScreenPresenter GetPopUp(PopUpScreenType popUpType)
        {
            // The constructor added every enum value, so only an int cast outside the enum would
            // throw KeyNotFoundException here.
            return Popups[popUpType];
        }

        public Future<PopUpScreenPresenter> Show(PopUpScreenPresenter popUpPresenter)
        {
            return Show(popUpPresenter.Type);
        }

        public Future<PopUpScreenPresenter> Show(PopUpScreenType popUpType)
        {
            Future<PopUpScreenPresenter> futurePopUpPresenter = new Future<PopUpScreenPresenter>();

            // The returned future stays unset until this coroutine has found a screen controller
            // and shown the pop-up.
            new Coroutine(() =>
            {
                return showPopupWhenSectionAvailable(popUpType, futurePopUpPresenter);
            });

            return futurePopUpPresenter;
        }

        /// <summary>
        /// Shows the pop up of the given type.
        /// </summary>
        /// <returns>A future value for the pop up that was shown.</returns>
        /// <param name="popUpType">Pop up type.</param>
        /// <param name="screenController">The screen controller to broadcast the popup to.</param>
        public Future<PopUpScreenPresenter> Show(PopUpScreenType popUpType, IScreenController screenController)
        {
            // CurrentPopUp is cleared only by the Dismissed handler added below, so a second Show
            // before that handler runs throws.
            if (IsShowingPopUp)
            {
                throw new InvalidOperationException("Attempting to show pop up: " + popUpType + " when popup already showing.");
            }

            Future<PopUpScreenPresenter> f = new Future<PopUpScreenPresenter>();
            PopUpScreenPresenter popUp = Popups[popUpType];

            // Captured so the dismiss handler can tell whether the active screen changed while the
            // pop-up was up. It still resumes whatever screen is active at that point.
            IScreenPresenter startingScreen = screenController.ActiveScreen;

            screenController.ActiveScreen.Pause();
            popUp.SetActive(true);

            CurrentPopUp = popUp;

            // Delegates run in subscription order. A caller's handler added after this call
            // therefore runs after the resume, and a screen transition inside it won't trip the
            // check below.
            popUp.Dismissed += () =>
            {
                if (startingScreen != screenController.ActiveScreen)
                {
                    Log.Error($"Active Screen Has Changed. Expecting {startingScreen} but active screen is {screenController.ActiveScreen}.\nSubscriptions to the Dismissed event should be made after the call to show popup.");
                }

                screenController.ActiveScreen.Resume();
                CurrentPopUp = null;
            };

            // Set synchronously, so this overload returns an already resolved future.
            f.SetValue(popUp);

            return f;
        }

        private IEnumerator showPopupWhenSectionAvailable(PopUpScreenType popUpType, Future<PopUpScreenPresenter> futurePopUpPresenter)
        {
            // Polls once per yield until a section has provided a screen controller.
            while (Globals.CurrentScreenController == null)
            {
                yield return null; // we don't have a section / screen controller yet, keep waiting.
            }

            Future<PopUpScreenPresenter> futurePopUp = Show(popUpType, Globals.CurrentScreenController);
            yield return futurePopUp;
            // Copies the result into the future handed out by Show(popUpType).
            futurePopUpPresenter.SetValue(futurePopUp.Value);
        }
    }
}
