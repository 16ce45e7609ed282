/*
 * Popup screen IDs, OK through UpdateRewards, numbered from zero in declared order.
 */
namespace StickCricket.Logic.Screens.PopUps
{
	public enum PopUpScreenType
	{
		OK,
		YesNo,
		Go,
		Flag,
        Gacha,
        StoreSoftCurrency,
        StoreGacha,
        OnBoarding,
        FreeBag,
        RunsBag,
        UpdateRewards
	}
}
