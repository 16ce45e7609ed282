/*
 * Wraps a CreditsScreenView so the settings screen can instantiate, parent, show and hide the
 * credits panel. When the view reports its back button, the presenter hides the panel as well.
 */
namespace StickCricket.View.Screens.FrontEnd.Settings
{
    using UnityEngine;
 
    class CreditsScreenPresenter
    {
        readonly CreditsScreenView View;
 
        public CreditsScreenPresenter(CreditsScreenView view)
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
        public void CreditsSetActive(bool setActive)
        {
            View.GameObject.SetActive(setActive);

        }
        private void buttonPressed()
        {
            CreditsSetActive(false);
        }
    }
}
