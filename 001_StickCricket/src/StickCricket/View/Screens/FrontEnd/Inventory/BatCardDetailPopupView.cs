/*
 * Popup showing one bat card's stats and letting the player upgrade it with soft currency or put
 * it into the deck. PostInstantiate builds the embedded card view, wires the upgrade and use
 * buttons and creates the effectiveness graph; SetupCardPopup then fills everything from the bat's
 * stats table. The stats table is indexed by level: entry CardLevel - 1 is the current level,
 * entry CardLevel is the next, and the last entry is the maximum. UpgradeCard spends coins, levels
 * the card, redraws the popup and raises CardUpgraded. Pressing use raises CardSelected and swaps
 * the use button for its selected replacement.
 */
using System;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Inventory;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Screens.PopUps.GoPopUp;
using StickCricket.View.Screens.Inventory;
using TMPro;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

using _Assets = StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using static StickCricket.Generated._Assets._Menus.Inventory;

using StickCricket.View.Flow;
using PriveZa.Screens.Presenter;
using StickCricket.Logic.Utility.Analytics;

using StickCricket.Logic.Screens.PopUps;

namespace StickCricket.View.Screens.FrontEnd.Inventory
{
    public class BatCardDetailPopupView : ScreenPhysical, ICardDetailPopupView
    {
        private InventoryCardData _activeCardData;

        private BatCardDetailPopupLayout _layout;
        private BaseCardView _insertedCardView;

        private EffectivenessGraphView _effectivenessGraphView;

        public event Action<uint> CardUpgraded;
        public event Action<uint> CardSelected;

        public BatCardDetailPopupView(Scope scope) : base(scope)
        {
            // The card view is created here but only instantiated and parented in PostInstantiate,
            // once the layout exists.
            _insertedCardView = new BaseCardView(scope, CardType.Bat, true);
        }

        protected override object PrefabKey => CardBatDetail;

        public Physical ViewPhysical => this;

        public uint CardID => _activeCardData.CardID;

        /// <summary>
        /// Must run before SetupCardPopup, which uses the layout and the graph view created here.
        /// </summary>
        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<BatCardDetailPopupLayout>();

            _insertedCardView.Instantiate();
            _insertedCardView.AnchorBaseCardToParent(_layout.CardLayoutParent);

            _layout.UpgradeButton.onClick.AddListener(UpgradeCard);
            _layout.UseButton.onClick.AddListener(onSelectCardPressed);

            _effectivenessGraphView = new EffectivenessGraphView(_layout.EffectivenessGraphLayout);
        }

