/*
 * Shows one bowler card in detail: the card art, the name, the accuracy and special-ball text, bar
 * fills for the current, next and maximum levels, and an upgrade button with its cash cost.
 * PostInstantiate must run first, since it fetches the layout, places the embedded card view and
 * wires the Use and Upgrade buttons. SetupCardPopup then fills every widget from the card data and
 * the bowler tables in MetaData. An upgrade spends soft currency, levels the card in the inventory
 * model and re-runs SetupCardPopup on the refreshed card; when cash is short it offers a jump to
 * the shop instead. Containers listen to CardUpgraded and CardSelected, which both carry the card
 * ID.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
	using System;
	using StickCricket.Generated._Assets._Menus;
	using _Assets = StickCricket.Generated._Assets;
	using StickCricket.Logic.Consumables;
	using StickCricket.Logic.Core;
	using StickCricket.Logic.Data;
	using StickCricket.Logic.Meta;
	using StickCricket.Logic.Meta.Data.Bowlers;
	using StickCricket.Logic.Meta.Data.Cards;
	using StickCricket.Logic.Screens;
	using StickCricket.Logic.Screens.FrontEnd.Inventory;
	using StickCricket.Logic.Screens.FrontEnd.Shop;
	using StickCricket.Logic.Screens.PopUps;
	using StickCricket.Logic.Screens.PopUps.GoPopUp;
	using StickCricket.Logic.Utility.Analytics;
	using StickCricket.View.Screens.Inventory;
	using Tech.Unity;
	using UnityEngine;
	using UnityEngine.UI;
	using StickCricket.View.Flow;

	public class BowlerCardDetailPopupView : ScreenPhysical, ICardDetailPopupView
	{
		// Not Enough Coins Pop Up
		private const string NotEnoughCoinsPopUpTitle = "Not Enough Cash!";
		private const string NotEnoughCoinsPopUpMessage = "You don't have enough cash!\n\nGo to Shop?";
		
		public event Action<uint> CardUpgraded;
		public event Action<uint> CardSelected;
		
		/// <summary>
		/// Card shown by the last SetupCardPopup call; CardID and UpgradeCard both read it, so
		/// neither works before the first setup.
		/// </summary>
		private InventoryCardData         _activeCardData;
		private BowlerCardDetailPopupLayout _layout;
		private BaseCardView              _insertedCardView;

		public BowlerCardDetailPopupView(Scope scope) : base(scope, SortingLayers.ScreenPhysical)
		{
			// The card view is only built here; it gets its GameObject in PostInstantiate.
			_insertedCardView = new BaseCardView(scope, CardType.Bowler, true);
		}

		protected override object PrefabKey
		{
			get { return _Assets._Menus.Inventory.CardBowlerDetail; }
		}
		
		public Physical ViewPhysical
		{
			get { return this; }
		}

		public uint CardID
		{
			get { return _activeCardData.CardID; }
		}

		protected override void PostInstantiate()
		{
			base.PostInstantiate();
			
			// Every later method reaches the widgets through this layout component, so
			// SetupCardPopup can't be called before instantiation.
			_layout = GameObject.GetComponent<BowlerCardDetailPopupLayout>();
			
			_insertedCardView.Instantiate();
			_insertedCardView.AnchorBaseCardToParent(_layout.CardLayoutParent);

			_layout.UseButton.onClick.AddListener(onSelectCardPressed);
			_layout.UpgradeButton.onClick.AddListener(UpgradeCard);
		}

		public void SetupCardPopup(InventoryCardData cardData)
		{
			_activeCardData = cardData;
			
			_insertedCardView.SetupCard(cardData, false);
			
			uint bowlerId = cardData.CardData.ItemID;
			Bowler bowler = MetaData.Instance.Bowlers[bowlerId];
			BowlerStats bowlerStats = MetaData.Instance.BowlerStats[bowlerId];
			// CardLevel counts from 1 while Entries counts from 0, so the current level's entry
			// sits one index lower. With five entries and level 3, the current entry is
			// Entries[2], the upgrade target is Entries[3] and the max is Entries[4].
			BowlerStatsEntry currentLevelStats = bowlerStats.Entries[cardData.CardLevel - 1];
			BowlerStatsEntry maxLevelStats = bowlerStats.Entries[bowlerStats.Entries.Count - 1];
			
			_layout.BowlerNameText.text = bowler.Name;
			_layout.AccuracyText.text = bowler.BowlerAccuracy;
			_layout.SpecialBallText.text = bowler.SpecialDescription;

			// A card at or past the last entry has nothing left to upgrade to, and reading
			// Entries[CardLevel] as the other branch does would run off the end of the list.
			if (cardData.CardLevel >= bowlerStats.Entries.Count)
			{
				showMaxedCardDisplay(currentLevelStats);
				
				// Current Card Level
				_layout.CurrentSlowFill.fillAmount = currentLevelStats.Slow / 100f;
				_layout.CurrentFastFill.fillAmount = currentLevelStats.Fast / 100f;
				_layout.CurrentSpinFill.fillAmount = currentLevelStats.FingerSpin / 100f;
				_layout.CurrentSwingFill.fillAmount = currentLevelStats.InSwing / 100f;
				_layout.CurrentMediumFill.fillAmount = currentLevelStats.Medium / 100f;

				// A maxed card shows no upgrade preview, so every upgrade bar is emptied.
				_layout.UpgradeFastFill.fillAmount = 0;
				_layout.UpgradeMediumFill.fillAmount = 0;
				_layout.UpgradeSlowFill.fillAmount = 0;
				_layout.UpgradeSpinFill.fillAmount = 0;
				_layout.UpgradeSwingFill.fillAmount = 0;
			}
			else
			{
				// Entries[CardLevel] is the next level's entry. Its CardCost is the cash price and
				// its CardUpgrade is the number of collected cards needed.
				BowlerStatsEntry cardUpgradeStatsEntry = bowlerStats.Entries[cardData.CardLevel];
				_layout.UpgradeCostText.text = cardUpgradeStatsEntry.CardCost.ToString();
				// The cost turns red when the player can't afford it, but the button's visibility
				// below depends only on collected cards, and UpgradeCard checks the cash again
				// when pressed.
				if (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) >= cardUpgradeStatsEntry.CardCost)
				{
					_layout.UpgradeCostText.color = Color.white;
				}
				else
				{
					_layout.UpgradeCostText.color = Color.red;
				}

				// An empty display string hides the label rather than showing it blank.
				if (!string.IsNullOrEmpty(cardUpgradeStatsEntry.BallSpeedRange_Display))
				{
					_layout.BallSpeedRangeText.gameObject.SetActive(true);
					_layout.BallSpeedRangeText.text = cardUpgradeStatsEntry.BallSpeedRange_Display;
				}
				else
				{
					_layout.BallSpeedRangeText.gameObject.SetActive(false);
				}
				// Each bar is the upgrade count at a level divided by the count at the final
				// level, which is Entries.Count. If GetUpgradeNumberForSpeed gave 2 now, 3 next
				// and 4 at the last level, the bars would fill 0.5 and 0.75.
				int upgradeNumberForSpeed = bowlerStats.GetUpgradeNumberForSpeed(cardData.CardLevel);
				int nextUpgradeNumberForSpeed = bowlerStats.GetUpgradeNumberForSpeed(cardData.CardLevel + 1);
				int totalUpgradeNumberForSpeed = bowlerStats.GetUpgradeNumberForSpeed(bowlerStats.Entries.Count);
				_layout.BallSpeedRangeFillImage.fillAmount = upgradeNumberForSpeed / (float)totalUpgradeNumberForSpeed;
				_layout.BallSpeedRangeFillNextLevelImage.fillAmount = nextUpgradeNumberForSpeed / (float)totalUpgradeNumberForSpeed;

				if (!string.IsNullOrEmpty(cardUpgradeStatsEntry.Timing_Display))
				{
					_layout.TimingDifficultyText.gameObject.SetActive(true);
					_layout.TimingDifficultyText.text = cardUpgradeStatsEntry.Timing_Display;
				}
				else
				{
					_layout.TimingDifficultyText.gameObject.SetActive(false);
				}
				int upgradeNumberForTiming = bowlerStats.GetUpgradeNumberForTiming(cardData.CardLevel);
				int nextUpgradeNumberForTiming = bowlerStats.GetUpgradeNumberForTiming(cardData.CardLevel + 1);
				int totalUpgradeNumberForTiming = bowlerStats.GetUpgradeNumberForTiming(bowlerStats.Entries.Count);
				_layout.TimingDifficultyFillImage.fillAmount = upgradeNumberForTiming / (float)totalUpgradeNumberForTiming;
				_layout.TimingDifficultyFillNextLevelImage.fillAmount = nextUpgradeNumberForTiming / (float)totalUpgradeNumberForTiming;

				if (!string.IsNullOrEmpty(cardUpgradeStatsEntry.SpecialBallProbability_Display))
				{
					_layout.SpecialBallOddsText.gameObject.SetActive(true);
					_layout.SpecialBallOddsText.text = cardUpgradeStatsEntry.SpecialBallProbability_Display;					
				}
				else
				{
					_layout.SpecialBallOddsText.gameObject.SetActive(false);
				}
				int upgradeNumberForSpecial = bowlerStats.GetUpgradeNumberForSpecialBallProbability(cardData.CardLevel);
				int nextUpgradeNumberForSpecial = bowlerStats.GetUpgradeNumberForSpecialBallProbability(cardData.CardLevel + 1);
				int totalUpgradeNumberForSpecial = bowlerStats.GetUpgradeNumberForSpecialBallProbability(bowlerStats.Entries.Count);
				_layout.SpecialBallOddsFillImage.fillAmount = upgradeNumberForSpecial / (float)totalUpgradeNumberForSpecial;
				_layout.SpecialBallOddsFillNextLevelImage.fillAmount = nextUpgradeNumberForSpecial / (float)totalUpgradeNumberForSpecial;

				// The upgrade preview and button appear only once CardsCollected reaches the next
				// entry's CardUpgrade.
				if (cardData.CardsCollected >= cardUpgradeStatsEntry.CardUpgrade)
				{
					// CanUpgrade
					_layout.UpgradeButton.gameObject.SetActive(true);
					_layout.SelectedButtonReplacement.SetActive(false);

					_layout.UpgradeFastFill.fillAmount = cardUpgradeStatsEntry.Fast / 100f;
					_layout.UpgradeMediumFill.fillAmount = cardUpgradeStatsEntry.Medium / 100f;
					_layout.UpgradeSlowFill.fillAmount = cardUpgradeStatsEntry.Slow / 100f;
					_layout.UpgradeSpinFill.fillAmount = cardUpgradeStatsEntry.FingerSpin / 100f;
					_layout.UpgradeSwingFill.fillAmount = cardUpgradeStatsEntry.InSwing / 100f;
				}
				else
				{
					// Can't upgrade
					_layout.UpgradeButton.gameObject.SetActive(false);
					// This branch overrides what the shared code above set: it hides the labels
					// and zeroes every next-level fill, so it must stay after those assignments,
					// while the current-level progress fills set above remain.
					_layout.SelectedButtonReplacement.SetActive(true);
					_layout.BallSpeedRangeText.gameObject.SetActive(false);
					_layout.BallSpeedRangeFillNextLevelImage.fillAmount = 0;
					_layout.SpecialBallOddsText.gameObject.SetActive(false);
					_layout.SpecialBallOddsFillNextLevelImage.fillAmount = 0;
					_layout.TimingDifficultyText.gameObject.SetActive(false);
					_layout.TimingDifficultyFillNextLevelImage.fillAmount = 0;

					_layout.UpgradeFastFill.fillAmount = 0;
					_layout.UpgradeMediumFill.fillAmount = 0;
					_layout.UpgradeSlowFill.fillAmount = 0;
					_layout.UpgradeSpinFill.fillAmount = 0;
					_layout.UpgradeSwingFill.fillAmount = 0;
				}
				
				// Current Card Level
				_layout.CurrentSlowFill.fillAmount = currentLevelStats.Slow / 100f;
				_layout.CurrentFastFill.fillAmount = currentLevelStats.Fast / 100f;
				_layout.CurrentSpinFill.fillAmount = currentLevelStats.FingerSpin / 100f;
				_layout.CurrentSwingFill.fillAmount = currentLevelStats.InSwing / 100f;
				_layout.CurrentMediumFill.fillAmount = currentLevelStats.Medium / 100f;

			}

			// Max Card Level
			_layout.MaxFastFill.fillAmount = maxLevelStats.Fast / 100f;
			_layout.MaxMediumFill.fillAmount = maxLevelStats.Medium / 100f;
			_layout.MaxSlowFill.fillAmount = maxLevelStats.Slow / 100f;
			_layout.MaxSpinFill.fillAmount = maxLevelStats.FingerSpin / 100f;
			_layout.MaxSwingFill.fillAmount = maxLevelStats.InSwing / 100f;
		}

		/// <summary>
		/// Used for cards at the last level: it hides the upgrade button and the stat labels, fills
		/// the three progress bars fully and clears their next-level overlays.
		/// </summary>
		private void showMaxedCardDisplay(BowlerStatsEntry maxedCardStats)
		{
			_layout.UpgradeButton.gameObject.SetActive(false);
			_layout.SelectedButtonReplacement.SetActive(true);
			_layout.BallSpeedRangeText.gameObject.SetActive(false);
			_layout.BallSpeedRangeFillImage.fillAmount = 1;
			_layout.BallSpeedRangeFillNextLevelImage.fillAmount = 0;
			_layout.SpecialBallOddsText.gameObject.SetActive(false);
			_layout.SpecialBallOddsFillImage.fillAmount = 1;
			_layout.SpecialBallOddsFillNextLevelImage.fillAmount = 0;
			_layout.TimingDifficultyText.gameObject.SetActive(false);
			_layout.TimingDifficultyFillImage.fillAmount = 1;
			_layout.TimingDifficultyFillNextLevelImage.fillAmount = 0;
		}
		
		public void UpgradeCard()
		{
			uint bowlerId = _activeCardData.CardData.ItemID;
			BowlerStats bowlerStats = MetaData.Instance.BowlerStats[bowlerId];
			// The price is that of the next level, the same entry SetupCardPopup shows as the
			// cost.
			BowlerStatsEntry cardUpgradeStatsEntry = bowlerStats.Entries[_activeCardData.CardLevel];
			
			// Cash is checked again here because the button can be visible when the player can't
			// afford the upgrade.
			if (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) >= cardUpgradeStatsEntry.CardCost)
			{
				CardInventoryDataModel dataModel = Globals.PlayerData.GetDataModel<CardInventoryDataModel>();
				dataModel.LevelUpCard(_activeCardData.CardType, _activeCardData.CardID);
				Globals.ConsumablesManager.SubtractConsumable(ConsumableType.SoftCurrency, (int)cardUpgradeStatsEntry.CardCost);
				AnalyticsUtility.LogCurrencyBurned(ConsumableType.SoftCurrency, _activeCardData.CardData.Name, (int)cardUpgradeStatsEntry.CardCost);
				// OwnedCards is read again so that the popup and _activeCardData hold the
				// levelled-up card; the event fires afterwards, so listeners see the refreshed
				// popup.
				SetupCardPopup(dataModel.OwnedCards[_activeCardData.CardID]);
				CardUpgraded?.Invoke(_activeCardData.CardID);
			}
			else
			{
				// With too little cash, the shared Go popup gets a title, a message, a "GO" label
				// and an action. The action switches the shop to its soft-currency section and
				// moves the current section to the Shop screen, and Show then displays the popup.
				GoPopUpScreenPresenter popup = ((GoPopUpScreenPresenter)Globals.PopUps.GetPopUp(PopUpScreenType.Go));
				popup.SetUI(NotEnoughCoinsPopUpTitle, NotEnoughCoinsPopUpMessage,
					()=>
					{
						Globals.PlayerData.GetDataModel<ShopScreenModel>().GotoSoft();
						Globals.SectionController.CurrentSection.TransitionToScreen((int)Logic.Screens.FrontEnd.FrontEndScreenType.Shop, false);

					},
					"GO");
				Globals.PopUps.Show(PopUpScreenType.Go);
			}
		}

		private void onSelectCardPressed()
		{
			// Raises CardSelected with the shown card's ID before showing the
			// SelectedButtonReplacement object; the containing views decide what selecting does.
			CardSelected?.Invoke(_activeCardData.CardID);
			_layout.SelectedButtonReplacement.gameObject.SetActive(true);
		}

		public void SetUseButtonActive(bool active)
		{
			// Containers call this to hide the Use button in states where selecting this card has
			// no meaning.
			_layout.UseButton.gameObject.SetActive(active);
		}
	}
}
