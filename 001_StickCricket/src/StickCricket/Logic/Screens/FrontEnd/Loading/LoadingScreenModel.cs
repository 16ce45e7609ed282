/*
 * Screen model for the loading screen; it adds nothing to EmptyScreenModel.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Loading
{
    public class LoadingScreenModel : EmptyScreenModel
    {
    }
}
