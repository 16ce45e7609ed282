/*
 * Shows the front-end bottom navigation bar in the common screens container and turns a press of
 * its home button into a button sound followed by the HomeButtonPressed event.
 */
using System;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Screens.FrontEnd.Common.BottomNavigation;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Screens.View;
using Tech.Unity;
using UnityEngine;
using UnityEngine.Events;

namespace StickCricket.View.Screens.FrontEnd.Common.BottomNavigation
{
	internal class BottomNavigationScreenView : SectionScreenView<BottomNavigationScreenModel, FrontEndSection>, IBottomNavigationScreenView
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
				return _Assets.Menus.BottomNavigationButtons;
			}
		}

		public event Action HomeButtonPressed;

		public BottomNavigationScreenView(FrontEndSection section) : base(section, "Section Screen View")
		{
		}

		protected override void PostLoad()
		{
			base.PostLoad();
			// The layout is built from the loaded prefab's GameObject, so the button can only be
			// hooked up after base.PostLoad has run.
			this._layout = new BottomNavigationButtonsLayout(base.Physical.GameObject);
			this._layout.HomeButton.onClick.AddListener(new UnityAction(this.onHomeButtonPressed));
		}

		private void onHomeButtonPressed()
		{
			// The sound plays even when nothing is subscribed to HomeButtonPressed.
			GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, base.SectionScope);
			Action homeButtonPressed = this.HomeButtonPressed;
			if (homeButtonPressed == null)
			{
				return;
			}
			homeButtonPressed();
		}

		private BottomNavigationButtonsLayout _layout;
	}
}
