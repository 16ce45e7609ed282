/*
 * Logs the player in with Facebook and then into Firebase Authentication with the resulting token.
 * Login asks Facebook for a token, and handleResult passes only a non-empty success on.
 * handleFacebookLogin then either links the credential to an anonymous Firebase user or signs in
 * directly. Either success path marks this object and Globals.UserLoginManager as logged in and
 * starts a coroutine that downloads the profile photo, stores avatar and name, raises
 * OnSuccessfullyLoggedIn and saves. The Firebase state-change handler also reads and clears
 * IsLoggedIn.
 */
#region Modules
using Firebase.Auth;
using Facebook.Unity;
using System.Collections;
using PriveZa.UserLogin;
using System.Collections.Generic;
using StickCricket.Logic.Data;
using Tech.General;
using StickCricket.Logic.Core;
using Tech.Flow;
using System;
#endregion

namespace StickCricket.View.UserLogin
{
    internal class FirebaseFacebookUserLogin : IUserLogin
    {
        #region Properties And Events

        public event Action OnSuccessfullyLoggedIn;
        public event Action OnSuccessfullyLoggedOut;

        public bool IsLoggedIn { get; private set; }

        public UserLoginTypes LoginType
        {
            get { return UserLoginTypes.Facebook; }
        }

        #endregion
        #region Private Variables

        private FirebaseAuth _auth;

        #endregion

        #region Public Methods

        /// <summary>
        /// Subscribes to Firebase state changes, then treats an existing signed-in user as logged
        /// in only when that user isn't anonymous.
        /// </summary>
        public FirebaseFacebookUserLogin()
        {
            _auth = FirebaseAuth.DefaultInstance;
            FB.Init();

            //Subscribe to auth state
            _auth.StateChanged += authStateChangedHandler;

            //Check for existing auth state
            if (_auth.CurrentUser != null && !_auth.CurrentUser.IsAnonymous)
            {
                IsLoggedIn = true;
            }

            Log.Info("Is Facebook Logged in : " + IsLoggedIn);
        }

        public void Login()
        {
            if (IsLoggedIn)
            {
                Log.Info("Already Logged In"); 
                return;
            }
            // Only the public_profile read permission is requested; the result arrives
            // asynchronously in handleResult.
            var permissions = new List<string>(){"public_profile"};

            FB.LogInWithReadPermissions(permissions, handleResult);
        }

        /// <summary>
        /// Does nothing unless logged in. Otherwise it signs out of both Firebase and Facebook,
        /// clears the social-login flag, resets the saved avatar and raises
        /// OnSuccessfullyLoggedOut.
        /// </summary>
        public void LogOut()
        {
            if (IsLoggedIn)
            {
                FirebaseAuth.DefaultInstance.SignOut();
                FB.LogOut();
                IsLoggedIn = false;
                Globals.PlayerData.GetDataModel<PlayerDataModel>().HasSocialLoggedIn = false;

                Globals.PlayerData.GetDataModel<PlayerDataModel>().SetDefualtAvatar();
                
                OnSuccessfullyLoggedOut?.Invoke();
            }
        }

        #endregion

        #region Private Methods

        private void handleResult(IResult result)
        {
            // Checks run in this order: null, error text, cancelled, then a non-empty raw result.
            // Only that last case continues to Firebase; every other case just logs.
            if (result == null)
            {
                Log.Info("Null Response");
                return;
            }

            if (!string.IsNullOrEmpty(result.Error))
            {
                Log.Info("Error Response:\n" + result.Error);
                return;
            }

            if (result.Cancelled)
            {
                Log.Info("Cancelled Response:\n" + result.RawResult);
                return;
            }

            if (!string.IsNullOrEmpty(result.RawResult))
            {
                Log.Info("Success Response:\n" + result.RawResult);

                handleFacebookLogin();
            }
            else
            {
                Log.Info("Empty Response\n");
            }
        }

        private void handleFacebookLogin()
        {
            // The credential uses the Facebook access token that the successful login has just
            // set.
            Firebase.Auth.Credential credential =
    Firebase.Auth.FacebookAuthProvider.GetCredential(AccessToken.CurrentAccessToken.TokenString);

            // Checking whether or not we need to sign in or link the user to the Firebase account
            if (_auth.CurrentUser == null || !_auth.CurrentUser.IsAnonymous)
            {
                signIn(credential);
            }
            else
            {
                linkAccount(credential);
            }
        }

