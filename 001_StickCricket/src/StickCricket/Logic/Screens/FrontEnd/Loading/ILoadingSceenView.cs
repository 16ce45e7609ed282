/*
 * Loading view that shows either a spinner or a progress bar, with progress taken from a Barrier
 * or from a given float.
 */
using PriveZa.Screens.Presenter;
using Tech.Flow;

namespace StickCricket.Logic.Screens.FrontEnd.Loading
{
    public interface ILoadingSceenView : IScreenView
    {
        bool IsShowingProgressBar { get; }

        void ShowLoadingSpinner(string loadingText);
        void ShowLoadingProgress(string loadingText, Barrier loadingBarrier);
        void ShowLoadingProgress(string loadingText, float progress);
    }
}
