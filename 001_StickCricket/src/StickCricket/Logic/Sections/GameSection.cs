/*
 * Section for gameplay screens. LoadAsync loads the section view first, then creates the
 * GameScreenType controller and loads all its screens, so ScreenController is null until the view
 * has loaded. TransitionToScreen by type keeps the screen stack.
 */
using System.Collections;
using StickCricket.Logic.Screens;
using StickCricket.Logic.Screens.Game;
using PriveZa.Screens.Controller;
using PriveZa.Sections;
using Tech.Flow;

namespace StickCricket.Logic.Sections
{
    public class GameSection : Section
    {
        private StickCricketScreenController<GameScreenType> _controller;
        private readonly IScreenFactory ScreenFactory;

		public GameSection(ISectionView view, IScreenFactory screenFactory) : base (view, "Game Section")
        {
            ScreenFactory = screenFactory;
        }

        public override SectionType Type => SectionType.Game;

        public override ScreenController ScreenController => _controller;

        public override IEnumerator LoadAsync ()
        {
            yield return base.LoadAsync ();

			_controller = new StickCricketScreenController<GameScreenType>(ScreenFactory, this);

			yield return _controller.LoadAllScreens();
        }

        public Future<IScreenPresenter> TransitionToScreen(GameScreenType screenType)
        {
            // Uses the base default, clearScreenStack false, so game screens build up history.
            return TransitionToScreen((int)screenType);
        }
    }
}
