/*
 * Stateless model for the card inventory screen, with the no-op serialisation of EmptyScreenModel.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Inventory
{
	public class InventoryScreenModel : EmptyScreenModel
	{
	}
}
