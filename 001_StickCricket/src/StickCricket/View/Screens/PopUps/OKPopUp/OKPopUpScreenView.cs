/*
 * Message pop-up with a title, a text and one button label, all set through SetUI.
 */
using System;
using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.PopUps.OKPopUp;
using Tech.General;
using TMPro;
using UnityEngine.UI;
using StickCricket.View.Analytics;

namespace StickCricket.View.Screens.PopUps.OKPopUp
{
    using Assets = StickCricket.Generated._Assets;
    internal class OkPopUpScreenView : PopUpScreenView, IOKPopUpScreenView
    {
        
        private OKPopUpScreenLayout _layout;
        
        public override event Action Dismissed;
        
        protected override object PrefabKey => Assets._Menus.PopUps.OKPopUpScreen;

        protected override void PostLoad()
        {
            base.PostLoad();
            // The layout is constructed around the loaded object.
            _layout = new OKPopUpScreenLayout(Physical.GameObject);
            _layout.CloseButton.onClick.AddListener(() => { Dismissed?.Invoke();});
            // The OK and close buttons both raise Dismissed, so a listener cannot tell them apart.
            _layout.OKButton.onClick.AddListener(() => { Dismissed?.Invoke();});
        }

        /// <summary>
        /// This needs PostLoad to have run, since the labels live in the layout it creates.
        /// </summary>
        public void SetUI(string title, string message, string okButton)
        {
            _layout.TitleText.text = title;
            _layout.DescriptionText.text = message;
            _layout.OKButtonText.text = okButton;
        }
    }
}
