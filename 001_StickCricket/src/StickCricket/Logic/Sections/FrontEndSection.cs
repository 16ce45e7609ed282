/*
 * Section for the front-end menus. LoadAsync creates the front-end screen controller. It then
 * creates and loads the bottom navigation bar and the top consumables bar from the common factory,
 * then the section view, then every front-end screen. TransitionToScreen by type updates the top
 * bar for the target screen and clears the screen history when going to MainMenu. The bar setters
 * and the typed transition use the bars, so they need LoadAsync to have run.
 */
using System.Collections;
using StickCricket.Logic.Screens;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Common;
using StickCricket.Logic.Screens.FrontEnd.Common.BottomNavigation;
using StickCricket.Logic.Screens.FrontEnd.Common.TopConsumablesScreen;
using PriveZa.Screens.Controller;
using PriveZa.Sections;
using Tech.Flow;

namespace StickCricket.Logic.Sections
{
    public class FrontEndSection : Section
    {
        private StickCricketScreenController<FrontEndScreenType> _controller;
        private BottomNavigationScreenPresenter _bottomNavigationScreen;
        private TopConsumablesScreenPresenter _topConsumablesScreen;
        private readonly IScreenFactory ScreenFactory;
        private readonly IScreenFactory CommonScreenFactory;

        public FrontEndSection(ISectionView view, IScreenFactory screenFactory, IScreenFactory commonScreenFactory)
            : base(view, "Front End Section")
        {
            ScreenFactory = screenFactory;
            CommonScreenFactory = commonScreenFactory;
        }

        public override SectionType Type => SectionType.FrontEnd;

        public override ScreenController ScreenController => _controller;

		public override IEnumerator LoadAsync ()
        {
			// Created before anything loads, so ScreenController is available while the later
			// steps run.
			_controller = new StickCricketScreenController<FrontEndScreenType>(ScreenFactory, this);

			yield return loadCommonScreensAsync();
            yield return base.LoadAsync();

			yield return _controller.LoadAllScreens();
        }

        public Future<IScreenPresenter> TransitionToScreen(FrontEndScreenType screenType)
        {
            // MainMenu clears the screen stack, so it becomes the root. Any other screen, for
            // example the shop, is pushed on top of the existing history.
            bool clearHistory = screenType == FrontEndScreenType.MainMenu;
            // Updated before the transition starts, so the bar matches the target screen.
            _topConsumablesScreen.DisplayForScreen(screenType);
            return TransitionToScreen((int)screenType, clearHistory);
        }

        public void SetBottomNavigationBarActive(bool active)
        {
            _bottomNavigationScreen.SetActive(active);
        }

        public void SetTopConsumablesBarActive(bool active)
        {
            _topConsumablesScreen.SetActive(active);
        }

        private IEnumerator loadCommonScreensAsync()
        {
            _bottomNavigationScreen = (BottomNavigationScreenPresenter)CommonScreenFactory.CreatePresenter((int)CommonScreenType.BottomNavigation);
            // Made dependants of the section, alongside the screen controller.
            AddDependant(_bottomNavigationScreen);
            yield return _bottomNavigationScreen.LoadAsync();

            _topConsumablesScreen = (TopConsumablesScreenPresenter)CommonScreenFactory.CreatePresenter((int)CommonScreenType.TopConsumables);
            AddDependant(_topConsumablesScreen);
            yield return _topConsumablesScreen.LoadAsync();
        }
    }
}
