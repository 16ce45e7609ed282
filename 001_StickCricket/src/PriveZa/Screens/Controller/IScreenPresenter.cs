/*
 * Per-screen presenter that loads as a coroutine, can be activated, paused, resumed and given
 * input, and reports its ID, deletion and back-enabled state.
 */
using System.Collections;

namespace PriveZa.Screens.Controller
{
    public interface IScreenPresenter
    {
        int ScreenID          { get; }
        bool IsDeleted        { get; }
        bool IsBackEnabled    { get; }

        IEnumerator LoadAsync();
        void SetActive( bool active );
        void Pause();
        void Resume();
        void HandleInput();

        /// <summary>
        /// The two flags mark the first and last frames of a transition, alongside its progress
        /// value.
        /// </summary>
        void TransitionOn( float transitionProgress, bool isFirstFrame, bool isLastFrame );
        void TransitionOff( float transitionProgress, bool isFirstFrame, bool isLastFrame );        
    }
}
