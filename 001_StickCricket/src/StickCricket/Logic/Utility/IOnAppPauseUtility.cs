/*
 * Utility with an initialise step and an app pause event that carries a bool flag.
 */
using System;

namespace StickCricket.Logic.Utility
{
    public interface IOnAppPauseUtility
    {
         event Action<bool> OnAppPaused;

         void Initialise();
    }
}
