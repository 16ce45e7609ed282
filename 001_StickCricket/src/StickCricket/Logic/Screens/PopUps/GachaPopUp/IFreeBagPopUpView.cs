/*
 * Empty pop-up view interface for the free bag, extending IPopUpScreenView.
 */
namespace StickCricket.Logic.Screens.PopUps.GachaPopUp
{
    public interface IFreeBagPopUpView : IPopUpScreenView
    {
    }
}
