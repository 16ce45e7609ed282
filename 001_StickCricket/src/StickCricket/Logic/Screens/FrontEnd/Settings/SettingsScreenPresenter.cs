/*
 * Presenter for the settings screen whose only wired action is the feedback button, which opens
 * the feedback form through Feedback.GoToFeedbackForm. The handler is attached in the constructor
 * and detached when the presenter raises Deleted, so the view stops calling into a deleted
 * presenter.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Settings
{
    using Core;
    using Logic.Utility;
    using Sections;
    using Tech.Flow;
    using Utility;

    public class SettingsScreenPresenter : FrontEndScreenPresenter<ISettingsScreenView, SettingsScreenModel>
    {
        /// <inheritdoc />
        public SettingsScreenPresenter(PriveZa.Screens.Presenter.IScreenView view, FrontEndSection section) : base((ISettingsScreenView) view, section, "SettingsScreenPresenter")
        {
            View.FeedbackButtonPressed += goToFeedback;
            
            Deleted += t =>
            {
                View.FeedbackButtonPressed -= goToFeedback;
            };
        }

        #region Screen Properties

        public override int ScreenID => (int) FrontEndScreenType.Settings;
        public override bool ShowBottomNavigationBar => true;
        public override bool ShowTopConsumablesBar => true;

        #endregion

        private void goToFeedback()
        {
            Feedback.GoToFeedbackForm();
        }
    }
}
