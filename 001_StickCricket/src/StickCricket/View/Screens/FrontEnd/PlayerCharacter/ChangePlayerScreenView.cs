/*
 * Runs the player customisation screen: a character tab and a uniform tab sharing one preview
 * character and one buy button. CreatePhysicals makes the two list views. PostLoad places both
 * lists in the layout and wires their events to redraw the preview and to show or hide the buy
 * button. Entering the screen always starts on the character tab. A uniform preview draws a
 * temporary copy of the saved data, and the buy button appears only for uniforms above Tier_1 that
 * the player does not own.
 */
using System;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Uniforms;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Screens.FrontEnd.PlayerCharacter;
using StickCricket.Logic.Screens.PopUps;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Screens.View;
using StickCricket.View.Sections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


using Tech.Flow;
using Tech.General;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Utility;

namespace StickCricket.View.Screens.FrontEnd.PlayerCharacter
{
    /// <summary>
    /// Owns the shared buy button and tab buttons and passes purchases to the uniform list.
    /// </summary>
    public class ChangePlayerScreenView : SectionScreenView<ChangePlayerAppearanceScreenModel, FrontEndSection>,
        IChangePlayerAppearanceScreenView
    {
        private ChangePlayerScreenLayout _layout;

        protected override object PrefabKey => _Assets._Menus.PlayerCustomisation.ChangePlayerScreen;

        private ChangePlayerCharacterScreenView _characterView; 

        private ChangePlayerUniformScreenView _uniformView;

        private readonly CharacterScene CharacterScene;

        /// <summary>
        /// The tab now shown. onTabButtonClicked compares clicks against it.
        /// </summary>
        PlayerCustomisationTypes currentTabType;

        public event Action PurchaseButtonClicked;



        public ChangePlayerScreenView(FrontEndSection section) : base(section, "ChangePlayerScreenView")
        {
            FrontEndSectionView frontEndSectionView = section.View as FrontEndSectionView;
            CharacterScene = frontEndSectionView.CharacterScene;
        }

        /// <summary>
        /// Both list views are created with this screen as their scope.
        /// </summary>
        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            _characterView = new ChangePlayerCharacterScreenView(this, SectionScope, "ChangePlayerCharacterScreenView");
            _uniformView = new ChangePlayerUniformScreenView(this, SectionScope, Section, "ChangePlayerUniformScreenView");
         
        }

        /// <summary>
        /// The layout must be found first, because both lists are instantiated under its lists
        /// object.
        /// </summary>
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = Physical.GameObject.GetComponent<ChangePlayerScreenLayout>();
            _layout._buybuttonButton.onClick.AddListener(onPurchaseButtonClicked);

            _characterView.InstantiateCharacterScreen(_layout._listsGameobject);
            _uniformView.InstantiateUniformScreen(_layout._listsGameobject);


            _characterView.CharacterUpdated += updateCharacterScene;

            // Equip redraws the preview and checks the buy button again. Buy only checks the
            // button. Preview redraws without saving.
            _uniformView.PreviewUniformItem += (UniformPresentationData data) => previewUpdateUniformScene(data);
            _uniformView.EquipButtonPressed += (UniformPresentationData data) => previewUpdateUniformScene(data);
            _uniformView.EquipButtonPressed += (UniformPresentationData data) => checkUniformButtonStatus(data);
            _uniformView.BuyButtonPressed += (UniformPresentationData data) => checkUniformButtonStatus(data);



            // The shared buy button acts only on the uniform list's current item.
            PurchaseButtonClicked += _uniformView.OnBuyButtonPressed;

