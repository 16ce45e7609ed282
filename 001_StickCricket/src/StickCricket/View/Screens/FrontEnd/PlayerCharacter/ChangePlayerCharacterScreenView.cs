/*
 * Builds the list of selectable characters in the customisation screen and keeps its highlight in
 * step with the saved character. LoadAsync must run before InstantiateCharacterScreen, because it
 * fills the character data the four item views are set up from. Instantiating the list fires
 * PostInstantiate, which builds the layout the items are parented to. Picking an item moves the
 * highlight, saves the chosen character and raises CharacterUpdated.
 */
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.PlayerCharacter;
using System.Collections;
using System.Collections.Generic;
using System;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;
using StickCricket.Logic.Consumables;
using StickCricket.View.Utility;

namespace StickCricket.View.Screens.FrontEnd.PlayerCharacter
{
    /// <summary>
    /// A child physical of the change player screen that holds four fixed character item views.
    /// </summary>
    internal class ChangePlayerCharacterScreenView : StickCricketPhysical
    {
        private CharactersListLayout _layout;
        public event Action CharacterUpdated;

        protected override object PrefabKey => _Assets._Menus.PlayerCustomisation.CharactersList;
        /// <summary>
        /// Always four entries, created in the constructor. Item i shows allCharacterData[i].
        /// </summary>
        private CharacterSelectItemView[] allCharacterItemViews;

        /// <summary>
        /// Index into the item array, found as the CharacterType value minus one, so type 1 maps to
        /// index 0.
        /// </summary>
        private int currentCharacterItemIndex;
        /// <summary>
        /// Item i is placed at 540 + (-350 * i): 540, 190, -160 and -510 for the four items.
        /// </summary>
        private float startYItemPos = 540; 
        private float yPerItem = -350;

        private CharacterData[] allCharacterData;
        

        /// <summary>
        /// Every item view is created in this view's own Scope.
        /// </summary>
        public ChangePlayerCharacterScreenView(Scope scope, Scope sectionScope, string name = "ChangePlayerCharacterScreenView") : base(scope, name)
        {
            allCharacterItemViews = new CharacterSelectItemView[4];
            allCharacterItemViews[0] = new CharacterSelectItemView(Scope, "CharacterSelectItemView");
            allCharacterItemViews[1] = new CharacterSelectItemView(Scope, "CharacterSelectItemView");
            allCharacterItemViews[2] = new CharacterSelectItemView(Scope, "CharacterSelectItemView");
            allCharacterItemViews[3] = new CharacterSelectItemView(Scope, "CharacterSelectItemView");


        }

        /// <summary>
        /// Copies each loaded customisation object's data into an array, in the dictionary's
        /// enumeration order, then continues with the base load.
        /// </summary>
        public override IEnumerator LoadAsync()
        {

            Future<Dictionary<object, CharacterDataCustomisationObject>> futureCharacterData =
                AssetManager.LoadGroupAsync<_Assets._PlayerCharacter.Character_Data, CharacterDataCustomisationObject>(Scope);

            yield return futureCharacterData;
            allCharacterData = new CharacterData[futureCharacterData.Value.Count];
            int counter = 0;

            foreach (var characterData in futureCharacterData.Value)
            {
                allCharacterData[counter] = characterData.Value.GetData();
                counter++;
            }


            yield return base.LoadAsync();
        }

        /// <summary>
        /// The data array needs at least four entries. Both item events are routed to
        /// onCharacterUpdated, and the first item is highlighted until ReturnToCharacterScreen
        /// syncs with saved data.
        /// </summary>
        public void InstantiateCharacterScreen(GameObject parentObj)
        {
            Instantiate();
            SetParent(parentObj, false);
            for (int i = 0; i < allCharacterItemViews.Length; i++)
            {
                allCharacterItemViews[i].SetupCharacterItem(allCharacterData[i]);
                allCharacterItemViews[i].Instantiate();
                allCharacterItemViews[i].SetParent(_layout._contentGameobject.transform, false);
                allCharacterItemViews[i].UpdateItemLocation(startYItemPos + (yPerItem * i));
                allCharacterItemViews[i].SetCharacterItemSelected(false);
                allCharacterItemViews[i].CharacterSelected += onCharacterUpdated;
                allCharacterItemViews[i].UpdateCharacterScene += onCharacterUpdated;
            }

            currentCharacterItemIndex = 0;
            allCharacterItemViews[currentCharacterItemIndex].SetCharacterItemSelected(true);
        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            _layout = new CharactersListLayout(GameObject);
        }

        /// <summary>
        /// Moves the highlight to the saved character and checks each item's locked state against
        /// the current trophy total. For example, a saved Character value of 3 highlights index 2.
        /// </summary>
        public void ReturnToCharacterScreen()
        {
            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();

            currentCharacterItemIndex = (ushort)playerDataModel.CharacterData.Character - 1;

            int currentTrophyTotal = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);

            for (int i = 0; i < allCharacterItemViews.Length; i++)
            {
                if (i == currentCharacterItemIndex)
                {
                    allCharacterItemViews[i].SetCharacterItemSelected(true);
                }
                else
                {
                    allCharacterItemViews[i].SetCharacterItemSelected(false);
                }
                allCharacterItemViews[i].CheckLockedStatus(currentTrophyTotal);
            }


        }

        /// <summary>
        /// Clears the old highlight before the index changes, then selects, saves and raises
        /// CharacterUpdated.
        /// </summary>
        void onCharacterUpdated(CharacterType characterType)
        {

            allCharacterItemViews[currentCharacterItemIndex].SetCharacterItemSelected(false);

            currentCharacterItemIndex = (ushort)characterType - 1;

            allCharacterItemViews[currentCharacterItemIndex].SetCharacterItemSelected(true);

            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.CharacterData.UpdateCharacter(characterType);
            Globals.PlayerData.Save();
            CharacterUpdated?.Invoke();
        }

        /// <summary>
        /// Raises CharacterUpdated again without changing the selection or saving.
        /// </summary>
        void onCharacterUpdated()
        {
            CharacterUpdated?.Invoke();
        }


    }
}