        /// <summary>
        /// Can be called again on the same instance; UpgradeCard does this to redraw after a
        /// level-up.
        /// </summary>
        public void SetupCardPopup(InventoryCardData cardData) {
            _activeCardData = cardData;

            _insertedCardView.SetupCard(cardData);

            uint batID = cardData.CardData.ItemID;

            Bat bat = MetaData.Instance.Bats[batID];
            BatStats stats = MetaData.Instance.BatStats[batID];

            //current levels stats
            BatStatsEntry currentLevelStats = stats.Entries[cardData.CardLevel - 1];
            // Entry CardLevel - 1 holds the current level's stats, so level 1 reads entry 0; the
            // last entry supplies the max bars.
            BatStatsEntry maxedCardStats = stats.Entries[stats.Entries.Count - 1];

            _layout.SpecialShotText.text = bat.SpecialShot;

            // At or beyond the last level there is no next entry, so upgrade previews are zeroed
            // and only the current bars are shown.
            if(cardData.CardLevel >= stats.Entries.Count) {
                showMaxedCardDisplay(currentLevelStats);

                // Stats are read as percentages; a value of 75 fills the bar to 0.75.
                _layout.CurrentSlowFill.fillAmount  = currentLevelStats.Slow        / 100f;
                _layout.CurrentFastFill.fillAmount  = currentLevelStats.Fast        / 100f;
                _layout.CurrentSpinFill.fillAmount  = currentLevelStats.FingerSpin  / 100f;
                _layout.CurrentSwingFill.fillAmount = currentLevelStats.InSwing     / 100f;
                _layout.CurrentMediumFill.fillAmount= currentLevelStats.Medium      / 100f;

                _layout.UpgradeFastFill.fillAmount  = 0;
                _layout.UpgradeMediumFill.fillAmount= 0;
                _layout.UpgradeSlowFill.fillAmount  = 0;
                _layout.UpgradeSpinFill.fillAmount  = 0;
                _layout.UpgradeSwingFill.fillAmount = 0;
            }
            else {
                //upgradeable stats
                BatStatsEntry upgradeStats = stats.Entries[cardData.CardLevel];

                // The next entry's cost; the label turns red when the player's soft currency is
                // below it, though it is shown either way.
                _layout.UpgradeCostText.text = upgradeStats.CardCost.ToString();

                if(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) >= upgradeStats.CardCost) {
                    _layout.UpgradeCostText.color = Color.white;
                }
                else {
                    _layout.UpgradeCostText.color = Color.red;
                }

                // The odds text shows only when the next entry has display text for it.
                if(!string.IsNullOrEmpty(upgradeStats.SpecialShotProbability_Display)) {
                    _layout.SpecialShotOddsText.gameObject.SetActive(true);
                    _layout.SpecialShotOddsText.text = upgradeStats.SpecialShotProbability_Display;
                }
                else {
                    _layout.SpecialShotOddsText.gameObject.SetActive(false);
                }

                // Both fills are ratios of upgrade counts: with 2 upgrades now, 3 at the next
                // level and 5 in total, the bars are 0.4 and 0.6.
                int currentSpecialShotUpgrade = stats.GetUpgradeNumberForSpecialShot(cardData.CardLevel);
                int nextSpecialShotUpgrade = stats.GetUpgradeNumberForSpecialShot(cardData.CardLevel + 1);

                //Get the total upgrades available;
                int totalUpgrades = stats.GetUpgradeNumberForSpecialShot(stats.Entries.Count);

                //set the fill
                _layout.SpecialShotOddsFillImage.fillAmount = (float)currentSpecialShotUpgrade / (float)totalUpgrades;
                _layout.SpecialShotOddsFillNextLevelImage.fillAmount = (float)nextSpecialShotUpgrade / (float)totalUpgrades;

                if(!string.IsNullOrEmpty(upgradeStats.Timing_Display)) {
                    _layout.TimingImprovementText.gameObject.SetActive(true);
                    _layout.TimingImprovementText.text = upgradeStats.Timing_Display;
                }
                else {
                    _layout.TimingImprovementText.gameObject.SetActive(false);
                }

                int currentTimingUpgrade = stats.GetUpgradeNumberForTiming(cardData.CardLevel);
                int nextTimingUpgrade = stats.GetUpgradeNumberForTiming(cardData.CardLevel + 1);

                //Get the total upgrades available;
                int totalTimingUpgrades = stats.GetUpgradeNumberForTiming(stats.Entries.Count);

                //set the fill
                _layout.TimingImprovementFillImage.fillAmount = (float)currentTimingUpgrade / (float)totalTimingUpgrades;
                _layout.TimingImprovementFillNextLevelImage.fillAmount = (float)nextTimingUpgrade / (float)totalTimingUpgrades;

                // The upgrade button and next-level previews appear only once enough cards are
                // collected, for example 10 of 10.
                if(cardData.CardsCollected >= upgradeStats.CardUpgrade) {
                    _layout.UpgradeButton.gameObject.SetActive(true);

                    _effectivenessGraphView.UpdateEffectivenessGraph(currentLevelStats, upgradeStats);

                    _layout.UpgradeFastFill.fillAmount      = upgradeStats.Fast             / 100f;
                    _layout.UpgradeMediumFill.fillAmount    = upgradeStats.Medium           / 100f;
                    _layout.UpgradeSlowFill.fillAmount      = upgradeStats.Slow             / 100f;
                    _layout.UpgradeSpinFill.fillAmount      = upgradeStats.FingerSpin       / 100f;
                    _layout.UpgradeSwingFill.fillAmount     = upgradeStats.InSwing          / 100f;
                }
                else {
                    // Without enough cards, the texts and next-level fills set just above are
                    // hidden or cleared again, while the current fills stay.
                    _layout.UpgradeButton.gameObject.SetActive(false);
                    _layout.SpecialShotOddsText.gameObject.SetActive(false);
                    _layout.SpecialShotOddsFillNextLevelImage.fillAmount = 0;
                    _layout.TimingImprovementText.gameObject.SetActive(false);
                    _layout.TimingImprovementFillNextLevelImage.fillAmount = 0;

                    _effectivenessGraphView.UpdateEffectivenessGraph(currentLevelStats, null);

                    _layout.UpgradeFastFill.fillAmount      = 0;
                    _layout.UpgradeMediumFill.fillAmount    = 0;
                    _layout.UpgradeSlowFill.fillAmount      = 0;
                    _layout.UpgradeSpinFill.fillAmount      = 0;
                    _layout.UpgradeSwingFill.fillAmount     = 0;
                }

                _layout.CurrentSlowFill.fillAmount  = currentLevelStats.Slow        / 100f;
                _layout.CurrentFastFill.fillAmount  = currentLevelStats.Fast        / 100f;
                _layout.CurrentSpinFill.fillAmount  = currentLevelStats.FingerSpin  / 100f;
                _layout.CurrentSwingFill.fillAmount = currentLevelStats.InSwing     / 100f;
                _layout.CurrentMediumFill.fillAmount= currentLevelStats.Medium      / 100f;
            }

