/*
 * Update reward popup with a setup that takes no parameters and a GoPressed event.
 */
using System;

namespace StickCricket.Logic.Screens.PopUps.UpdateRewardPopup
{
    public interface IUpdateRewardPopUpScreenView : IPopUpScreenView
    {
        event Action GoPressed;

        void SetUI();
    }
}
