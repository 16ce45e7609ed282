/*
 * Two-choice pop-up whose title, message and button labels are supplied through SetUI. The close
 * and No buttons both raise Dismissed, while Yes raises only Confirmed and leaves closing to
 * whoever handles it.
 */
using System;
using StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using StickCricket.Logic.Screens.PopUps.YesNoPopUp;
using TMPro;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.PopUps.YesNoPopUp
{
    internal class YesNoPopUpScreenView : PopUpScreenView, IYesNoPopUpScreenView
    {
        public YesNoPopUpScreenView()
        {

        }

        public override event Action Dismissed;

        public event Action Confirmed;

        protected override object PrefabKey
        {
            get { return _Menus.PopUps.YesNoPopUpScreen; }
        }

        private YesNoPopUpScreenLayout _layout;

        protected override void PostLoad()
        {
            base.PostLoad();
            // The layout is built from the loaded GameObject instead of being fetched as a
            // component, unlike the store pop-ups.
            _layout = new YesNoPopUpScreenLayout(Physical.GameObject);
            _layout.CloseButton.onClick.AddListener(() =>
            {
                Dismissed?.Invoke();
            });
            _layout.NoButton.onClick.AddListener(() =>
            {
                Dismissed?.Invoke();
            });
            _layout.YesButton.onClick.AddListener(() =>
            {
                Confirmed?.Invoke();
            });
        }

        /// <summary>
        /// Must come after PostLoad, since _layout is null before it; each argument goes straight
        /// into one text field.
        /// </summary>
        public void SetUI(string title, string message, string yesButton, string noButton)
        {
            _layout.TitleText.text = title;
            _layout.DescriptionText.text = message;
            _layout.YesButtonText.text = yesButton;
            _layout.NoButtonText.text = noButton;
        }
    }
}
