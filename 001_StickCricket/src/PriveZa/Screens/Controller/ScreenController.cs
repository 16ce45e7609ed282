/*
 * Keeps a stack of screen presenters for a section and moves between them with timed transitions.
 * A presenter for every listed screen ID is created up front. Moving to a screen by ID first
 * recreates and reloads a deleted presenter behind the section's loading screen, then pushes it.
 * Pushing or popping deactivates the old top screen, activates the new one and starts a Transition
 * that animates one off and the other on, deleting any earlier transition first. Results come back
 * as futures that get their value when the transition transient is deleted, after which the
 * matching event fires.
 */
namespace PriveZa.Screens.Controller
{
    using System;
    using System.Collections.Generic;
    using Tech.Flow;
    using Transitions;

    public class ScreenController : Transient, IScreenController
    {
    private Transition _transitionCoroutine;
    private readonly Sections.SectionController SectionController;
    private readonly IScreenFactory ScreenFactory;
    /// <summary>
    /// Maps screen ID to presenter. A duplicate ID in the constructor's list makes Dictionary.Add
    /// throw, and an ID missing from that list makes the indexer in loadScreenIfNecessary throw
    /// KeyNotFoundException.
    /// </summary>
    protected readonly Dictionary<int, IScreenPresenter> ScreenMap = new Dictionary<int, IScreenPresenter>();
    /// <summary>
    /// The screen stack; its last element is the active screen.
    /// </summary>
    private readonly List<IScreenPresenter> Screens = new List<IScreenPresenter>();
    public ScreenController(Sections.SectionController sectionController, int[] screenIDs, IScreenFactory screenFactory) : base("Transient")
    {
        this.SectionController = sectionController;
        this.ScreenFactory = screenFactory;
        for (var i = 0; i < screenIDs.Length; i++) this.ScreenMap.Add(screenIDs[i], ScreenFactory.CreatePresenter(screenIDs[i]));
    }

    public event Action<IScreenPresenter> TransitionedToNewScreen;
    public event Action<IScreenPresenter> TransitionedBackAScreen;

    public IScreenPresenter ActiveScreen => this.Screens.Count > 0 ? this.Screens[this.Screens.Count - 1] : null;

    /// <summary>
    /// Going back needs a screen under the active one, and the active screen must allow it.
    /// </summary>
    public bool CanGoBackAScreen => this.Screens.Count > 1 && this.ActiveScreen.IsBackEnabled;

    public Future<IScreenPresenter> TransitionToScreen(int screenID, ITransition transition,
        bool clearScreenStack = false)
    {
        Future<IScreenPresenter> screenFuture = new Future<IScreenPresenter>();
        var loadedScreenFuture = this.loadScreenIfNecessary(screenID);
        // Chains two waits: first the load, then the transition. Only after both does the returned
        // future get the presenter.
        loadedScreenFuture.Deleted += (t) =>
        {
            var transitionedScreen = this.TransitionToScreen(loadedScreenFuture.Value, transition, clearScreenStack);
            transitionedScreen.Deleted += (t2) => { screenFuture.SetValue(transitionedScreen.Value); };
        };
        return screenFuture;
    }

    public Future<IScreenPresenter> TransitionToScreen(IScreenPresenter screenPresenter, ITransition transition,
        bool clearScreenStack = false)
    {
        Future<IScreenPresenter> screenFuture = new Future<IScreenPresenter>();

        // Deletes any earlier Transition before a new one replaces the reference; on the first
        // call the field is null.
        this._transitionCoroutine?.Delete();

        // Transition off
        IScreenPresenter oldScreen = this.ActiveScreen;
        oldScreen?.SetActive(false);

        // With clearScreenStack the old screens are dropped, yet oldScreen is still passed to the
        // transition so it animates off.
        if (clearScreenStack) this.Screens.Clear();

        // Transition on
        this.Screens.Add(screenPresenter);
        // The pushed presenter is now ActiveScreen; pushing a presenter that is already on the
        // stack puts it there twice.
        this.ActiveScreen.SetActive(true);

        var transitionCoroutine = this.transitionToScreen(transition, oldScreen, this.ActiveScreen);
        transitionCoroutine.Deleted += (t2) =>
            {
                // The future is set before the event fires, and both read ActiveScreen when the
                // transition ends, not when it began.
                screenFuture.SetValue(this.ActiveScreen);

                this.TransitionedToNewScreen?.Invoke(this.ActiveScreen);
            }
            ;


        return screenFuture;
    }

    public Future<IScreenPresenter> TransitionBackAScreen(ITransition transition)
    {
        Future<IScreenPresenter> screenFuture = new Future<IScreenPresenter>();
        // At least two screens are needed so that one remains active after the pop; for example,
        // with the stack [A, B], B is deactivated and popped, and A becomes active while B
        // animates off.
        if (this.Screens.Count < 2)
            throw new InvalidOperationException(
                "Attempting to go back a screen with less than 2 screens on stack.");

        this._transitionCoroutine?.Delete();

        // Transition off
        IScreenPresenter oldScreen = this.ActiveScreen;
        oldScreen?.SetActive(false);

        this.Screens.RemoveAt(this.Screens.Count - 1);

        // Transition on.
        this.ActiveScreen.SetActive(true);

        var transitionCoroutine = this.transitionToScreen(transition, oldScreen, this.ActiveScreen);
        transitionCoroutine.Deleted += (t2) =>
        {
            screenFuture.SetValue(this.ActiveScreen);

            this.TransitionedBackAScreen?.Invoke(this.ActiveScreen);
        };

        return screenFuture;
    }

    private Future<IScreenPresenter> loadScreenIfNecessary(int screenID)
    {
        Future<IScreenPresenter> screenFuture = new Future<IScreenPresenter>();

        IScreenPresenter screenPresenter = this.ScreenMap[screenID];
        // A deleted presenter is replaced by a fresh one from the factory and loaded through a
        // coroutine, with the section's loading screen shown until that coroutine is deleted. A
        // live presenter is returned straight away without reloading.
        if (screenPresenter.IsDeleted)
        {
            this.ScreenMap.Remove(screenID);

            // Invalid state. Reinitialise presenter.
            screenPresenter = this.ScreenFactory.CreatePresenter(screenID);

            this.ScreenMap.Add(screenID, screenPresenter);

            var loadingCoroutine = this.NewCoroutine(screenPresenter.LoadAsync);
            this.SectionController.ShowLoadingScreen(loadingCoroutine);

            loadingCoroutine.Deleted += (t) => { screenFuture.SetValue(screenPresenter); };
        }
        else
        {
            screenFuture.SetValue(screenPresenter);
        }

        return screenFuture;
    }

    private Transient transitionToScreen(ITransition transition, IScreenPresenter previousScreen,
        IScreenPresenter newScreen)
    {
        // The transition is a dependant of this controller, so it dies with the controller. The
        // reference is stored in _transitionCoroutine so a later transition can cancel it.
        this._transitionCoroutine = new Transition(transition, previousScreen, newScreen);
        return this.AddDependant(this._transitionCoroutine);
    }
}
}
