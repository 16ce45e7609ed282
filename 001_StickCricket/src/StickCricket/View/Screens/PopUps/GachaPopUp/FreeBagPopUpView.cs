/*
 * Pop-up that loads the free bag prefab. Its only behaviour is raising Dismissed from the close
 * button, which is hooked up once the layout component is found after loading.
 */
using System;

using StickCricket.Logic.Screens.PopUps.GachaPopUp;
using StickCricket.Generated;

namespace StickCricket.View.Screens.PopUps.GachaPopUp
{
    using Assets = StickCricket.Generated._Assets;
    internal class FreeBagPopUpView : PopUpScreenView, IFreeBagPopUpView
    {
        private FreeGachaPopUpLayout _layout;

        protected override object PrefabKey => Assets._Menus.PopUps.FreeBagPopUpScreen;
        public override event Action Dismissed;
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<FreeGachaPopUpLayout>();
            _layout.CloseButton.onClick.AddListener(() => { Dismissed?.Invoke(); });
        }
    }
}
