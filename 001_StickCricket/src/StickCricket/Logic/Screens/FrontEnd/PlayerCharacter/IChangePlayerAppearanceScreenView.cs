/*
 * Empty view interface for the appearance screen, extending only IScreenView.
 */
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.FrontEnd.PlayerCharacter
{
    public interface IChangePlayerAppearanceScreenView : IScreenView
    {
    }
}
