/*
 * Empty view interface for the game intro screen, extending IScreenView.
 */
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game.GameIntroScreen
{
    public interface IGameIntroScreenView : IScreenView
    {
    }
}
