/*
 * Screen model for the appearance screen, adding nothing to EmptyScreenModel.
 */
namespace StickCricket.Logic.Screens.FrontEnd.PlayerCharacter
{
    using Data;

    public class ChangePlayerAppearanceScreenModel : EmptyScreenModel
    {
    }
}
