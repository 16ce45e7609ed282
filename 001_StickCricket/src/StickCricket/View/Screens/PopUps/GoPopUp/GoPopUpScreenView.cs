/*
 * Pop-up with a title, a message and a go button, filled in by SetUI. The close button raises
 * Dismissed, and the go button raises GoPressed without dismissing the pop-up.
 */
using System;
using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.PopUps.GoPopUp;
using Tech.General;
using TMPro;
using UnityEngine.UI;
using StickCricket.View.Analytics;

namespace StickCricket.View.Screens.PopUps.GoPopUp
{
    using Assets = StickCricket.Generated._Assets;
    internal class GoPopUpScreenView : PopUpScreenView, IGoPopUpScreenView
    {
        
        private GoPopUpScreenLayout _layout;
        
        public override event Action Dismissed;

        public event Action GoPressed;
        
        protected override object PrefabKey => Assets._Menus.PopUps.GoPopUpScreen;

        protected override void PostLoad()
        {
            base.PostLoad();
            // The layout is built around the loaded object rather than fetched as a component.
            _layout = new GoPopUpScreenLayout(Physical.GameObject);
            _layout.CloseButton.onClick.AddListener(() => { Dismissed?.Invoke();});
            _layout.GoButton.onClick.AddListener(() => { GoPressed?.Invoke(); });
        }

        /// <summary>
        /// SetUI writes into the layout built in PostLoad, so it must be called after loading.
        /// </summary>
        public void SetUI(string title, string message, string goButton)
        {
            _layout.TitleText.text = title;
            _layout.DescriptionText.text = message;
            _layout.GoButtonText.text = goButton;
        }
    }
}
