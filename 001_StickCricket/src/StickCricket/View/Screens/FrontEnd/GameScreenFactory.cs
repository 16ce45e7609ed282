/*
 * Maps game screen IDs to matching view and presenter pairs for the game section. Integer IDs are
 * cast to GameScreenType. CreatePresenter first builds the view through CreateView, then wraps it
 * in the presenter for the same type, handing both the section. The section arrives through a
 * future and is stored only when that future raises Deleted.
 */
using StickCricket.Logic.Screens.Game;
using PriveZa.Screens.Controller;
using PriveZa.Screens.Presenter;
using Tech.Flow;
using StickCricket.Logic.Sections;
using StickCricket.View.Screens.Game.GameplayScreen;
using StickCricket.View.Screens.Game.GameRewardsScreen;
using StickCricket.View.Screens.Game.ResultsScreen;
using StickCricket.View.Screens.GameClash.OverInterstitialScreen;

namespace StickCricket.View.Screens.FrontEnd
{
    class GameScreenFactory : IScreenFactory
    {
        /// <summary>
        /// Stays null until the future's Deleted event fires, so views and presenters created
        /// before then receive a null section.
        /// </summary>
        GameSection _section;
        
        public GameScreenFactory(Future<GameSection> futureSection)
        {
            futureSection.Deleted += (t) =>
            {
                _section = futureSection.Value;
            };
        }
        
        public IScreenPresenter CreatePresenter(int screenID)
        {
            // Any int casts to the enum without a range check. Values matching no case end in
            // NotImplementedException.
            GameScreenType screenType = (GameScreenType) screenID;
            return CreatePresenter(screenType);
        }

        public IScreenPresenter CreatePresenter(GameScreenType screenType)
        {
            // The view is built before the switch, so an unknown type throws from CreateView, with
            // the view message, before the presenter switch is reached.
            IScreenView view = CreateView(screenType);

            // Both switches list the same seven types, so adding a screen type needs a case in
            // each.
            switch (screenType)
            {
                case GameScreenType.Game:
                    return new GameScreenPresenter(view, _section);
                case GameScreenType.OverInterstitial:
                    return new Logic.Screens.Game.OverInterstitial.OverInterstitialScreenPresenter(view, _section);
                case GameScreenType.GameRewards:
                    return new Logic.Screens.Game.RoundLostScreen.GamesRewardsScreenPresenter(view, _section);
                case GameScreenType.GameWon:
                    return new Logic.Screens.Game.GameWonScreen.GameWonScreenPresenter(view, _section);
                case GameScreenType.ResultScreen:
                    return new Logic.Screens.Game.ResultScreen.ResultScreenPresenter(view, _section);
                case GameScreenType.RoundWon:
                    return new Logic.Screens.Game.RoundWonScreen.RoundWonScreenPresenter(view, _section);
                case GameScreenType.Intro:
                    return new Logic.Screens.Game.GameIntroScreen.GameIntroScreenPresenter(view, _section);
                default:
                    throw new System.NotImplementedException("Screen Presenter not implemented for type: " +  screenType);
            }
        }

        public IScreenView CreateView(int screenID)
        {
            GameScreenType screenType = (GameScreenType) screenID;
            return CreateView(screenType);
        }

        public IScreenView CreateView(GameScreenType screenType)
        {
            // Game, GameRewards, ResultScreen and Intro are built through factories that take only
            // the section; the other types are constructed directly.
            switch (screenType)
            {
                case GameScreenType.Game:
                    return GameplayScreenViewFactory.Create(_section);
                case GameScreenType.OverInterstitial:
                    return new OverInterstitialScreenView(_section);
                case GameScreenType.GameRewards:
                    return GameRewardScreenViewFactory.Create(_section);
                case GameScreenType.GameWon:
                    return new StickCricket.Screens.Game.GameWonScreen.GameWonScreenView(_section);
                case GameScreenType.ResultScreen:
                    return ResultScreenViewFactory.Create(_section);
                case GameScreenType.RoundWon:
                    return new StickCricket.Screens.Game.EndOfRoundScreen.RoundWonScreenView(_section);
                case GameScreenType.Intro:
                    return GameIntroScreenViewFactory.Create(_section);
                default:
                    throw new System.NotImplementedException("Screen View not implemented for type: " +  screenType);
            }
        }
    }
}
