/*
 * Pop-up that hosts a flag list and dismisses itself when a flag is chosen or the list asks to
 * close. The list presenter is built in CreatePhysicals, filled in PostLoad and activated each
 * time the screen is entered. The close button, FlagChanged and Close all end in Dismissed.
 */
using System;
using StickCricket.Logic.Screens.PopUps.FlagPopUp;
using StickCricket.Generated;
using StickCricket.Logic.Screens.FrontEnd.PlayerProfile;
using StickCricket.View.Screens.FrontEnd.PlayerProfile;
using StickCricket.View.Screens.PopUps;

namespace StickCricket.View.Screens.PopUps.FlagPopUp
{
    using Assets = StickCricket.Generated._Assets;
    internal class FlagPopUpScreenView : PopUpScreenView, IFlagPopUpScreenView
    {
        private FlagListScreenPresenter _flagList;
        private FlagPopUpLayout _layout;

        protected override object PrefabKey => Assets._Menus.PopUps.FlagPopUp;

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            // The list view is given this pop-up, and PostLoad relies on _flagList already
            // existing.
            _flagList =
                new FlagListScreenPresenter(new FlagListScreenView(this));
        }
        
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<FlagPopUpLayout>();
            _layout.CloseButton.onClick.AddListener(() => { Dismissed?.Invoke(); });
            // The list views are created before the handlers are attached, once the layout has
            // been found.
            _flagList.InstantiateViews();
            _flagList.FlagChanged+= close;
            _flagList.Close+=close;
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            _flagList.ActivateFlagList();
        }
        public override event Action Dismissed;
        private void close()
        {
            Dismissed?.Invoke();
        }
    }
}
