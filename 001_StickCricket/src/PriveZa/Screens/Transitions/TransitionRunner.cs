/*
 * Passes transition progress to the outgoing and incoming presenters, flags the first and last
 * frames, and shows the last frame even when the runner is deleted early.
 */
namespace PriveZa.Screens.Transitions
{
    using System;
    using global::Tech.Flow;
    using Controller;

    internal class TransitionRunner : Transient
    {
    private bool _hasShownFirstFrame;
    private bool _hasShownLastFrame;
    private readonly IScreenPresenter ScreenToTransitionOff;
    private readonly IScreenPresenter ScreenToTransitionOn;

    public TransitionRunner(IScreenPresenter screenToTransitionOff, IScreenPresenter screenToTransitionOn) : base(
        "Transient")
    {
        this.ScreenToTransitionOff = screenToTransitionOff;
        this.ScreenToTransitionOn = screenToTransitionOn;

        this.Deleted += (t) => { this.finsihTransition(); };
    }

    public void UpdateTransition(float transitionProgress)
    {
        if (this._hasShownLastFrame)
            throw new InvalidOperationException(
                "Not expecting this method to be called as we have already displayed last frame.");

        bool isFirstFrame = this._hasShownFirstFrame == false;
        // Only an exact 1.0 counts as final. For example, 0.999 is an ordinary frame, and the last
        // frame then comes from finsihTransition on deletion.
        bool isFinalFrame = transitionProgress == 1.0f;

        // There is no outgoing screen when the stack was empty, as for a section's first screen.
        if (this.ScreenToTransitionOff != null)
            this.ScreenToTransitionOff.TransitionOff(transitionProgress, isFirstFrame, isFinalFrame);

        this.ScreenToTransitionOn.TransitionOn(transitionProgress, isFirstFrame, isFinalFrame);

        this._hasShownFirstFrame = true;
        this._hasShownLastFrame = isFinalFrame;
    }

    private void finsihTransition()
    {
        // Deleted before reaching 1.0, the runner plays one final frame with isFirstFrame false,
        // so the EnteredScreen and ExitedScreen hooks still run.
        if (this._hasShownLastFrame == false) UpdateTransition(1.0f);
    }
}
}
