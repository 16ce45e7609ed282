/*
 * In-game screen IDs, numbered from zero in declared order.
 */
namespace StickCricket.Logic.Screens.Game
{
	public enum GameScreenType
	{
		Game,
		GameRewards,
		GameWon,
        ResultScreen,
        RoundWon,
        Intro,
        OverInterstitial,
	}
}
