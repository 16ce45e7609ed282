/*
 * In-app purchase contract: initialise purchasing, query a product's availability and price,
 * restore purchases, and buy with a callback.
 */
using System;

namespace PriveZa.IAP
{
    public interface IPurchaseManager
    {
        void InitializePurchasing();
        bool IsProductAvilable( string productID );
        string GetPrice( string productid );
        void RestorePurchases();
        void AttemptPurchase( string productID , Action callback );
    }
}
