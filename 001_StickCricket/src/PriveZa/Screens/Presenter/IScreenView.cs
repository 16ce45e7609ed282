/*
 * View half of a screen: it matches the presenter's load, activation, input and transition calls
 * and adds Delete.
 */
using System.Collections;

namespace PriveZa.Screens.Presenter
{
    public interface IScreenView
    {
        IEnumerator LoadAsync();
        void SetActive( bool active );
        void HandleInput();
        void Delete();
        void TransitionOn( float transitionProgress, bool isFirstFrame, bool isLastFrame );
        void TransitionOff( float transitionProgress, bool isFirstFrame, bool isLastFrame );
    }
}
