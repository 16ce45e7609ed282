/*
 * Switches the game between sections one at a time. The current section is deleted, and a new one
 * is built by the factory, loaded and shown on its default screen while the loading screen
 * presenter is active. The work runs as a coroutine that is returned to the caller, and
 * TransitionedToSection fires when that coroutine is deleted. Screen controllers also use
 * ShowLoadingScreen to cover a presenter reload.
 */
namespace PriveZa.Sections
{
    using System;
    using System.Collections;
    using Screens.Controller;
    using global::Tech.Flow;
    using global::Tech.General;
    using Screens.Transitions;

    public class SectionController : Transient
    {
    private bool _isTransitioning;
    private readonly IScreenPresenter LoadingScreenPresenter;
    private readonly ISectionFactory SectionFactory;
    public SectionController(IScreenPresenter loadingScreenPresenter, ISectionFactory sectionFactory) : base("Transient")
    {
        this.LoadingScreenPresenter = loadingScreenPresenter;
        this.SectionFactory = sectionFactory;
    }

    public event Action<ISection> TransitionedToSection;

    public ISection CurrentSection { get; private set; }

    public Transient TransitionToSection(int sectionID)
    {
        // A switch started while another is running throws, and so does a switch to the section
        // already shown.
        if (this._isTransitioning)
            throw new InvalidOperationException(
                "You are attempting to transition sections in the middle of another section transition.");

        if (CurrentSection != null && this.CurrentSection.SectionID == sectionID)
            throw new InvalidOperationException("You are attempting to move to the current section!");

        Log.Info("Transition to section: " + sectionID);

        var transitionCoroutine = this.NewCoroutine(() => { return this.transitionToSectionAsync(sectionID); });
        transitionCoroutine.Deleted += (t) =>
        {
            if (this.TransitionedToSection != null) this.TransitionedToSection(this.CurrentSection);
        };

        return transitionCoroutine;
    }


    /// <summary>
    ///     Simple method which handles showing the loading screen.
    /// </summary>
    /// <param name="loadTransient">The transient that shows the loading screen for</param>
    public void ShowLoadingScreen(Transient loadTransient)
    {
        this.LoadingScreenPresenter.SetActive(true);
        // The loading screen stays up until the given transient is deleted.
        loadTransient.Deleted += (t) => this.LoadingScreenPresenter.SetActive(false);
    }

    private IEnumerator transitionToSectionAsync(int sectionID)
    {
        this._isTransitioning = true;
        this.LoadingScreenPresenter.SetActive(true);

        var transitionCoroutine = this.NewCoroutine(() => { return this.runTransitionAsync(sectionID); });
        this.ShowLoadingScreen(transitionCoroutine);

        // The outer coroutine waits here until the inner one is deleted, then hides the loading
        // screen and allows the next switch.
        yield return transitionCoroutine;

        this.LoadingScreenPresenter.SetActive(false);
        this._isTransitioning = false;
    }

    private IEnumerator runTransitionAsync(int sectionID)
    {
        // Destroy the current section.
        if (this.CurrentSection != null)
        {
            this.CurrentSection.Delete();
            // From here until the new section has loaded and shown its first screen,
            // CurrentSection is null.
            this.CurrentSection = null;
        }

        ISection newSection = this.SectionFactory.CreateSection(sectionID);

        Log.Info("Load section");
        yield return newSection.LoadAsync();
        Log.Info("End Load section");

        yield return newSection.ScreenController.TransitionToScreen(newSection.DefaultScreenID,
            new ImmediateTransition());

        // Assigned last, so TransitionedToSection receives the new section only once its default
        // screen is on.
        this.CurrentSection = newSection;
    }
}
}
