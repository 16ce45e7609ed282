/*
 * Presenter that drives the loading view, either as a spinner or as a progress bar fed by a
 * Barrier or by an explicit fraction, with "Loading..." as the default caption. Unlike the
 * front-end presenters it takes no section and passes Globals.PlayerData to its base. When it is
 * deactivated while the bar is showing, it resets the bar.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Loading
{
    using Core;
    using PriveZa.Screens.Presenter;
    using Tech.Flow;

    public class LoadingScreenPresenter : ScreenPresenter<ILoadingSceenView, LoadingScreenModel>
    {
        #region Constructors

        public LoadingScreenPresenter(ILoadingSceenView view) : base(view, Globals.PlayerData, "Screen Presenter")
        {
        }

        #endregion

        /// <inheritdoc />
        public override int ScreenID => -1;

        public const string DefaultLoadingText = "Loading...";

        #region Manipulators

        public void ShowLoadingSpinner(string loadingText = DefaultLoadingText)
        {
            View.ShowLoadingSpinner(loadingText);
        }

        public void ShowLoadingProgress(Barrier loadingBarrier, string loadingText = DefaultLoadingText)
        {
            View.ShowLoadingProgress(loadingText, loadingBarrier);
        }

        /// <summary>
        ///     Sets the loading progress percentage from 0 to 1
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="loadingText"></param>
        public void ShowLoadingProgress(float progress, string loadingText = DefaultLoadingText)
        {
            View.ShowLoadingProgress(loadingText, progress);
        }

        #endregion

        /// <inheritdoc />
        public override void SetActive(bool active)
        {
            base.SetActive(active);

            // Resetting to 0 with the default caption on deactivation means the next time the bar
            // is shown it does not begin with the last fraction or text.
            if (!active && View.IsShowingProgressBar)
            {
                ShowLoadingProgress(0F, DefaultLoadingText);
            }
        }
    }
}
