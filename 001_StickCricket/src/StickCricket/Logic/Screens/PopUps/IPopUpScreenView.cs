/*
 * Base for popup views: it adds a Dismissed event and exposes the current screen controller.
 */
using PriveZa.Screens.Controller;
using PriveZa.Screens.Presenter;
using System;

namespace StickCricket.Logic.Screens.PopUps
{
    public interface IPopUpScreenView : IScreenView
    {
        event Action Dismissed;

        IScreenController CurrentScreenController { get; }
    }
}
