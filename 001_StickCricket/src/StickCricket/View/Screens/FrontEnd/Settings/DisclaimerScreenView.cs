/*
 * Disclaimer panel built from its own prefab within the given scope. After instantiation it wires
 * the back button, which hides the panel and then raises BackButtonPressed for the presenter.
 */
namespace StickCricket.View.Screens.FrontEnd.Settings
{
    using System;
   
    using UnityEngine;
    using Generated;
    using _Assets = StickCricket.Generated._Assets;
    using StickCricket.View.Utility;
    using Tech.Unity;
    using TMPro;

    internal class DisclaimerScreenView : StickCricketPhysical
    {
        private DisclaimerScreenLayout _layout;

        public DisclaimerScreenView(Scope scope) : base(scope, "StickCricketPhysical")
        {
        }

        public event Action BackButtonPressed;

        protected override object PrefabKey => _Assets.Menus.DisclaimerScreen;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            // The layout exists only after instantiation, so the back button is wired here and not
            // in the constructor.
            _layout = new DisclaimerScreenLayout(GameObject);
            _layout._backbuttonButton.onClick.AddListener(onBackButtonPressed);
        }

        private void onBackButtonPressed()
        {
            GameObject.SetActive(false);

            if (BackButtonPressed != null)
                BackButtonPressed();
        }
    }
}
