/*
 * Builds the map Globals.Settings.UserLogin takes, holding a Facebook login and an anonymous
 * Firebase login; creating the Facebook one calls FB.Init and subscribes to Firebase state changes
 * immediately.
 */
using PriveZa.UserLogin;
using System.Collections.Generic;

namespace StickCricket.View.UserLogin
{
    internal class UserLoginFactory
    {
        public UserLoginFactory()
        {
        }

        public static Dictionary<UserLoginTypes, IUserLogin> Create()
        {
            Dictionary<UserLoginTypes, IUserLogin> returnDictionary = new Dictionary<UserLoginTypes, IUserLogin>();
            returnDictionary.Add(UserLoginTypes.Facebook, new FirebaseFacebookUserLogin());

            returnDictionary.Add(UserLoginTypes.Anonymous, new FirebaseAnonymousUserLogin());

            return returnDictionary;
        }
    }
}
