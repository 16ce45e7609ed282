/*
 * Card view that loads the card back prefab, passing Bowler as the card type to the base view.
 */
using Tech.Unity;
using StickCricket.Logic.Meta.Data.Cards;

namespace StickCricket.View.Screens.Inventory
{
    public class GameCardBackView : BaseCardView
    {
        public GameCardBackView(Scope scope) : base(scope, CardType.Bowler, true)
        {
            _localPrefabKey = Generated._Assets._Menus.Inventory.CardBack;
        }
    }
}
