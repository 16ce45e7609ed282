/*
 * Bottom navigation screen view that adds one event for a home button press.
 */
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.FrontEnd.Common.BottomNavigation
{
    public interface IBottomNavigationScreenView : IScreenView
    {
        event Action HomeButtonPressed;
    }
}
