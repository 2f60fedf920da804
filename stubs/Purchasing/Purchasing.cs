// Stand-in of Unity IAP, a billing service that can't be reached here: it holds the products it is given and answers
// every purchase unpaid. Only a test's own call (PayForTests) switches it to paying.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public static class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    // The product's id in each store.
    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
                ids[store] = id;
        }

        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class Product
    {
        internal string id;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) { return all.Find(p => p.id == id); }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule first) { return new ConfigurationBuilder(); }

        /// <summary>
        /// This stub drops the product type and the store ids. The real builder keeps them in each
        /// product's definition.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.all.Add(new Product { id = id });
            return this;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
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

    class StoreController : IStoreController, IExtensionProvider
    {
        internal IStoreListener listener;

        public ProductCollection products { get; internal set; }

        /// <summary>
        /// This stub calls the listener before returning and declines unless PayForTests turned
        /// paying on. It ignores ProcessPurchase's result, so a Pending purchase is not delivered
        /// again later as in real Unity IAP.
        /// </summary>
        public void InitiatePurchase(Product product)
        {
            if (product == null)
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
            else if (!UnityPurchasing.paying)
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            else
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }
    }

    public static class UnityPurchasing
    {
        internal static bool paying;

        // For a test's own call only: the stand-in takes payments until it is switched back.
        internal static void PayForTests(bool pay) { paying = pay; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.all.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            StoreController controller = new StoreController { listener = listener, products = builder.products };
            listener.OnInitialized(controller, controller);
        }
    }
}
