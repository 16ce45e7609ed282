/*
 * Drives the level-select screen. It loads carousel settings and two sprite groups, builds one
 * carousel card per stadium and chooses which card to show on entry. LoadAllContent has to finish
 * first, because CreatePhysicals passes _displaySettings to the carousel presenter and
 * itemPresenterCreator reads Model.LevelTitleSprites. The presenter calls back into
 * itemPresenterCreator to make each card, and every presenter made this way is kept for
 * EnteredScreen's search. PostLoad wires the back button and has the carousel instantiate its item
 * views, and HandleInput passes input straight to the carousel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StickCricket.Logic.Meta;
using Tech.General;
using StickCricket.View.Screens.View;
using UnityEngine;
using Tech.Unity;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.LevelSelect;
using StickCricket.Logic.Sections;
using StickCricket.Screens;
using StickCricket.Screens.FrontEnd.LevelSelect;
using StickCricket.View.Core;
using StickCricket.View.Screens.Carousels;
using Tech.Flow;

namespace StickCricket.View.Screens.FrontEnd.LevelSelect
{
    internal class LevelSelectScreenView : SectionScreenView<LevelSelectScreenModel, FrontEndSection>, ILevelSelectScreenView
    {
        public event Action LevelOneButtonPressed;

        public event Action BackButtonPressed;

        public FrontEndSection FrontEndSection { get; private set; }

        private CarouselDisplaySettings _displaySettings;

        private CarouselView _carouselView;
        private CarouselPresenter _carousel;

        /// <summary>
        /// Filled by itemPresenterCreator. EnteredScreen treats position i in this list as carousel
        /// index i when it calls GotoIndex.
        /// </summary>
        private List<LevelSelectCarouselItemPresenter> _itemPresenters = new List<LevelSelectCarouselItemPresenter>();
        
        public LevelSelectScreenView(FrontEndSection section) : base(section, "LevelSelectScreenView")
        {
            // Exposes the base class's Section under the FrontEndSection name.
            FrontEndSection = Section;
        }

        protected override object PrefabKey => Generated._Assets._Menus.LevelSelect.LevelSelectScreen;

        protected override IEnumerator LoadAllContent()
        {
            Future<CarouselSettingObject> future = AssetManager.LoadAsync <CarouselSettingObject> 
                (Generated._Assets.Carousel.LevelCarouselSettings, this);
            // Each yield waits for its load to complete before the future's Value is read.
            yield return future;

            _displaySettings = future.Value.GetData();

            Future<Dictionary<object, Sprite>> futureTitleSprites = GameGlobals.AssetManager.LoadGroupAsync<Generated._Assets.LevelSelectIcons, Sprite>(this);
            yield return futureTitleSprites;

            // The array length comes from the number of loaded sprites, and slot i holds the
            // sprite for the i-th value that Enum.GetValues returns for LevelSelectIcons, not the
            // i-th dictionary entry.
            Model.LevelTitleSprites = new Sprite[futureTitleSprites.Value.Count];
            Array iconsEnum = Enum.GetValues(typeof(Generated._Assets.LevelSelectIcons));
            for (int i = 0; i < Model.LevelTitleSprites.Length; i++)
            {
                Model.LevelTitleSprites[i] = futureTitleSprites.Value[iconsEnum.GetValue(i)];
            }
            
            Future<Dictionary<object, Sprite>> futureLevelBackgroundSprites = GameGlobals.AssetManager.LoadGroupAsync<Generated._Assets._Menus._LevelSelect.StadiumBackgrounds, Sprite>(this);
            yield return futureLevelBackgroundSprites;
            
            // Background sprites are indexed the same way, against the StadiumBackgrounds values.
            Model.LevelBackgroundSprites = new Sprite[futureLevelBackgroundSprites.Value.Count];
            Array backgroundEnum = Enum.GetValues(typeof(Generated._Assets._Menus._LevelSelect.StadiumBackgrounds));
            for (int i = 0; i < Model.LevelBackgroundSprites.Length; i++)
            {
                Model.LevelBackgroundSprites[i] = futureLevelBackgroundSprites.Value[backgroundEnum.GetValue(i)];
            }
            
            // The base content load runs last, once both sprite arrays on the model are set.
            yield return base.LoadAllContent();
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            _carouselView = new CarouselView(this, Generated._Assets.Carousel.LevelSelectCarousel);
            
            // One carousel item is made per stadium, and each is built through
            // itemPresenterCreator.
            _carousel = new CarouselPresenter(_carouselView, _displaySettings, MetaData.Instance.StadiumData.Count, 
                itemPresenterCreator);
        }

        protected override void PostLoad()
        {
            base.PostLoad();
            new LevelSelectScreenLayout(Physical.GameObject).BackButton.onClick.AddListener(onBackButtonPressed);
            
            _carousel.InstantiateViews();
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            _carousel.EnteredScreen();
            // Scans from the last card down and stops at the first match: the highest-index
            // stadium that is unlocked and whose entry fee is strictly below the player's soft
            // currency. Example: with fees 0, 100 and 500, all unlocked, and 300 currency, index 2
            // fails and the carousel goes to index 1. With no match, no GotoIndex call is made.
            for (int i = _itemPresenters.Count - 1; i >= 0; i--)
            {
                if (_itemPresenters[i].StadiumData.EntryFee <
                    Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) &&
                    Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumsUnlocked.Contains(_itemPresenters[i].StadiumData.ID))
                {
                    _carousel.GotoIndex(i);
                    break;
                }
            }
            HighlightedButton.ExitedMenu();
        }

        public override void HandleInput()
        {
            _carousel.HandleInput();
        }

        private CarouselItemPresenter itemPresenterCreator(int itemIndex)
        {
            // The title sprite and tint are both looked up by itemIndex, so itemIndex must be
            // within LevelTitleSprites and the stadium data.
            LevelSelectCarouselItemView itemView = new LevelSelectCarouselItemView(
                this, _carouselView, Model.LevelTitleSprites[itemIndex],
                Generated.Meta.Data.Stadiums_Game.Data[itemIndex].Colour.ToUnityColour());
            // The presenter gets the stadium at the same index in AllStadiums, and also the screen
            // itself.
            LevelSelectCarouselItemPresenter itemPresenter = new LevelSelectCarouselItemPresenter(itemView,
                MetaData.Instance.AllStadiums[itemIndex], itemIndex, this);
            _itemPresenters.Add(itemPresenter);
            return itemPresenter;
        }
        
        private void onLevelOneButtonPressed()
        {
            LevelOneButtonPressed?.Invoke();
        }

        private void onBackButtonPressed()
        {
            BackButtonPressed?.Invoke();
        }

        private void popUpGotoShopButtonPressed()
        {
            Section.TransitionToScreen(FrontEndScreenType.Shop);
        }
    }
}