            // A card already in the deck shows the selected replacement instead of the use button.
            if(cardData.IsInDeck) {
                _layout.UseButton.gameObject.SetActive(false);
                _layout.SelectedButtonReplacement.gameObject.SetActive(true);
            }
            else {
                _layout.UseButton.gameObject.SetActive(true);
                _layout.SelectedButtonReplacement.gameObject.SetActive(false);
            }

            // The max bars always come from the last stats entry, whatever the level.
            _layout.MaxFastFill.fillAmount      = maxedCardStats.Fast           / 100f;
            _layout.MaxMediumFill.fillAmount    = maxedCardStats.Medium         / 100f;
            _layout.MaxSlowFill.fillAmount      = maxedCardStats.Slow           / 100f;
            _layout.MaxSpinFill.fillAmount      = maxedCardStats.FingerSpin     / 100f;
            _layout.MaxSwingFill.fillAmount     = maxedCardStats.InSwing        / 100f;
        }

        /// <summary>
        /// Checks only soft currency; the card-count condition is applied by SetupCardPopup when it
        /// decides whether to show the button.
        /// </summary>
        public void UpgradeCard() {
            uint batid = _activeCardData.CardData.ItemID;

            BatStats stats = MetaData.Instance.BatStats[batid];

            // Cost of the next level, from entry CardLevel, the same entry used for the cost
            // label.
            long upgradeCost = (long)stats.Entries[_activeCardData.CardLevel].CardCost;

            if(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) >= upgradeCost) {
                CardInventoryDataModel cid = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
                // The level-up happens before the redraw, so SetupCardPopup reads the card's new
                // level from the model's owned cards.
                cid.LevelUpCard(_activeCardData.CardType, _activeCardData.CardID);

                Globals.ConsumablesManager.SubtractConsumable(ConsumableType.SoftCurrency, (int)upgradeCost);

                AnalyticsUtility.LogCurrencyBurned(ConsumableType.SoftCurrency, _activeCardData.CardData.Name, (int)upgradeCost);

                SetupCardPopup(cid.OwnedCards[_activeCardData.CardID]);

                // Raised after the redraw, so listeners see a popup that already shows the new
                // level.
                CardUpgraded?.Invoke(_activeCardData.CardID);
            }
            else {
                // When coins are short, a Go popup offers a trip to the shop, opening its
                // soft-currency section before switching screens.
                GoPopUpScreenPresenter goPopUp = (GoPopUpScreenPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.Go);

                goPopUp.SetUI(NotEnoughCoinsPopUpTitle, NotEnoughCoinsPopUpMessage, () => {
                    Globals.PlayerData.GetDataModel<ShopScreenModel>().GotoSoft();
                    Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.Shop);

                    return;
                });

                Globals.PopUps.Show(PopUpScreenType.Go);
            }
        }

        /// <summary>
        /// Called with the current level's entry; it fills the special-shot and timing bars fully
        /// and clears their next-level parts.
        /// </summary>
        private void showMaxedCardDisplay(BatStatsEntry maxedCardStats) {
            _layout.UpgradeButton.gameObject.SetActive(false);
            _layout.SpecialShotOddsText.gameObject.SetActive(false);
            _layout.SpecialShotOddsFillImage.fillAmount = 1.0f;
            _layout.SpecialShotOddsFillNextLevelImage.fillAmount = 0;
            _layout.TimingImprovementText.gameObject.SetActive(false);
            _layout.TimingImprovementFillImage.fillAmount = 1.0f;
            _layout.TimingImprovementFillNextLevelImage.fillAmount = 0;

            _effectivenessGraphView.UpdateEffectivenessGraph(maxedCardStats, null);
        }

        /// <summary>
        /// Swaps the buttons at once instead of waiting for a later SetupCardPopup to read
        /// IsInDeck.
        /// </summary>
        private void onSelectCardPressed() {
            CardSelected?.Invoke(_activeCardData.CardID);
            _layout.UseButton.gameObject.SetActive(false);
            _layout.SelectedButtonReplacement.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only toggles the use button; the selected replacement keeps whatever state it had.
        /// </summary>
        public void SetUseButtonActive(bool active) {
            _layout.UseButton.gameObject.SetActive(active);
        }


        /// <summary>
        /// Title and message used by the not-enough-coins popup in UpgradeCard.
        /// </summary>
        private const string NotEnoughCoinsPopUpTitle = "Not Enough Cash!";
        private const string NotEnoughCoinsPopUpMessage = "You don't have enough cash!\n\nGo to Shop?";
        static Action nf;
    }
}