            _layout._charactersTabButton.onClick.AddListener(() => onTabButtonClicked(PlayerCustomisationTypes.Character));
            _layout._uniformsTabButton.onClick.AddListener(() => onTabButtonClicked(PlayerCustomisationTypes.Uniform));
        }

        /// <summary>
        /// Entry first deselects the uniform tab, then selects the character tab. Both calls pass
        /// fromLoad so the scene is not redrawn, but each call still plays the button sound.
        /// </summary>
        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            CharacterScene.TurnOnDisplay(CharacterDisplay.SingleCharacter);

            setTabSelectedState(PlayerCustomisationTypes.Uniform, false, true);
            setTabSelectedState(PlayerCustomisationTypes.Character, true, true);

            currentTabType = PlayerCustomisationTypes.Character;

            // Hides the buy button.
            returnToScreen();
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            CharacterScene.TurnOffDisplay(CharacterDisplay.SingleCharacter);
        }

        private void returnToScreen()
        {
            updateButtonDisplay(true);
        }

        /// <summary>
        /// Clicking the current tab does nothing. Otherwise the old tab is deselected before the
        /// new one is selected.
        /// </summary>
        void onTabButtonClicked(PlayerCustomisationTypes tabCustomisationType)
        {
            if(tabCustomisationType != currentTabType)
            {
                setTabSelectedState(currentTabType, false);
                currentTabType = tabCustomisationType;
                setTabSelectedState(currentTabType, true);
            }
        }

        /// <summary>
        /// Toggles the tab's selected and unselected objects and its list, then does the tab's
        /// entry work when selected.
        /// </summary>
        private void setTabSelectedState(PlayerCustomisationTypes tabCustomisationType, bool isSelected, bool fromLoad = false)
        {
            switch (tabCustomisationType)
            {
                case PlayerCustomisationTypes.Character:

                    _layout._charactersTabNotSelectedObject.SetActive(!isSelected);
                    _layout._charactersTabSelectedObject.SetActive(isSelected);

                    _characterView.GameObject.SetActive(isSelected);


                    // Syncs the character list to saved data and hides the buy button. The scene
                    // is redrawn only when the change did not come from screen entry.
                    if (isSelected)
                    {
                        _characterView.ReturnToCharacterScreen();
                        updateButtonDisplay(true);
                        if (!fromLoad)
                        {
                            updateCharacterScene();
                        }
                    }
 
                    break;
                case PlayerCustomisationTypes.Uniform:

                    _layout._uniformsTabNotSelectedObject.SetActive(!isSelected);
                    _layout._uniformsTabSelectedObject.SetActive(isSelected);

                    _uniformView.GameObject.SetActive(isSelected);

                    // Opens the uniform list and redraws the character through
                    // updateCharacterSceneWithHelmet.
                    if (isSelected)
                    {
                        _uniformView.EnterUniformScreen();
                        updateCharacterSceneWithHelmet();
                    }
                    break;

 
            }


            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
        }

        /// <summary>
        /// The label is set even when the button is hidden. For example, false with 250 shows the
        /// button labelled "250".
        /// </summary>
        private void updateButtonDisplay(bool itemOwned, float purchaseCost = 0)
        {
            _layout._buybuttonButton.gameObject.SetActive(!itemOwned);
            _layout._buyLabel.text = purchaseCost.ToString();
        }



        void onPurchaseButtonClicked()
        {
            PurchaseButtonClicked?.Invoke();
        }



        /// <summary>
        /// Draws the saved customisation with false as the last argument and plays the flash
        /// animation. It differs from updateCharacterSceneWithHelmet only in that argument.
        /// </summary>
        void updateCharacterScene()
        {

            CustomisationData customisationData = Globals.PlayerData.GetDataModel<PlayerDataModel>().CharacterData;
            CharacterScene.SingleCharacterDisplay.UpdateCharacterAppearance(customisationData, CustomisationScreenElements.None, false);
            updateButtonDisplay(true);
            _layout.CharacterFlashAnimation.BeginAnimation();

        }

        void updateCharacterSceneWithHelmet()
        {

            CustomisationData customisationData = Globals.PlayerData.GetDataModel<PlayerDataModel>().CharacterData;
            CharacterScene.SingleCharacterDisplay.UpdateCharacterAppearance(customisationData, CustomisationScreenElements.None, true);
            updateButtonDisplay(true);
            _layout.CharacterFlashAnimation.BeginAnimation();

        }

        /// <summary>
        /// Builds a new CustomisationData with the saved character, skin and hair but the previewed
        /// uniform. The saved data is left unchanged.
        /// </summary>
        void previewUpdateUniformScene(UniformPresentationData previewData)
        {

            CustomisationData customisationData = Globals.PlayerData.GetDataModel<PlayerDataModel>().CharacterData;
            CustomisationData previewCustomisationData = new CustomisationData(customisationData.Character, previewData.UniformID, 
                customisationData.GetCurrentCharacterSkin(), customisationData.GetCurrentCharacterHair());
            CharacterScene.SingleCharacterDisplay.UpdateCharacterAppearance(previewCustomisationData, CustomisationScreenElements.None, true);
            checkUniformButtonStatus(previewData);
    
            _layout.CharacterFlashAnimation.BeginAnimation();
        }

        /// <summary>
        /// Looks the uniform up by its ID cast to uint. Tier_1 uniforms never show the buy button.
        /// Other tiers show it with their CurrencyCost unless the player owns them.
        /// </summary>
        void checkUniformButtonStatus(UniformPresentationData uniformData)
        {
            Uniform selectedUniform = MetaData.Instance.UniformData[(uint)uniformData.UniformID];

            if (selectedUniform.UniformTier == UniformTiers.Tier_1)
            {
                updateButtonDisplay(true);
            }
            else
            {
                PlayerCustomisationDataModel customisationDataModel = Globals.PlayerData.GetDataModel<PlayerCustomisationDataModel>();

                if (customisationDataModel.DoesPlayerOwnUniform(uniformData.UniformID))
                {
                    updateButtonDisplay(true);

                }
                else
                {
                    updateButtonDisplay(false, selectedUniform.CurrencyCost);
                }
            }
        }


    }
}
