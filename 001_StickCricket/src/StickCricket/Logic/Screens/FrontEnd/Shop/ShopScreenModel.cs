/*
 * Shop screen state: the shop item type on display and three events, one for entering the shop and
 * one each for scrolling to the hard and soft sections. Each event is raised through a matching
 * method.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Shop
{
    using System;
    using Data;

    public class ShopScreenModel : EmptyScreenModel
    {
        public ShopScreenModel()
        {            
            
        }

        public ShopItemType DisplayedShopItem { get; set; }

        #region Public Event Handlers
        
        public event Action OnShopScreenEntered;
        public event Action ScrollToHard;
        public event Action ScrollToSoft;

        #endregion

        #region Public Event Handler Invocators
        
        public void ShopScreenEntered()
        {
            // Each invoking method returns early when no handler is subscribed, so calling it with
            // no listeners does nothing.
            if (OnShopScreenEntered == null)
            {
                return;
            }

            OnShopScreenEntered();
        }

        public void GotoHard()
        {
            if (ScrollToHard == null)
            {
                return;
            }

            ScrollToHard();
        }

        public void GotoSoft()
        {
            if (ScrollToSoft == null)
            {
                return;
            }

            ScrollToSoft();
        }
        #endregion
    }
}
