/*
 * Drives the top bar that shows currencies. Its buttons open the shop (with the soft or hard tab
 * preset in ShopScreenModel), the profile or the settings, and it listens to the static
 * ConsumableManager add and subtract events to refresh the currency texts. While the bar is
 * hidden, the texts jump straight to the new amount. While it is visible, a coroutine counts the
 * text from the old amount to the current one over two seconds. Per-currency flags allow one count
 * per currency at a time, and events that arrive during a count start nothing.
 */
using StickCricket.Logic.Ads;
using StickCricket.Logic.Core;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Sections;
using StickCricket.Logic.Utility.Analytics;

using PriveZa.Ads;
using PriveZa.Screens.Presenter;

using Tech.Flow;

using StickCricket.Logic.Consumables;

using System;
using PriveZa.Screens.Transitions;

using System.Collections;

using UnityEngine;

namespace StickCricket.Logic.Screens.FrontEnd.Common.TopConsumablesScreen
{
	public class TopConsumablesScreenPresenter : GarteNoScreenPresenter<ITopConsumablesScreenView, TopConsumablesScreenModel, FrontEndSection>
	{
	    public override int ScreenID { get { return (int)CommonScreenType.TopConsumables; } }

		/// <summary>
		/// Set while a count-up coroutine runs for that currency and cleared when it ends, so
		/// further events start no second coroutine.
		/// </summary>
		private bool _isAddingSoft;
		private bool _isAddingTrophies;
		private bool _isAddingHard;
		
		public TopConsumablesScreenPresenter(IScreenView view, FrontEndSection section) : base((ITopConsumablesScreenView)view, section, "GarteNoScreenPresenter")
		{
			View.GotoSoftShopButtonPressed += gotoSoftShopScreen;
			View.GotoHardShopButtonPressed += gotoHardShopScreen;
			View.GotoProfileButtonPressed += gotoProfileScreen;
			View.GotoSettingsButtonPressed += gotoSettingsScreen;

			// Static events, so consumable changes made anywhere reach this bar.
			ConsumableManager.ConsumableAdded += consumableAdded;
			ConsumableManager.ConsumableSubtracted += consumableSubtracted;
		}

		public void DisplayForScreen(FrontEndScreenType screenType)
		{
			View.DisplayMainProfile();
		}

        private void gotoSoftShopScreen()
        {
            // The shop model is shared player data, so the tab must be chosen before the
            // transition that shows the shop.
            Globals.PlayerData.GetDataModel<ShopScreenModel>().GotoSoft();
            goToShop();
        }

        private void gotoHardShopScreen()
        {
            Globals.PlayerData.GetDataModel<ShopScreenModel>().GotoHard();
            goToShop();
        }

        private void gotoProfileScreen()
        {
            Section.TransitionToScreen((int)FrontEndScreenType.PlayerProfileDisplay, false);
        }

        private void gotoSettingsScreen()
        {
            Section.TransitionToScreen((int)FrontEndScreenType.Settings, false);
        }

        private void goToShop()
        {
            ShopScreenModel model = Globals.PlayerData.GetDataModel<ShopScreenModel>();

            // Every shop entry from this bar opens on the currency section.
            model.DisplayedShopItem = ShopItemType.Currency;
            Section.TransitionToScreen((int)FrontEndScreenType.Shop, false);
        }

        private void gotoMainMenuScreen()
        {
            Section.TransitionToScreen(FrontEndScreenType.MainMenu);

            Globals.AdsManager.ShowInterstital(AdPlacementUtility.GetPlacmentString(AdPlacementTypes.DisplayAdvertising), true, StickCricket.View.Ads.DisplayAdTypes.FromMenuChange);
		}

		private void consumableSubtracted(ConsumableType type, int amount)
		{
            updateConsumableText(type, amount, true);
		}

		private void consumableAdded(ConsumableType type, int amount)
		{
			updateConsumableText(type, amount, false);
		}

		private void updateConsumableText(ConsumableType type, int amount, bool wasSubtracted)
		{
		    bool canUpdate = false;

			// Hidden view: no animation, only the hard and soft texts are set directly, and every
			// other type is skipped.
			if (!View.IsActive)
			{
                if (type == ConsumableType.HardCurrency)
                    View.UpdateHardCurrencyText(Globals.ConsumablesManager.GetConsumableAmount(type));
                else if (type == ConsumableType.SoftCurrency)
                    View.UpdateSoftCurrencyText(Globals.ConsumablesManager.GetConsumableAmount(type));
                return;
            }

            // Unknown types throw. Trophies sets its flag but leaves canUpdate false, so no count
            // starts for it.
            switch (type)
			{
				case (ConsumableType.SoftCurrency):
					{
						if (!_isAddingSoft)
						{
						    _isAddingSoft = true;
						    canUpdate = true;
						}
						break;
					}
				case (ConsumableType.Trophies):
					{
						if (!_isAddingTrophies)
						{
						    _isAddingTrophies = true;
						    canUpdate = false;
						}
					
						break;
					}
				case (ConsumableType.HardCurrency):
					{
						if (!_isAddingHard)
						{
						    _isAddingHard = true;
						    canUpdate = true;
						}
						break;
					}
				default:
                    throw new Exception("Couldnt Find Consumable Type ; " + type);
			}

			if(canUpdate)
			{
				// The event amount is the change already applied, so the old value is rebuilt from
				// the current one. Example: soft is now 500 after adding 200, so old is 300; after
				// subtracting 50, old is 550.
				int oldAmount = wasSubtracted ? 
					Globals.ConsumablesManager.GetConsumableAmount(type) + amount
					: Globals.ConsumablesManager.GetConsumableAmount(type) - amount;

				// The lambda captures oldAmount and type for the coroutine.
				NewCoroutine(() => updateConsumablesText(oldAmount, type));
			}
		}
		
		private IEnumerator updateConsumablesText(int oldAmount, ConsumableType type)
		{
			const float  textUpdateTime = 2.0f;
			
			Timer timer = NewTimerInSeconds(textUpdateTime);
			
			// Each frame lerps from oldAmount to the live amount by elapsed/2 s and truncates to
			// int. With old 300 and current 500, 1.0 s shows 400 and 1.5 s shows 450. The target
			// is read every frame, so changes during the count move the end point.
			while (timer.ElapsedTimeInSeconds < textUpdateTime)
			{
				switch (type)
				{
				    case (ConsumableType.SoftCurrency):
				    {
				        View.UpdateSoftCurrencyText((int)Mathf.Lerp(oldAmount, Globals.ConsumablesManager.GetConsumableAmount(type), timer.ElapsedTimeInSeconds / textUpdateTime));
				        break;
				    }
				    case (ConsumableType.HardCurrency):
				    {
				        View.UpdateHardCurrencyText((int)Mathf.Lerp(oldAmount, Globals.ConsumablesManager.GetConsumableAmount(type), timer.ElapsedTimeInSeconds / textUpdateTime));
					    break;
				    }
				    default:
                        throw new Exception("Couldnt Find Consumable Type ; " + type);
				}
				
				yield return null;
			}


  			// The loop exits before the fraction reaches 1, so the exact current amount is written
  			// here, and then the flag clears so the next event can animate again.
  			switch (type)
			{
				case (ConsumableType.SoftCurrency):
				{
				    View.UpdateSoftCurrencyText(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency));
					_isAddingSoft = false;
					break;
				}
				case (ConsumableType.HardCurrency):
				{
				    View.UpdateHardCurrencyText(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency));
				    _isAddingHard = false;
				    break;
				}
			}
		}
	}
}
