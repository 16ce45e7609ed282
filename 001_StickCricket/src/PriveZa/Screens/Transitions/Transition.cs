/*
 * Drives one screen change: a timer lasting the transition's duration feeds its normalised
 * progress to a TransitionRunner. The Transition deletes itself when the timer is deleted, and
 * that deletion is what callers wait on.
 */
namespace PriveZa.Screens.Transitions
{
    using global::Tech.Flow;
    using Controller;
    using Presenter;


    public class Transition : Transient
    {
        private readonly ITransition CurrentTransition;
        private readonly TransitionRunner TransitionRunner;

        public Transition(ITransition transition, IScreenPresenter screenToTransitionOff,
                          IScreenPresenter screenToTransitionOn) : base("Transient")
        {
            this.CurrentTransition = transition;

            this.TransitionRunner =
                this.AddDependant(new TransitionRunner(screenToTransitionOff, screenToTransitionOn));

            this.setupTimer();
        }

        public bool HasFinished => IsDeleted;

        private void setupTimer()
        {
            var timer = this.NewTimerInMilliSeconds(this.CurrentTransition.DurationInMilliSeconds);
            timer.Tick += () => { this.TransitionRunner.UpdateTransition(timer.NormalisedProgress); };
            // Gives the timer an update immediately instead of waiting for the next frame.
            timer.Update();

            timer.Deleted += (t) => { Delete(); };
        }
    }
}
