/*
 * Data holder for a purchasable currency pack: an ID, store product ID, quantity and display
 * label, all set by the constructor.
 */
namespace StickCricket.Logic.RemoteConfig
{
	public class CurrencyStoreItemData
	{
		public int		ID;
		public string	ProductID;
		public int		Quantity;
		public string	Label;

		public CurrencyStoreItemData(int id, string productID, int quantity, string label)
		{
			ID				= id;
			ProductID		= productID;
			Quantity		= quantity;
			Label			= label;

		}
	}
}
