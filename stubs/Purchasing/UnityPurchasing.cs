// Stands in for Unity IAP (UnityEngine.Purchasing): the products asked for initialise at once, and
// every purchase answers unpaid (OnPurchaseFailed) unless a test sets PurchasesArePaid.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
            storeSpecificId = id;
        }

        public string id { get; }
        public string storeSpecificId { get; }
    }

    /// <summary>The store's details of a product; the stand-in store lists no prices.</summary>
    public class ProductMetadata
    {
        public string localizedPriceString { get; } = string.Empty;
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Always true here; in Unity IAP the store decides this.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
    }

    public class ProductCollection
    {
        private readonly Dictionary<string, Product> Products = new Dictionary<string, Product>();

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (ProductDefinition definition in definitions)
            {
                Products[definition.id] = new Product(definition);
            }
        }

        public Product WithID(string id)
        {
            Products.TryGetValue(id, out Product product);
            return product;
        }
    }

    public class PurchaseEventArgs
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Whether the store takes payment. False: every purchase fails unpaid; only tests set it.</summary>
        public static bool PurchasesArePaid { get; set; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore(listener, new ProductCollection(builder.Products));
            // OnInitialized runs before Initialize returns here; Unity IAP calls it later, once
            // the store answers.
            listener.OnInitialized(store, store);
        }

        /// <summary>The store: answers each purchase at once.</summary>
        private class StandInStore : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener Listener;

            public StandInStore(IStoreListener listener, ProductCollection products)
            {
                Listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                Debug.LogFormat("[Unity IAP] purchase of {0}: {1}", product.definition.id, PurchasesArePaid ? "paid" : "unpaid");
                if (PurchasesArePaid)
                {
                    // The args carry no product here, unlike Unity IAP's purchasedProduct; the
                    // returned result is ignored.
                    Listener.ProcessPurchase(new PurchaseEventArgs());
                }
                else
                {
                    Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
