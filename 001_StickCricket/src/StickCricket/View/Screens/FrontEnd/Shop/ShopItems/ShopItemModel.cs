namespace StickCricket.View.Screens.FrontEnd.Shop.ShopItems
{
    using StickCricket.View.Core;
    using StickCricket.View.Screens.FrontEnd.Lootboxes;
    using PriveZa.Action;
    using PriveZa.Notifications;
    using PriveZa.Screens.Model;
    /// <summary>
    /// Has no state and no behaviour; the constructor is empty.
    /// </summary>
    class ShopItemModel
    {
        public ShopItemModel()
        {

        }
    }
}
