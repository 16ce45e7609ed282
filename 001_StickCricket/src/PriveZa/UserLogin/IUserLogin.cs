/*
 * Login contract with login and logout events, a logged-in flag, and the type of login used.
 */
using System;

namespace PriveZa.UserLogin
{
    public interface IUserLogin
    {
        event Action OnSuccessfullyLoggedIn;
        event Action OnSuccessfullyLoggedOut;

        bool IsLoggedIn { get; }

        UserLoginTypes LoginType { get; }

        void Login();
        void LogOut();
    }
}
