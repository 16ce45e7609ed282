/*
 * Purchase manager that fakes a store without any payment: it knows six built-in product IDs plus
 * any passed in, and it treats every product as unknown until InitializePurchasing has been
 * called.
 */
namespace PriveZa.IAP
{
    using System.Collections.Generic;

    public class DummyPuchaseManager : IPurchaseManager
    {
        private List<string> _productIds;
        private bool _isInitialised;

        public DummyPuchaseManager(List<string> productIDs)
        {
            // The six built-in IDs come first and the caller's IDs are appended after them; a null
            // list makes AddRange throw. Duplicates are kept but change no answer, because lookups
            // only use Contains.
            this._productIds = new List<string>
                               {
                                   "com.garteno.stickcricketlive.hard1",
                                   "com.garteno.stickcricketlive.hard2",
                                   "com.garteno.stickcricketlive.hard3",
                                   "com.garteno.stickcricketlive.hard4",
                                   "com.garteno.stickcricketlive.hard5",
                                   "com.garteno.stickcricketlive.hard6"
                               };
            this._productIds.AddRange(productIDs);
        }

        public void InitializePurchasing()
        {
            this._isInitialised = true;
        }
        
        public bool IsProductAvilable(string productID)
        {
            // Before InitializePurchasing, every product reports as unavailable and GetPrice
            // returns the not-found text.
            if (this._isInitialised && this._productIds.Contains(productID))
            {
                return true;
            }

            return false;
        }

        public string GetPrice(string productid)
        {
            if (this._isInitialised && this._productIds.Contains(productid))
            {
                return "$0.00";
            }

            return "CouldntFindPrice";
        }

        public void RestorePurchases()
        {
        }
        
        /// <summary>
        /// The callback runs synchronously, and only for a known product after initialisation;
        /// otherwise the call returns without invoking it.
        /// </summary>
        public void AttemptPurchase(string productID, System.Action callback)
        {
            if (this._isInitialised && this._productIds.Contains(productID))
            {
                callback.Invoke();
            }
        }
    }
}
