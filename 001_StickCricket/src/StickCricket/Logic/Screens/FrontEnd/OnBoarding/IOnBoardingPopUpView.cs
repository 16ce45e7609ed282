/*
 * Onboarding popup that shows the view for a given OnBoardingStates step and raises StepClosed
 * when that step closes.
 */
using StickCricket.Logic.OnBoarding;
using StickCricket.Logic.Screens.PopUps;
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.OnBoarding
{
    public interface IOnBoardingPopUpView : IPopUpScreenView, IScreenView
    {
        event Action StepClosed;
        void ActivateScreenViewForState(OnBoardingStates currentState);
    }
}
