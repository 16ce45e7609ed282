/*
 * Base presenter for one screen that ties a view to a player-data model and to the Service
 * lifecycle. Loading runs the view's load and then PostLoad, and input is forwarded to the view
 * only after that. SetActive shows or hides the view and pauses or resumes the service, keeping
 * pauses made by screen switching apart from pauses requested from outside. Transition progress is
 * passed to the view, and the last frame triggers the EnteredScreen or ExitedScreen hook.
 */
namespace PriveZa.Screens.Presenter
{
    using System;
    using System.Collections;
    using Data;
    using Models;
    using Controller;
    using global::Tech.General;
    using global::Tech.Flow;

    public abstract class ScreenPresenter<TVIew, TModel> : Service, IScreenPresenter
        where TVIew : IScreenView
        where TModel : IScreenModel
    {
    protected readonly TVIew View;
    protected readonly TModel Model;
    private readonly IPlayerData PlayerData;
    private bool _hasLoaded;
    /// <summary>
    /// Set by the public Pause override and cleared by Resume. Screen switching calls base.Pause
    /// and base.Resume directly, so it does not touch this flag.
    /// </summary>
    private bool _isPausedFromExternalSource;

    public ScreenPresenter(TVIew view, IPlayerData playerData, string name = "Screen Presenter") : base(name)
    {
        this.View = view;
        this.PlayerData = playerData;
        // The readonly field keeps whatever GetDataModel returned at construction.
        this.Model = this.PlayerData.GetDataModel<TModel>();
    }

    public abstract int ScreenID { get; }

    public virtual bool PreloadScreen => true;

    public virtual bool IsBackEnabled => true;

    public bool IsActive { get; private set; }

    protected virtual bool SavePlayerDataOnTransition => false;

    public virtual IEnumerator LoadAsync()
    {
        yield return this.View.LoadAsync();
        this._hasLoaded = true;
        this.PostLoad();
    }

    public override void Update()
    {
        base.Update();

        // Until LoadAsync has finished, input is not handled, even while the service updates.
        if (this._hasLoaded) HandleInput();
    }

    public virtual void SetActive(bool active)
    {
        this.IsActive = active;
        this.View.SetActive(active);

        if (active == false)
            this.setInactive();
        else
            this.setActive();
    }

    public virtual void HandleInput()
    {
        this.View.HandleInput();
    }

    public virtual void TransitionOn(float transitionProgress, bool isFirstFrame, bool isLastFrame)
    {
        this.View.TransitionOn(transitionProgress, isFirstFrame, isLastFrame);

        if (isLastFrame) this.EnteredScreen();
    }

    public virtual void TransitionOff(float transitionProgress, bool isFirstFrame, bool isLastFrame)
    {
        this.View.TransitionOff(transitionProgress, isFirstFrame, isLastFrame);

        if (isLastFrame) this.ExitedScreen();
    }

    public override void Pause()
    {
        base.Pause();

        this._isPausedFromExternalSource = true;
    }

    public override void Resume()
    {
        base.Resume();

        this._isPausedFromExternalSource = false;
    }

    protected virtual void EnteredScreen()
    {
    }

    protected virtual void ExitedScreen()
    {
    }

    protected virtual void PostLoad()
    {
        Log.Info("Post Load");
    }

    private void setInactive()
    {
        // Hiding a running screen pauses it. Hiding one that is already paused, for example paused
        // from outside, is allowed. Any other state throws.
        if (base.ServiceState == Service.State.Running)
            base.Pause();
        else if (this.ServiceState != Service.State.Paused)
            throw new InvalidOperationException("Screen Presenter is in an invalid state: " + this.ServiceState);

        // Subclasses opt into saving by overriding SavePlayerDataOnTransition; the save then
        // happens each time the screen is hidden.
        if (this.SavePlayerDataOnTransition) this.PlayerData.Save();
    }

    private void setActive()
    {
        if (base.ServiceState == Service.State.Paused)
        {
            // A screen paused from outside stays paused when it is shown again, until Resume is
            // called on it.
            if (this._isPausedFromExternalSource == false)
                base.Resume();
        }
        else if (ServiceState != Service.State.Running)
        {
            throw new InvalidOperationException("Screen Presenter is in an invalid state: " + this.ServiceState);
        }
    }
}
}
