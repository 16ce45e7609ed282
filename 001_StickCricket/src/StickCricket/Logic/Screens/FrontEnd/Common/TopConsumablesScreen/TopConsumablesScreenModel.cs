namespace StickCricket.Logic.Screens.FrontEnd.Common.TopConsumablesScreen
{
	/// <summary>
	/// No state of its own.
	/// </summary>
	public class TopConsumablesScreenModel : EmptyScreenModel
	{
	}
}
