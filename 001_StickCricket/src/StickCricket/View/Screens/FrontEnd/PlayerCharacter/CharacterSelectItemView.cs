/*
 * Drives one instantiated item of a character selection list. SetupCharacterItem stores the
 * character data, and PostInstantiate copies its avatar and trophy requirement into the layout and
 * wires the select and colour buttons. CheckLockedStatus decides from a trophy total whether
 * selection is blocked. Selecting raises CharacterSelected with the character's type. A colour
 * button writes the skin or hair choice into the saved player data and raises
 * UpdateCharacterScene.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.View.Utility;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.Screens.FrontEnd.PlayerCharacter
{
    /// <summary>
    /// One character in the look screen's list, locked until the player holds enough trophies.
    /// </summary>
    public class CharacterSelectItemView : StickCricketPhysical
    {
        private CharacterItemSelectLayout _layout;
        private CharacterData _characterData;
        /// <summary>
        /// Stays false until CheckLockedStatus runs, so an item can be selected before its lock is
        /// checked.
        /// </summary>
        private bool _isLocked;

        public event Action<CharacterType> CharacterSelected;
        public event Action UpdateCharacterScene;

        protected override object PrefabKey => Generated._Assets._Menus.PlayerCustomisation.CharacterSelectItem;

        public CharacterSelectItemView(Scope scope, string name = "CharacterSelectItemView") : base(scope, name)
        {
        }

        /// <summary>
        /// Called before Instantiate, so the data is applied to the layout in PostInstantiate.
        /// </summary>
        public void SetupCharacterItem(CharacterData characterData)
        {
            _characterData = characterData;
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            _layout = GameObject.GetComponent<CharacterItemSelectLayout>();
            _layout._avatarImage.sprite = _characterData.CharacterAvatar;
            _layout._avatarLockedImage.sprite = _characterData.CharacterAvatar;
            _layout._trophyCountTextTextmeshprougui.text = _characterData.requiredTrophiesForUnlock.ToString();
            _layout._selectbuttonButton.onClick.AddListener(onSelectPressed);
            for (int i = 0; i < _layout.SkinColourButtons.Length; i++)
            {
                // Each listener captures its own copy of the index; capturing i directly would
                // give every button the final loop value.
                int skinIndex = i;
                _layout.SkinColourButtons[i].onClick.AddListener(() => onColourPressed(skinIndex, true));
            }
            for (int i = 0; i < _layout.HairColourButtons.Length; i++)
            {
                int hairIndex = i;
                _layout.HairColourButtons[i].onClick.AddListener(() => onColourPressed(hairIndex, false));
            }
        }

        public void SetCharacterItemSelected(bool isSelected)
        {
            _layout._selectedObj.SetActive(isSelected);
        }

        public void CheckLockedStatus(int trophyTotal)
        {
            // A character is locked only when the total is strictly below the requirement; for
            // example, a requirement of 100 is unlocked at exactly 100 trophies.
            _isLocked = trophyTotal < _characterData.requiredTrophiesForUnlock;
            _layout._lockedPanelObj.SetActive(_isLocked);
        }

        public void UpdateItemLocation(float y)
        {
            // Only the anchored y changes; x is kept from the current position.
            RectTransform rectTransform = GameObject.GetComponent<RectTransform>();
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, y);
        }

        private void onSelectPressed()
        {
            // A locked item ignores the press and raises no event.
            if (_isLocked)
            {
                return;
            }
            CharacterSelected?.Invoke(_characterData.ThisCharacterType);
        }

        /// <summary>
        /// The colour buttons sit on the selected item, so the change applies to the current character.
        /// </summary>
        private void onColourPressed(int index, bool isSkin)
        {
            CustomisationData customisationData = Globals.PlayerData.GetDataModel<PlayerDataModel>().CharacterData;
            if (isSkin)
            {
                customisationData.UpdateSkinForCharacter(index);
            }
            else
            {
                customisationData.UpdateHairForCharacter(index);
            }
            // The choice is saved at once, before listeners refresh the character scene.
            Globals.PlayerData.Save();
            UpdateCharacterScene?.Invoke();
        }
    }
}
