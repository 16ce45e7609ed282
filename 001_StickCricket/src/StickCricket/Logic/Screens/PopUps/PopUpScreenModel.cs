/*
 * Model type used by PopUpScreenPresenter; it adds no members to EmptyScreenModel.
 */
namespace StickCricket.Logic.Screens.PopUps
{
    public class PopUpScreenModel : EmptyScreenModel
    {
    }
}
