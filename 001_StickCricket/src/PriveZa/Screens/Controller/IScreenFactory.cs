/*
 * Creates a screen's presenter and its view separately, each from an integer screen ID.
 */
using PriveZa.Screens.Presenter;

namespace PriveZa.Screens.Controller
{
    public interface IScreenFactory
    {
        IScreenPresenter CreatePresenter( int screenID );
        IScreenView CreateView( int screenID );
    }
}
