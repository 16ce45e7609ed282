/*
 * Maps each front-end screen type to its view and presenter, passing both the front-end section.
 * The section comes from a future and is stored when that future's Deleted event fires; before
 * then the factory passes null. Callers either ask for a presenter, which builds its own view
 * first and then wraps it, or ask for a view alone.
 */
using System;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Gacha;
using StickCricket.Logic.Screens.FrontEnd.Inventory;
using StickCricket.Logic.Screens.FrontEnd.LevelInfo;
using StickCricket.Logic.Screens.FrontEnd.LevelSelect;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.FrontEnd.MainMenu;
using StickCricket.Logic.Screens.FrontEnd.PlayerCharacter;
using StickCricket.Logic.Screens.FrontEnd.PlayerProfile;
using StickCricket.Logic.Screens.FrontEnd.Settings;
using StickCricket.Logic.Screens.FrontEnd.Shop;
using StickCricket.Logic.Sections;
using StickCricket.Screens.FrontEnd.Lobby;
using StickCricket.Screens.FrontEnd.LevelInfo;
using StickCricket.View.Screens.FrontEnd.Gacha;
using StickCricket.View.Screens.FrontEnd.Inventory;
using StickCricket.View.Screens.FrontEnd.LevelSelect;
using StickCricket.View.Screens.FrontEnd.Lobby;
using StickCricket.View.Screens.FrontEnd.MainMenu;
using StickCricket.View.Screens.FrontEnd.PlayerCharacter;
using StickCricket.View.Screens.FrontEnd.PlayerProfile;
using StickCricket.View.Screens.FrontEnd.Settings;
using StickCricket.View.Screens.FrontEnd.Shop;
using PriveZa.Screens.Controller;
using PriveZa.Screens.Presenter;
using Tech.Flow;

namespace StickCricket.View.Screens.FrontEnd
{
	internal class FrontEndScreenFactory : IScreenFactory
	{
		public FrontEndScreenFactory(Future<FrontEndSection> futureSection)
		{
			futureSection.Deleted += delegate(Transient t)
			{
				this._section = futureSection.Value;
			};
		}

		public IScreenPresenter CreatePresenter(int screenID)
		{
			// The int ID is cast straight to the enum; values with no case fall to the default
			// branch and throw NotImplementedException.
			return this.CreatePresenter((FrontEndScreenType)screenID);
		}

		public IScreenPresenter CreatePresenter(FrontEndScreenType screenType)
		{
			// Because the view is created first, a type with no view throws the "Screen View"
			// message. The presenter default is reached only for a type that has a view but no
			// presenter, and both switches list the same eleven types.
			IScreenView screenView = this.CreateView(screenType);
			switch (screenType)
			{
			case FrontEndScreenType.MainMenu:
				return new MainMenuScreenPresenter(screenView, this._section);
			case FrontEndScreenType.LevelSelect:
				return new LevelSelectScreenPresenter(screenView, this._section);
			case FrontEndScreenType.Shop:
				return new ShopScreenPresenter(screenView, this._section);
			case FrontEndScreenType.BattleRoyaleLobby:
				return new LobbyScreenPresenter(screenView, this._section);
			// Both lobby types share LobbyScreenPresenter; they differ only in the view that
			// CreateView builds.
			case FrontEndScreenType.HeadToHeadLobby:
				return new LobbyScreenPresenter(screenView, this._section);
			case FrontEndScreenType.LevelInfo:
				return new LevelInfoScreenPresenter(screenView, this._section);
			case FrontEndScreenType.PlayerProfileDisplay:
				return new PlayerProfileDisplayScreenPresenter(screenView, this._section);
			case FrontEndScreenType.ChangePlayerAppearance:
				return new ChangePlayerAppearanceScreenPresenter(screenView, this._section);
			case FrontEndScreenType.Settings:
				return new SettingsScreenPresenter(screenView, this._section);
			case FrontEndScreenType.CardInventory:
				return new InventoryScreenPresenter(screenView, this._section);
			case FrontEndScreenType.GachaReward:
				return new GachaRewardsScreenPresenter(screenView, this._section);
			default:
				throw new NotImplementedException("Screen Presenter not implemented for type: " + screenType.ToString());
			}
		}

		public IScreenView CreateView(int screenID)
		{
			return this.CreateView((FrontEndScreenType)screenID);
		}

		/// <summary>
		/// Each call builds a new view and nothing is cached, so two requests for the same type
		/// give two separate views.
		/// </summary>
		public IScreenView CreateView(FrontEndScreenType screenType)
		{
			switch (screenType)
			{
			case FrontEndScreenType.MainMenu:
				return new MainMenuScreenView(this._section);
			case FrontEndScreenType.LevelSelect:
				return new LevelSelectScreenView(this._section);
			case FrontEndScreenType.Shop:
				return new ShopScreenView(this._section);
			case FrontEndScreenType.BattleRoyaleLobby:
				// The battle royale lobby uses the base lobby view with an extra argument of 6,
				// while head-to-head gets its own view type.
				return new BaseLobbyScreenView(this._section, 6);
			case FrontEndScreenType.HeadToHeadLobby:
				return new HeadToHeadLobbyScreenView(this._section);
			case FrontEndScreenType.LevelInfo:
				return new LevelInfoScreenView(this._section);
			case FrontEndScreenType.PlayerProfileDisplay:
				return new PlayerProfileDisplayScreenView(this._section);
			// The view and presenter names differ for this type and for GachaReward, so both
			// switches must be checked together when either side changes.
			case FrontEndScreenType.ChangePlayerAppearance:
				return new ChangePlayerScreenView(this._section);
			case FrontEndScreenType.Settings:
				return new SettingsScreenView(this._section);
			case FrontEndScreenType.CardInventory:
				return new InventoryScreenView(this._section);
			case FrontEndScreenType.GachaReward:
				return new GachaRewardScreenView(this._section);
			default:
				throw new NotImplementedException("Screen View not implemented for type: " + screenType.ToString());
			}
		}

		/// <summary>
		/// Every view and presenter made here gets this value; the factory only reads it after the
		/// Deleted handler sets it.
		/// </summary>
		private FrontEndSection _section;
	}
}
