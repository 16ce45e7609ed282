/*
 * Pop-up that loads the runs bag prefab and raises Dismissed when its close button is pressed; the
 * handler is attached in PostLoad after the layout component is found.
 */
using System;

using StickCricket.Logic.Screens.PopUps.GachaPopUp;
using StickCricket.Generated;

namespace StickCricket.View.Screens.PopUps.GachaPopUp
{
    using Assets = StickCricket.Generated._Assets;
    internal class RunsBagPopUpView : PopUpScreenView, IRunBagPopUpView
    {
        private RunsGachaPopUpLayout _layout;

        protected override object PrefabKey => Assets._Menus.PopUps.RunsBagPopUpScreen;
        public override event Action Dismissed;
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<RunsGachaPopUpLayout>();
            _layout.CloseButton.onClick.AddListener(() => { Dismissed?.Invoke(); });
        }
    }
}
