/*
 * Moves between screens and reports each forward or back move through events, and it exposes the
 * active screen. A move can target a screen ID or an existing presenter and runs a transition.
 * Each move returns a Future that yields the resulting presenter.
 */
using PriveZa.Screens.Presenter;
using PriveZa.Screens.Transitions;
using System;
using Tech.Flow;

namespace PriveZa.Screens.Controller
{
    public interface IScreenController
    {
        event Action<IScreenPresenter> TransitionedToNewScreen;
        event Action<IScreenPresenter> TransitionedBackAScreen;

        IScreenPresenter ActiveScreen { get; }

        /// <summary>
        /// clearScreenStack defaults to false, so by default the earlier screens stay in place for
        /// TransitionBackAScreen.
        /// </summary>
        Future<IScreenPresenter> TransitionToScreen( int screenID, ITransition transition, bool clearScreenStack = false );
        Future<IScreenPresenter> TransitionBackAScreen( ITransition transition );       
        Future<IScreenPresenter> TransitionToScreen( IScreenPresenter screenPresenter, ITransition transition, bool clearScreenStack = false );
    }
}
