/*
 * Picks the detail popup class for a card type: bowler and bat cards each get their own view, and
 * any other type throws NotImplementedException.
 */
namespace StickCricket.View.Screens.FrontEnd.Inventory
{
	using Logic.Meta.Data.Cards;
	using Logic.Screens.FrontEnd.Inventory;
	using Tech.Unity;

	public static class CardDetailPopupFactory
	{
		public static ICardDetailPopupView Create(Scope scope, CardType cardType)
		{
			switch (cardType)
			{
				case CardType.Bowler:
					return new BowlerCardDetailPopupView(scope);
				case CardType.Bat:
					return new BatCardDetailPopupView(scope);
			}
			
			throw new System.NotImplementedException("Game Rewards Screen View : " + cardType);
		}
	}
}
