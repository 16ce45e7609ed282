/*
 * Empty pop-up view interface for the flag pop-up, extending IPopUpScreenView.
 */
namespace StickCricket.Logic.Screens.PopUps.FlagPopUp
{
    public interface IFlagPopUpScreenView : IPopUpScreenView
    {
    }
}
