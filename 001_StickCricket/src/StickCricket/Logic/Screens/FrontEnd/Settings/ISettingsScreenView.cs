/*
 * Settings view with one event for its feedback button.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Settings
{
    public interface ISettingsScreenView : IScreenView
    {
        event Action FeedbackButtonPressed;
    }
}
