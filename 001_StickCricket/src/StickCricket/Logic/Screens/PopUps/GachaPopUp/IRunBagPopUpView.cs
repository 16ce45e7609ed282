/*
 * Empty pop-up view interface for the run bag, extending IPopUpScreenView.
 */
namespace StickCricket.Logic.Screens.PopUps.GachaPopUp
{
    public interface IRunBagPopUpView : IPopUpScreenView
    {
    }
}
