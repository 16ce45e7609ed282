/*
 * Runs the front-end top bar: soft and hard currency amounts, a profile badge with name, avatar,
 * flag and trophy count, and buttons for the shops, profile and settings. The constructor hooks
 * DisplayMainProfile to two profile-change events and unhooks both when the view is deleted.
 * PostLoad binds the layout, fills the currency texts and draws the profile once. Button presses
 * play a sound and raise the matching event for a presenter, and new currency amounts come in
 * through the two Update methods.
 */
using System;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.FrontEnd.Common.TopConsumablesScreen;
using StickCricket.Logic.Screens.FrontEnd.PlayerProfile;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Screens.View;
using Tech.Flow;
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace StickCricket.View.Screens.FrontEnd.Common.TopConsumables
{
	internal class TopConsumablesScreenView : SectionScreenView<TopConsumablesScreenModel, FrontEndSection>, ITopConsumablesScreenView
	{
		protected override Transform ScreenParentContainer
		{
			get
			{
				return GameGlobals.ScreenCanvas.CommonScreensContainer;
			}
		}

		protected override object PrefabKey
		{
			get
			{
				return _Assets.Menus.TopConsumablesScreen;
			}
		}

		public bool IsActive
		{
			get
			{
				return this.isActive();
			}
		}

		public event Action GotoSoftShopButtonPressed;

		public event Action GotoHardShopButtonPressed;

		public event Action GotoProfileButtonPressed;

		public event Action GotoSettingsButtonPressed;

		public TopConsumablesScreenView(FrontEndSection section) : base(section, "Section Screen View")
		{
			// Each subscription has a matching removal on Deleted, so the player data models stop
			// calling into this view once it is deleted.
			Globals.PlayerData.GetDataModel<PlayerDataModel>().PlayerProfileUpdated += this.DisplayMainProfile;
			base.Deleted += delegate(Transient t)
			{
				Globals.PlayerData.GetDataModel<PlayerDataModel>().PlayerProfileUpdated -= this.DisplayMainProfile;
			};
			Globals.PlayerData.GetDataModel<PlayerProfileScreenModel>().UpdateProfile += this.DisplayMainProfile;
			base.Deleted += delegate(Transient t)
			{
				Globals.PlayerData.GetDataModel<PlayerProfileScreenModel>().UpdateProfile -= this.DisplayMainProfile;
			};
		}

		protected override void CreatePhysicals()
		{
			base.CreatePhysicals();
		}

		protected override void PostLoad()
		{
			base.PostLoad();
			// The layout is a component on the prefab's root; every field read below, and
			// DisplayMainProfile, depend on it being set here.
			this._layout = base.Physical.GameObject.GetComponent<TopConsumablesScreenLayout>();
			this._layout.SoftCurrencyButton.onClick.AddListener(new UnityAction(this.onSoftButtonPressed));
			this._layout.HardCurrencyButton.onClick.AddListener(new UnityAction(this.onHardButtonPressed));
			this._layout.MainPlayerProfileButton.onClick.AddListener(new UnityAction(this.onProfileButtonPressed));
			this._layout.SettingsBUtton.onClick.AddListener(new UnityAction(this.onSettingsBUttonPressed));
			// Caching the two text fields here is what lets the null checks in the Update methods
			// pass; an update that arrives before PostLoad is skipped.
			this._softCurrencyAmountText = this._layout.SoftCurrencyText;
			this._hardCurrencyAmountText = this._layout.HardCurrencyText;
			this.UpdateSoftCurrencyText(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency));
			this.UpdateHardCurrencyText(Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency));
			// _playerModel must be set before the first DisplayMainProfile call, which reads the
			// name and avatar from it.
			this._playerModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
			this.DisplayMainProfile();
		}

		public override void HandleInput()
		{
			base.HandleInput();
		}

		public void UpdateSoftCurrencyText(int amount)
		{
			if (this._softCurrencyAmountText != null)
			{
				this._softCurrencyAmountText.text = amount.ToString();
			}
		}

		public void UpdateHardCurrencyText(int amount)
		{
			if (this._hardCurrencyAmountText != null)
			{
				this._hardCurrencyAmountText.text = amount.ToString();
			}
		}

		private bool isActive()
		{
			// All three checks must pass: a missing physical, a destroyed GameObject (Unity's ==
			// reports it as null) or an inactive parent each make the view report inactive.
			return base.Physical != null && !(base.Physical.GameObject == null) && base.Physical.GameObject.activeInHierarchy;
		}

		private void onSoftButtonPressed()
		{
			// Each handler plays the button sound before raising its event, so the click is heard
			// even with no subscriber.
			GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, base.SectionScope);
			Action gotoSoftShopButtonPressed = this.GotoSoftShopButtonPressed;
			if (gotoSoftShopButtonPressed == null)
			{
				return;
			}
			gotoSoftShopButtonPressed();
		}

		private void onHardButtonPressed()
		{
			GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, base.SectionScope);
			Action gotoHardShopButtonPressed = this.GotoHardShopButtonPressed;
			if (gotoHardShopButtonPressed == null)
			{
				return;
			}
			gotoHardShopButtonPressed();
		}

		private void onProfileButtonPressed()
		{
			GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, base.SectionScope);
			Action gotoProfileButtonPressed = this.GotoProfileButtonPressed;
			if (gotoProfileButtonPressed == null)
			{
				return;
			}
			gotoProfileButtonPressed();
		}

		private void onSettingsBUttonPressed()
		{
			GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, base.SectionScope);
			Action gotoSettingsButtonPressed = this.GotoSettingsButtonPressed;
			if (gotoSettingsButtonPressed == null)
			{
				return;
			}
			gotoSettingsButtonPressed();
		}

		/// <summary>
		/// Runs on load and again whenever either subscribed profile event fires; it needs PostLoad
		/// to have set _layout and _playerModel.
		/// </summary>
		public void DisplayMainProfile()
		{
			this._layout.MainMenuPlayerProfileObj.SetActive(true);
			this._layout.MainPlayerNameText.text = this._playerModel.PlayerName;
			// Avatar and flag are replaced only when data is present, so a null leaves the image
			// the layout already shows.
			if (this._playerModel.PlayerAvatar != null)
			{
				this._layout.MainPlayerAvatarImage.texture = TextureUtility.Texture2DFromEncodedPNG(this._playerModel.PlayerAvatar);
			}
			if (Globals.PlayerData.GetDataModel<PlayerProfileScreenModel>().FlagSprite != null)
			{
				this._layout.MainPlayerFlagImage.sprite = Globals.PlayerData.GetDataModel<PlayerProfileScreenModel>().FlagSprite;
			}
			// The trophy count is read fresh from the consumables manager, not from the player
			// model.
			this._layout.MainTrophyCountText.text = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies).ToString();
		}

		private TextMeshProUGUI _softCurrencyAmountText;

		private TextMeshProUGUI _hardCurrencyAmountText;

		private TopConsumablesScreenLayout _layout;

		private PlayerDataModel _playerModel;
	}
}
