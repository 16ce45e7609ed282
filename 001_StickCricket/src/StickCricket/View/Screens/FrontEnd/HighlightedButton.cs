/*
 * Ties a front-end navigation button to a highlight object that is visible only while its screen
 * is active. All instances share the static last-pressed screen and the static ButtonPressed
 * event. A press raises the event and plays a sound only when it targets a different screen from
 * the last one. Screen-controller transitions drive the highlight, and the subscriptions are
 * removed when the instance is deleted.
 */
using System;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.View.Core;
using PriveZa.Screens.Controller;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

using _Assets = StickCricket.Generated._Assets;
using static StickCricket.Generated._Assets.Audio;

namespace StickCricket.View.Screens.FrontEnd
{
    public class HighlightedButton : Transient
    {
        public static event Action<FrontEndScreenType> ButtonPressed;
        /// <summary>
        /// Shared by every instance, so pressing one button changes what counts as a repeat press
        /// for all the others.
        /// </summary>
        private static FrontEndScreenType _lastScreen = FrontEndScreenType.LevelSelect;

        /// <summary>
        /// Resets the shared state to LevelSelect and announces it, so a later press on any other
        /// screen's button is treated as new.
        /// </summary>
        public static void ExitedMenu() {
            _lastScreen = FrontEndScreenType.LevelSelect;
            ButtonPressed?.Invoke(_lastScreen);
        }
        
        private readonly Button Button;
        private readonly GameObject Highlight;
        private readonly FrontEndScreenType ScreenType;

        private readonly Scope Scope;
        
        public HighlightedButton(Button button, GameObject highlight, FrontEndScreenType screenType, Scope scope, IScreenController frontEndScreenController)
        {
            Button = button;
            Button.onClick.AddListener(onButtonPressed);

            Highlight = highlight;
            ScreenType = screenType;

            Scope = scope;
            
            frontEndScreenController.TransitionedToNewScreen += onTransitionedToFrontEndScreen;
            frontEndScreenController.TransitionedBackAScreen += onTransitionedToFrontEndScreen;

            // Unsubscribes from the controller on deletion, so the controller's events stop
            // calling into a removed view.
            Deleted += _ => {
                frontEndScreenController.TransitionedToNewScreen -= onTransitionedToFrontEndScreen;
                frontEndScreenController.TransitionedBackAScreen -= onTransitionedToFrontEndScreen;
            };
        }

        private void onButtonPressed() {
            // Pressing the button of the screen already chosen does nothing: no sound and no
            // event.
            if (_lastScreen != ScreenType) {
                GameGlobals.AudioManager.PlayOneShotAudioAsync(button, Scope);
                _lastScreen = ScreenType;
                ButtonPressed?.Invoke(ScreenType);
            }
        }

        private void onTransitionedToFrontEndScreen(IScreenPresenter screen)
        {
            // Compares the enum cast to int with the presenter's ScreenID, so the enum values must
            // match the controller's screen IDs.
            Highlight.SetActive((int)ScreenType == screen.ScreenID);
        }
    }
}
