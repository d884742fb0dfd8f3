// Stand-in for Unity IAP, the billing service: products come from the price list below, and every
// purchase answers unpaid unless a test sets UnityPurchasing.paying.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IExtensionProvider { }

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
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedTitle, localizedDescription, localizedPriceString;
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Only a test sets this; then purchases are paid.</summary>
        public static bool paying;

        static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>
        {
            ["noads"] = 1.99m, ["unlockalllevels"] = 2.99m, ["unlockallcars_impossibletracks"] = 3.99m, ["unlockallcarslevels"] = 4.99m,
        };

        /// <summary>
        /// Unity IAP initialises asynchronously and can fail; this stub calls OnInitialized at once
        /// and never calls OnInitializeFailed.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            listener.OnInitialized(new Store(listener, builder.ids), new Extensions());

        class Extensions : IExtensionProvider { }

        class Store : IStoreController
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public Store(IStoreListener listener, List<string> ids)
            {
                this.listener = listener;
                foreach (string id in ids)
                {
                    // Title and description are just the id, and any id missing from the table
                    // costs 0.99.
                    decimal price = prices.TryGetValue(id, out decimal p) ? p : 0.99m;
                    products.all.Add(new Product
                    {
                        definition = new ProductDefinition { id = id, storeSpecificId = id },
                        metadata = new ProductMetadata { localizedTitle = id, localizedDescription = id, localizedPrice = price, localizedPriceString = "$" + price },
                    });
                }
            }

            /// <summary>
            /// No purchase dialog appears: unless paying is set, every purchase is declined, and
            /// the value ProcessPurchase returns is not used.
            /// </summary>
            public void InitiatePurchase(Product product)
            {
                Debug.Log("Store: purchase of " + product.definition.id + (paying ? " paid" : " not paid"));
                if (paying) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
