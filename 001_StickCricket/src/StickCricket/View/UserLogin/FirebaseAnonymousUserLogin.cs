using System;
using Firebase.Auth;
using PriveZa.UserLogin;
using StickCricket.Logic.Core;
using Tech.General;
using Firebase;
using Firebase.Messaging;
using StickCricket.View.Core;
using UnityEngine;

namespace StickCricket.View.UserLogin
{
    /// <summary>
    /// Anonymous sign-in through Firebase Authentication; IsLoggedIn tracks an anonymous user seen
    /// at startup or after a successful sign-in.
    /// </summary>
    internal class FirebaseAnonymousUserLogin : IUserLogin
    {
        private FirebaseAuth _auth;

        public FirebaseAnonymousUserLogin()
        {
            _auth = FirebaseAuth.DefaultInstance;
            // Subscribed before the current user is checked, so a later state change is also
            // handled.
            _auth.StateChanged += authStateChangedHandler;

            // Only an existing anonymous user counts as logged in; a signed-in non-anonymous user
            // leaves IsLoggedIn false.
            if (_auth.CurrentUser != null && _auth.CurrentUser.IsAnonymous)
            {
                IsLoggedIn = true;
            }

            Log.Info("Is Anonymous Logged in : " + IsLoggedIn);
        }

        /// <summary>
        /// Sign in anonymously
        /// </summary>
        public void Login()
        {
            // The continuation may run off the Unity main thread, and it sets the global login
            // flag from there.
            _auth.SignInAnonymouslyAsync().ContinueWith(task =>
            {
                if (task.IsCanceled)
                {
                    Log.Error("SignInAnonymouslyAsync was canceled.");
                    return;
                }
                // On cancel or failure IsLoggedIn is left unchanged and only an error is logged.
                if (task.IsFaulted)
                {
                    Log.Error("SignInAnonymouslyAsync encountered an error: " + task.Exception);
                    return;
                }

                FirebaseUser user = task.Result;
                IsLoggedIn = true;
                Globals.UserLoginManager.IsLoggedIn = true;
                UnityEngine.Debug.LogFormat("User signed in successfully: {0} ({1})", user.DisplayName, user.UserId);


            });

        }

        /// <summary>
        /// Logs the user out by invoking the "OnSuccessfullyLoggedOut" method
        /// </summary>
        /// <remarks>
        /// Sign out anonymously is not in existence because it legit does nothing. We don't need to do anything to log out
        /// </remarks>
        public void LogOut()
        {
            // Nothing is signed out in Firebase; only the logged-out event is raised, and
            // IsLoggedIn stays as it was.
            OnSuccessfullyLoggedOut?.Invoke();

        }


        /// <summary>
        /// Handler for Auth state changes
        /// </summary>
        /// <param name="sender"> Class that calls this event </param>
        /// <param name="eventArgs"> The event arguements</param>
        private void authStateChangedHandler(object sender, EventArgs eventArgs)
        {
            // OnSuccessfullyLoggedIn fires only when IsLoggedIn was already set and a user exists;
            // any other state change clears IsLoggedIn.
            if (_auth.CurrentUser != null && IsLoggedIn)
            {
                OnSuccessfullyLoggedIn?.Invoke();
                Log.Info("Logged in anonymous");
            }
            else
            {
                IsLoggedIn = false;
            }
        }

        public event Action OnSuccessfullyLoggedIn;
        public event Action OnSuccessfullyLoggedOut;
        public UserLoginTypes LoginType { get { return UserLoginTypes.Anonymous; } }
        public bool IsLoggedIn { get; private set; }
    }
}
