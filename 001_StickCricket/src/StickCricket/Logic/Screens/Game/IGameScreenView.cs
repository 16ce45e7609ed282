/*
 * Empty view interface for the game screen, extending only IScreenView.
 */
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game
{
    public interface IGameScreenView : IScreenView
    {
    }
}
