/*
 * Stateless model for the bottom navigation bar, with the empty serialisation of EmptyScreenModel.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Common.BottomNavigation
{
	public class BottomNavigationScreenModel : EmptyScreenModel
	{
	}
}
