/*
 * Screen model for settings; adds nothing to EmptyScreenModel.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Settings
{
    public class SettingsScreenModel : EmptyScreenModel
    {
        
    }
}
