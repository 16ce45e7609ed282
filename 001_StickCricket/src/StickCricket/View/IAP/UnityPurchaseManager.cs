/*
 * Wraps Unity IAP for buying hard-currency packs. InitializePurchasing registers each
 * AllHardCurrency entry as a consumable product and starts Unity's asynchronous initialization.
 * The store controller is stored only when OnInitialized is called back. Until then,
 * IsProductAvilable, GetPrice and AttemptPurchase find no controller and treat every product as
 * unavailable. AttemptPurchase keeps a single pending success callback. ProcessPurchase invokes
 * that callback when the store reports a purchase and marks the purchase complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StickCricket.Logic.Meta;
using Tech.General;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using Object = System.Object;

namespace StickCricket.View.IAP {
    public class UnityPurchaseManager : IStoreListener, PriveZa.IAP.IPurchaseManager
    {
        /// <summary>
        /// Null until OnInitialized runs; IsProductAvilable checks it before any product lookup.
        /// </summary>
        private IStoreController _storeController;

        public List<string> ProductIds;

        /// <summary>
        /// Holds at most the callback from the latest AttemptPurchase, because each attempt clears
        /// it before adding a new one.
        /// </summary>
        private event Action _onSuccessfulPurchase;

        public UnityPurchaseManager() { }
        
        /// <summary>
        /// Initializes the products and callbacks
        /// </summary>
        public void InitializePurchasing()
        {
            ConfigurationBuilder builder = createConfigurationBuilder();

            //Add all of our in-app products
            var currency = MetaData.Instance.AllHardCurrency;
            // Each entry's ProductID is added as a consumable, so the same pack can be bought
            // repeatedly.
            for (int i = 0; i < currency.Count; i++)
            {
                builder.AddProduct(currency[i].ProductID,ProductType.Consumable);
            }

            //UnityPurchasing for initialization
            UnityPurchasing.Initialize(this, builder);
        }

        private ConfigurationBuilder createConfigurationBuilder()
        {
            return ConfigurationBuilder.Instance(
                StandardPurchasingModule.Instance());
        }
        
        /// <summary>
        /// If initialization was successful, this is called
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="extensions"></param>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Log.Info("IAP OnInitialized: PASS");
            this._storeController = controller;
        }

        /// <summary>
        /// If initialize fails, this is called
        /// </summary>
        /// <param name="error"></param>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Log.Info("IAP OnInitialized: Failed : " + error);
        }
        
        /// <summary>
        /// Attempts to purchase using the ID
        /// </summary>
        /// <param name="productID"></param>
        /// <param name="callback"></param>
        public void AttemptPurchase(string productID,Action callback) {
            
            // When the store is not ready or the ID is unknown, the method returns without storing
            // the callback.
            if (!IsProductAvilable(productID)) {
                Log.Warning("Product Not Avilable : " + productID);
                return ;
            }

            // Clearing first replaces any callback left from an earlier attempt, so a later
            // ProcessPurchase fires only the newest one.
            _onSuccessfulPurchase = null;
            _onSuccessfulPurchase += callback;

            Product product = _storeController.products.WithID(productID);
            

            // availableToPurchase is checked here because IsProductAvilable only tests that the
            // product exists.
            if (product != null && product.availableToPurchase)
            {
                Log.Info(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                _storeController.InitiatePurchase(product);
            }
            else
            {
                Log.Info("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }

        /// <summary>
        /// Processes the purchase, if complete, calls the callback from the AttemptPurchase
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
            // Fires the stored callback for any processed purchase, whatever product e carries.
            // Returning Complete tells Unity IAP that the purchase needs no further pending
            // handling.
            _onSuccessfulPurchase?.Invoke();
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
            Log.Info(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", i.definition.storeSpecificId, p));
        }

        public void RestorePurchases() { }

        /// <summary>
        /// Checks only that the store controller lists the product, not whether it can be bought.
        /// </summary>
        public bool IsProductAvilable(string productID) {
            if (_storeController == null) {
                Log.Info("Store Controller Null");
                return false;
            }
            Product product = _storeController.products.WithID(productID);

            if (product != null)
                return true;

            Log.Info("Product Is Null");
            return false;
        }

        public string GetPrice(string productid)
        {
            if (IsProductAvilable(productid))
            {
                Product product = _storeController.products.WithID(productid);
                // Returns the store's price text, already formatted for the player's locale.
                return product.metadata.localizedPriceString;
            }

            // "N/A" is returned both when the store is not initialized and when the ID is unknown.
            return "N/A";
        }
    }
}
