/*
 * Tracks whether any login provider is signed in and routes login and logout requests to the
 * provider for a given type. It listens to every provider's login and logout events and starts
 * logged in if any provider already is. It raises LoggedIn with true or false when a provider
 * reports success.
 */
namespace PriveZa.UserLogin
{
    using System;
    using System.Collections.Generic;

    public class UserLoginManager
    {
        public bool IsLoggedIn;
        private readonly Dictionary<UserLoginTypes, IUserLogin> UserLogins;

        public UserLoginManager(Dictionary<UserLoginTypes, IUserLogin> userLogins, bool hasSocialLoggedIn)
        {
            UserLogins = userLogins;
            foreach (KeyValuePair<UserLoginTypes, IUserLogin> userLogin in userLogins)
            {
                userLogin.Value.OnSuccessfullyLoggedIn += this.OnSuccesfulLogin;
                userLogin.Value.OnSuccessfullyLoggedOut += this.OnSuccessfulLogOut;
                if (userLogin.Value.IsLoggedIn)
                {
                    IsLoggedIn = true;
                }
            }
        }

        public event Action<bool> LoggedIn;

        public void Login(UserLoginTypes type)
        {
            // A type missing from the dictionary throws KeyNotFoundException.
            this.UserLogins[type].Login();
        }

        public void LogOut()
        {
            if (!this.IsLoggedIn)
            {
                throw new Exception("Not Logged In");
            }

            // The first provider in dictionary order that reports being logged in is chosen. An
            // anonymous provider is left logged in, and if no provider reports being logged in,
            // the lookup throws.
            var loginType = this.getCurrentLoginType();
            if (loginType != UserLoginTypes.Anonymous)
            {
                this.UserLogins[loginType].LogOut();
            }
        }

        private UserLoginTypes getCurrentLoginType()
        {
            foreach (var userLogin in this.UserLogins)
            {
                if (userLogin.Value.IsLoggedIn)
                {
                    return userLogin.Key;
                }
            }

            throw new Exception("Nothing Logged In");
        }

        public void OnSuccesfulLogin()
        {
            // The event fires before IsLoggedIn changes, so handlers reading it still see the old
            // value.
            this.LoggedIn?.Invoke(true);
            this.IsLoggedIn = true;
        }

        public void OnSuccessfulLogOut()
        {
            this.LoggedIn?.Invoke(false);

            IsLoggedIn = false;
        }
    }
}
