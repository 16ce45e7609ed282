/*
 * Wraps a DisclaimerScreenView so the settings screen can instantiate, parent, show and hide the
 * disclaimer panel. When the view reports its back button, the presenter hides the panel as well.
 */
namespace StickCricket.View.Screens.FrontEnd.Settings
{
    using UnityEngine;
 
    class DisclaimerScreenPresenter
    {
        readonly DisclaimerScreenView View;
 
        public DisclaimerScreenPresenter(DisclaimerScreenView view)
        {
            View = view;
            View.BackButtonPressed += buttonPressed;

        }
        public void InstantiateViews()
        {
            View.Instantiate();
        }

        public void SetParent(GameObject parent)
        {
            View.SetParent(parent);
        }
        public void DisclaimerSetActive(bool setActive)
        {
            View.GameObject.SetActive(setActive);

        }
        private void buttonPressed()
        {
            DisclaimerSetActive(false);
        }
    }
}