        private void signIn(Firebase.Auth.Credential credential)
        {
            // On cancel or fault this only logs, leaving IsLoggedIn false and raising no event; on
            // success both login flags are set before the profile is handed on.
            _auth.SignInWithCredentialAsync(credential).ContinueWith(task => {
                if (task.IsCanceled)
                {
                    Log.Error("SignInWithCredentialAsync was canceled.");
                    return;
                }
                if (task.IsFaulted)
                {
                    Log.Error("SignInWithCredentialAsync encountered an error: " + task.Exception);
                    return;
                }
                var user = task.Result;
                Globals.UserLoginManager.IsLoggedIn = true;
                IsLoggedIn = true;
                UnityEngine.Debug.LogFormat("User signed in successfully: {0} ({1})",
                    user.DisplayName, user.UserId);

                UserProfile pp = new UserProfile
                {
                    DisplayName = user.DisplayName,
                    PhotoUrl = user.PhotoUrl
                };

                updatePlayerDataModel(pp);
            });
        }

        private void linkAccount(Firebase.Auth.Credential credential)
        {
            _auth.CurrentUser.LinkWithCredentialAsync(credential).ContinueWith(task => {
                if (task.IsCanceled)
                {
                    Log.Error("LinkWithCredentialAsync was canceled.");
                    return;
                }
                if (task.IsFaulted)
                {
                    //Windows fix to catch sign in faulted
                    if(task.Exception.HResult == -2146233088)
                    {
                        signIn(credential);
                    }
                    else
                    {
                        Log.Error("LinkWithCredentialAsync encountered an error: " + task.Exception);
                    }

                    return;
                }                           
                IsLoggedIn = true;
                Globals.UserLoginManager.IsLoggedIn = true;
                // The Firebase user id is reported to analytics only on the linking path, not in
                // signIn.
                StickCricket.Logic.Utility.Analytics.AnalyticsUtility.LogFacebookLogin(_auth.CurrentUser.UserId);

                var user = task.Result;

                UserProfile profile = new UserProfile();

                // Display name, photo etc are from the Facebook account - so lookup and get them.
                foreach (IUserInfo userInfo in task.Result.ProviderData)
                {
                    if (userInfo.ProviderId == "facebook.com")
                    {
                        profile.DisplayName = userInfo.DisplayName;
                        profile.PhotoUrl = userInfo.PhotoUrl;
                        break;
                    }
                }

                // Both calls start together: the Firebase profile update runs as its own task and
                // isn't awaited before the player data is updated.
                updateProfile(profile);
                updatePlayerDataModel(profile);
            });
        }

        private void updateProfile(UserProfile profile)
        {
            _auth.CurrentUser.UpdateUserProfileAsync(profile).ContinueWith(task2 => {
                if (task2.IsCanceled)
                {
                    Log.Error("UpdateUserProfileAsync was canceled.");
                    return;
                }
                if (task2.IsFaulted)
                {
                    Log.Error("UpdateUserProfileAsync encountered an error: " + task2.Exception);
                    return;
                }

                Log.Info("User profile updated successfully."); 
            });
        }

        private void updatePlayerDataModel(UserProfile profile)
        {
            // Runs setupProfilePicture as a coroutine; any exception raised while setting it up is
            // only logged.
            try
            {
                Coroutine coroutine = new Coroutine(
                () =>
                {
                    return setupProfilePicture(profile.PhotoUrl.ToString(), profile);
                }, false, "Coroutine");
            }
            catch
            {
                Log.Error("Something went wrong!");
            }
        }

        /// <summary>
        /// Waits for the photo download and stores it, re-encoded as PNG, as the avatar, then sets
        /// the social-login flag and display name. OnSuccessfullyLoggedIn is raised before the data
        /// is saved.
        /// </summary>
        private IEnumerator setupProfilePicture(string givenURL, UserProfile profile)
        {
            var www = new UnityEngine.WWW(givenURL);

            yield return www;

            Globals.PlayerData.GetDataModel<PlayerDataModel>().SetAvatar(UnityEngine.ImageConversion.EncodeToPNG(www.texture));

            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.HasSocialLoggedIn = true;
            playerDataModel.SetPlayerName(profile.DisplayName);
            OnSuccessfullyLoggedIn?.Invoke();
            Globals.PlayerData.Save();
        }

        private void authStateChangedHandler(object sender, System.EventArgs eventArgs)
        {
            Log.Info("State Changed");
            // signed in and first sign in with facebook which wont be logged in yet
            if (_auth.CurrentUser != null && IsLoggedIn)
            {
                OnSuccessfullyLoggedIn?.Invoke();
                Log.Info("State Changed Fire Event");
            }
            else
            {
                IsLoggedIn = false;
                OnSuccessfullyLoggedOut?.Invoke();
            }
        }

        #endregion
    }
}
