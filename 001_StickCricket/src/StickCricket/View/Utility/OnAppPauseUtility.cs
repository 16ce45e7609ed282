/*
 * Relays Unity's pause messages from GameGlobals.UnityMessageProxy to its own OnAppPaused event
 * once Initialise has run.
 */
using System;
using StickCricket.Logic.Utility;
using StickCricket.View.Core;

namespace StickCricket.View.Utility
{
    internal class OnAppPauseUtility : IOnAppPauseUtility
    {
        public OnAppPauseUtility()
        {
        }

        public event Action<bool> OnAppPaused;        

        public void Initialise()
        {
            // Each call adds another subscription, so calling it twice forwards every pause twice.
            GameGlobals.UnityMessageProxy.OnPause += onAppPaused;
        }

        private void onAppPaused(bool paused)
        {
            OnAppPaused?.Invoke(paused);
        }
    }
}
