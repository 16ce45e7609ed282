/*
 * Carries the gacha result being opened and the front-end screen to return to into the rewards
 * screen.
 */
using StickCricket.Logic.Gacha;
using UnityEngine;

namespace StickCricket.Logic.Screens.FrontEnd
{
	public class GachaRewardsScreenModel : EmptyScreenModel
	{
		public GachaData			GachaOpening;
		public FrontEndScreenType	FromScreen;
	}
}
