/*
 * Front-end screen IDs, MainMenu through GachaReward, numbered from zero in declared order.
 */
namespace StickCricket.Logic.Screens.FrontEnd
{
	public enum FrontEndScreenType
	{
		MainMenu,
		LevelSelect,
		Shop,
		BattleRoyaleLobby,
		HeadToHeadLobby,
		LevelInfo,
		PlayerProfileDisplay,
		ChangePlayerAppearance,
		Settings,
		CardInventory,
        GachaReward
	}
}
