/*
 * Pop-up for a bag slot that shows the bag's details and offers either to start unlocking it or to
 * fast-track one that is already unlocking. The presenter fills it through Setup, SetOpenTimeText,
 * PanelSetup and UpdateText after PostLoad has found the layout. It hears button presses through
 * StartUnlock, FastTrack and Dismissed.
 */
using System;

using StickCricket.Generated;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.PopUps.GachaPopUp;
using StickCricket.View.Core;

namespace StickCricket.View.Screens.PopUps.GachaPopUp
{
    using Assets = StickCricket.Generated._Assets;
    internal class GachaPopUpView : PopUpScreenView, IGachaPopUpView
    {
        private GachaPopUpLayout _layout;

        protected override object PrefabKey => Assets._Menus.PopUps.BoxSlotPopup;

        public event Action StartUnlock;
        public event Action FastTrack;
        public override event Action Dismissed;

        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<GachaPopUpLayout>();
            _layout.CloseButton.onClick.AddListener(() => { Dismissed?.Invoke();});
            _layout.UnlockButton.onClick.AddListener(startUnlock);
            _layout.FastTrackButton.onClick.AddListener(fastTrack);
        }

        public void Setup(Box box, string fastTrackCost, bool canWeFastTrack)
        {
            _layout.LevelText.text = "Stadium " + box.Level;
            _layout.NameText.text = box.BoxName.ToString();
            _layout.FastTrackCostText.text = fastTrackCost;
            // The fast-track cost turns red when canWeFastTrack is false.
            _layout.FastTrackCostText.color = canWeFastTrack ? UnityEngine.Color.white : UnityEngine.Color.red;
            var boxSprites = Globals.PlayerData.GetDataModel<MainMenuScreenModel>().BoxSprites;
            // The sprite key comes from the bag's meta data entry for box.ID, and the sprite
            // itself from the main menu model's table.
            _layout.BoxSprite.sprite = boxSprites[GameGlobals.MetaData.BoxesData[box.ID].GameData.SpriteAsset];
        }

        public void SetOpenTimeText(string time)
        {
            _layout.StartUnlockCostText.text = time + "h";
        }

        public void PanelSetup(bool isBoxOpening, bool isThisBoxOpening, bool canFastTrack)
        {
            // Each pair shows exactly one panel: isBoxOpening picks between the start-unlock and
            // fast-track panels, and isThisBoxOpening picks between the unlocking and
            // not-unlocking panels.
            _layout.StartUnlockPanel.SetActive(!isBoxOpening);
            _layout.FastTrackPanel.SetActive(isBoxOpening);
            _layout.IsBoxUnlockingPanel.SetActive(isThisBoxOpening);
            _layout.IsNotBoxUnlockingPanel.SetActive(!isThisBoxOpening);
        }

        public void UpdateText()
        {
            var time = Globals.GachasManager.GachaSlotManager.GetSlotUnlocking().GetTimeUntilOpened().ToString();
            // Only the text before the first '.' is shown, so a value printed as 01:02:03.456
            // displays as 01:02:03.
            var Strings = time.Split('.');
            _layout.CountdownTimerText.text = Strings[0];
            _layout.FastTrackCostText.text = Globals.GachasManager.GachaSlotManager.GetSlotUnlocking().GetFastTrackCost().ToString();
        }
        
        private void startUnlock()
        {
            StartUnlock?.Invoke();
            // Starting the unlock also closes the pop-up, while fast-tracking leaves it open.
            Dismissed?.Invoke();
        }

        private void fastTrack()
        {
            FastTrack?.Invoke();
        }

        public void Close()
        {
            Dismissed?.Invoke();
        }
    }
}
