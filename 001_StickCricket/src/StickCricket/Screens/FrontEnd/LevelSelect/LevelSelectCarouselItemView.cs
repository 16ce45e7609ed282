/*
 * Builds one level-select carousel card from a prefab and fills it with a stadium's figures. The
 * constructor only stores the title sprite and tint. PostInstantiate reads GameObject to cache the
 * layout's widgets, wire the info and ad buttons to events and apply the stored sprite and tint.
 * After that, the owner calls SetUI for an unlocked stadium or SetLockedUI for a locked one, and
 * each switches the locked and unlocked groups to match. Button clicks reach subscribers through
 * InfoButtonPressed and AdButtonPressed.
 */
using System;
using Tech.Unity;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta;
using StickCricket.View.Screens.View;
using UnityEngine;
using UnityEngine.UI;
using Tech.General;
using TMPro;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.Screens;
using StickCricket.View.Core;
using StickCricket.View.Screens.Carousels;
using Tech.Flow;

namespace StickCricket.Screens.FrontEnd.LevelSelect
{
    /// <summary>
    /// Class represents the UI around the the level select image i.e. title and level button.
    /// </summary>
    internal class LevelSelectCarouselItemView : CarouselItemView
    {
        public event Action InfoButtonPressed;

        public event Action AdButtonPressed;

        private LevelSelectCarouselLayout _layout;

        private Button _adWatchButton;

        private TextMeshProUGUI _costText;

        private TextMeshProUGUI _softRewardsText;

        private Sprite _graphicSprite;

        private Color _tintColor;

        /// <summary>
        /// The sprite and tint are held in fields until PostInstantiate, because the layout they
        /// are applied to is only looked up there.
        /// </summary>
        public LevelSelectCarouselItemView(Scope scope, CarouselView carousel, Sprite graphic, Color tint) : base(scope, carousel)
        {
            _graphicSprite = graphic;
            _tintColor = tint;
        }

        protected override object PrefabKey => Generated._Assets.Carousel.LevelSelectCarouselItem;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
            // Every later _layout access in this class depends on this lookup, so SetUI and
            // SetLockedUI can only run after PostInstantiate.
            _layout = GameObject.GetComponent<LevelSelectCarouselLayout>();
            _costText = _layout.SoftEntryText;
            _softRewardsText = _layout.SoftWinText;
            _adWatchButton = _layout.AdWatchButton;
            _adWatchButton.onClick.AddListener(adWatchButtonPressed);
            _layout.InfoButton.onClick.AddListener(onInfoButtonPressed);
            _layout.TitleImage.sprite = _graphicSprite;
            _layout.ColoredPanel.color = _tintColor;
        }

        public void SetUI(Stadium stadiumData)
        {
            _layout.UnlockedGameObject.SetActive(true);
            _layout.LockedGameObject.SetActive(false);
            _costText.text = stadiumData.EntryFee.ToString();
            _softRewardsText.text = stadiumData.Prize.ToString();
            _layout.TrophyWinText.text = "+" + stadiumData.TrophiesWin.ToString();
            _layout.TrophyLoseText.text = "-" + stadiumData.TrophiesLoss.ToString();
            // Example: with 50 soft currency and an entry fee of 100, canAfford is false, so the
            // cost turns red and the ad button appears, but only for the stadium whose ID is 0.
            // With 100 or more, the cost is white and the ad button is hidden.
            bool canAfford = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) >= stadiumData.EntryFee;
            _adWatchButton.gameObject.SetActive(!canAfford && stadiumData.ID == 0);
            _costText.color = canAfford ? Color.white : Color.red;
            // Example: 3 earned stars out of a MaxTrophies of 10 shows "3 / 10". The float cast
            // below makes the division floating-point, so the fill is 0.3.
            _layout.TrophyCapText.text = $"{Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumEarnedStars[stadiumData.ID]} / {stadiumData.MaxTrophies}";
            _layout.TrophyCapFill.fillAmount = (float) Globals.PlayerData.GetDataModel<MetaDataModel>().StadiumEarnedStars[stadiumData.ID] / stadiumData.MaxTrophies;
            // Titles are 1-based, so ID 0 is shown as "STADIUM 1".
            _layout.StadiumTitleText.text = "STADIUM " + (stadiumData.ID + 1);
        }
        
        /// <summary>
        /// Only the locked group is made visible, and the unlocked-only texts are left as they were
        /// behind the hidden group.
        /// </summary>
        public void SetLockedUI(int requiredTrophies, string stadiumName, int stadiumID)
        {
            _layout.UnlockedGameObject.SetActive(false);
            _layout.LockedGameObject.SetActive(true);
            _layout.StadiumTitleText.text = "STADIUM " + (stadiumID + 1);
            _layout.TrophiesNeededToUnlockText.text = requiredTrophies.ToString();
        }

        /// <summary>
        /// Info clicks play the button sound before raising their event, while ad clicks only raise
        /// theirs.
        /// </summary>
        private void onInfoButtonPressed()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.button, Scope);
            InfoButtonPressed?.Invoke();
        }
        
        private void adWatchButtonPressed()
        {
            AdButtonPressed?.Invoke();
        }
    }
}
