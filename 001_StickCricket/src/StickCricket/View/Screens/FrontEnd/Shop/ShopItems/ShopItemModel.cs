/*
 * Model type with only an empty parameterless constructor and no state.
 */
namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    using StickCricket.View.Core;
    class ShopItemModel
    {
        public ShopItemModel()
        {

        }
    }
}
