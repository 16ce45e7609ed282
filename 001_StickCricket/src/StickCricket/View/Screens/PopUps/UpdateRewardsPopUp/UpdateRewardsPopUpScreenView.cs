/*
 * Pop-up view for the update rewards screen. PostLoad finds the layout component on the loaded
 * prefab and forwards clicks on its Go button as the GoPressed event.
 */
using System;
using StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Screens.PopUps.UpdateRewardPopup;
using StickCricket.View.Core;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.View.Screens.PopUps.UpdateRewardsPopUp
{
    class UpdateRewardsPopUpScreenView : PopUpScreenView, IUpdateRewardPopUpScreenView
    {
        public override event Action Dismissed;
        public event Action GoPressed;

        protected override object PrefabKey => _Menus.PopUps.UpdateRewardsPopUpScreen;

        private UpdateRewardsPopUpScreenLayout _layout;

        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<UpdateRewardsPopUpScreenLayout>();
            // The listener is added once per load; if GoPressed has no subscribers, a click does
            // nothing.
            _layout.GoButton.onClick.AddListener(()=> GoPressed?.Invoke());
        }

        public void SetUI()
        {
        }
        
        private void DismissPopup()
        {
            Dismissed?.Invoke();
        }
    }
}
