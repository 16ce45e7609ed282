/*
 * Presents the game intro screen. The constructor casts the given view to the intro view type,
 * which throws if a different view is passed, and ScreenID reports the Intro entry.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Game;
using StickCricket.Logic.Sections;
using PriveZa.Screens.Presenter;
using Tech.Flow;

namespace StickCricket.Logic.Screens.Game.GameIntroScreen
{
    public class GameIntroScreenPresenter : GarteNoScreenPresenter<IGameIntroScreenView, GameScreenModel, GameSection>
    {
        public GameIntroScreenPresenter(IScreenView view, GameSection section) : base((IGameIntroScreenView)view, section, "GarteNoScreenPresenter")
        {
        }

        public override int ScreenID => (int)GameScreenType.Intro;
    }
}
