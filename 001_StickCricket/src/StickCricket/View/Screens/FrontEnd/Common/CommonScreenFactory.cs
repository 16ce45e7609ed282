/*
 * Builds a view and a matching presenter for either the bottom navigation bar or the top
 * consumables bar, both bound to the front-end section. The section is copied from a future when
 * that future's Deleted event fires, so screens built before then receive a null section.
 */
using System;
using StickCricket.Logic.Screens.FrontEnd.Common;
using StickCricket.Logic.Screens.FrontEnd.Common.BottomNavigation;
using StickCricket.Logic.Screens.FrontEnd.Common.TopConsumablesScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Screens.FrontEnd.Common.BottomNavigation;
using StickCricket.View.Screens.FrontEnd.Common.TopConsumables;
using PriveZa.Screens.Controller;
using PriveZa.Screens.Presenter;
using Tech.Flow;

namespace StickCricket.View.Screens.FrontEnd.Common
{
	internal class CommonScreenFactory : IScreenFactory
	{
		public CommonScreenFactory(Future<FrontEndSection> futureSection)
		{
			futureSection.Deleted += delegate(Transient t)
			{
				this._section = futureSection.Value;
			};
		}

		public IScreenPresenter CreatePresenter(int screenID)
		{
			// The int is cast without a range check; an unknown value reaches a default branch and
			// throws NotImplementedException.
			return this.CreatePresenter((CommonScreenType)screenID);
		}

		public IScreenPresenter CreatePresenter(CommonScreenType screenType)
		{
			// The view is built first, so an unsupported type throws from CreateView with the
			// "Screen View" message before this switch's default is reached.
			IScreenView screenView = this.CreateView(screenType);
			switch (screenType)
			{
			case CommonScreenType.BottomNavigation:
				return new BottomNavigationScreenPresenter(screenView, this._section);
			case CommonScreenType.TopConsumables:
				return new TopConsumablesScreenPresenter(screenView, this._section);
			default:
				throw new NotImplementedException("Screen Presenter not implemented for type: " + screenType.ToString());
			}
		}

		public IScreenView CreateView(int screenID)
		{
			return this.CreateView((CommonScreenType)screenID);
		}

		public IScreenView CreateView(CommonScreenType screenType)
		{
			if (screenType == CommonScreenType.BottomNavigation)
			{
				return new BottomNavigationScreenView(this._section);
			}
			if (screenType != CommonScreenType.TopConsumables)
			{
				throw new NotImplementedException("Screen View not implemented for type: " + screenType.ToString());
			}
			return new TopConsumablesScreenView(this._section);
		}

		private FrontEndSection _section;
	}
}
