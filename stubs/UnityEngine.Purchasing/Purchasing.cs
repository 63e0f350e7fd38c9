// Stand-in for Unity IAP (a billing service, not rebuilt): initialization succeeds with the
// products the builder names; the store answers unpaid, so a purchase ends in OnPurchaseFailed and
// no product has a receipt. Only a test's own call (SetPaidForTest) switches it to paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class ProductMetadata
    {
        public string isoCurrencyCode = "USD";
        /// <summary>
        /// Every product gets this fixed price and currency here; Unity IAP fills the metadata from
        /// the store's listing.
        /// </summary>
        public decimal localizedPrice = 2.99m;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase = true;
        /// <summary>
        /// Every product reports a receipt exactly when the stub's static paid flag is set; in
        /// Unity IAP a receipt belongs to the one product the store confirmed.
        /// </summary>
        public bool hasReceipt => StandardPurchasingModule.paid;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();
        public Product WithID(string id) => all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        internal static bool paid;
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();

        /// <summary>For tests only: lets the store stand-in answer paid.</summary>
        internal static void SetPaidForTest(bool value) => paid = value;
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = builder.products };
            // Calls OnInitialized at once, before Initialize returns; Unity IAP reports the
            // outcome later, asynchronously.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }
            public T GetExtension<T>() where T : IStoreExtension => default;

            public void InitiatePurchase(Product product)
            {
                if (StandardPurchasingModule.paid) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
