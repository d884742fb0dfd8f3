/*
 * Sets up Unity IAP with five non-consumable products and grants their content locally when a
 * purchase completes. Start initialises the store unless the static controller already holds a
 * value from an earlier instance, and Awake exposes this component through Instance for UI such as
 * DiscountPopup. All Buy methods go through BuyProductID, which needs OnInitialized to have stored
 * the controller; the store then calls ProcessPurchase, which writes unlocks into GameEnums and
 * may reload a selection scene.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static so the controller outlives this component; a later IAPManager finds it non-null and
    /// skips initialisation.
    /// </summary>
    public static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static IAPManager Instance { get; set; }
    /// <summary>
    /// Has no default, so its id comes only from the inspector.
    /// </summary>
    public string DISCOUNT_PRODUCT;
    public string NOADS_PRODUCT = "noads";
    public string UNLOCKALLCARS_PRODUCT = "unlockallcars_impossibletracks";
    public string UNLOCKALLLEVELS_PRODUCT = "unlockalllevels";
    public string UNLOCKALLCARSLEVELS_PRODUCT = "unlockallcarslevels";

    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializeInApps();
        }
        // The one-second delay gives the asynchronous initialisation time to call OnInitialized
        // before m_StoreController is read.
        Invoke("GetLocalisedValues", 1f);
    }
    void AssignInApps() { }
    void GetLocalisedValues()
    {
        Debug.Log("Localised Title::" + m_StoreController.products.WithID(NOADS_PRODUCT).metadata.localizedTitle);
        Debug.Log("Localized Description::" + m_StoreController.products.WithID(NOADS_PRODUCT).metadata.localizedDescription);
        Debug.Log("Localised Price String:::" + m_StoreController.products.WithID(NOADS_PRODUCT).metadata.localizedPriceString);
        Debug.Log("Localised Price::::" + m_StoreController.products.WithID(NOADS_PRODUCT).metadata.localizedPrice);
    }
    public void InitializeInApps()
    {
        if (IsInitialized())
        {
            return;
        }

        var module = StandardPurchasingModule.Instance();

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);

        builder.AddProduct(UNLOCKALLCARS_PRODUCT, ProductType.NonConsumable);
        builder.AddProduct(UNLOCKALLCARSLEVELS_PRODUCT, ProductType.NonConsumable);
        builder.AddProduct(UNLOCKALLLEVELS_PRODUCT, ProductType.NonConsumable);
        builder.AddProduct(NOADS_PRODUCT, ProductType.NonConsumable);
        builder.AddProduct(DISCOUNT_PRODUCT, ProductType.NonConsumable);

        // Initialisation is asynchronous; the outcome arrives through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    /// <summary>
    /// Both references are set together in OnInitialized, so a null in either one means the store
    /// is not ready.
    /// </summary>
    private bool IsInitialized() { return m_StoreController != null && m_StoreExtensionProvider != null; }

    public void BuyUnlockAllCars()
    {
        BuyProductID(UNLOCKALLCARS_PRODUCT);
    }
    public void BuyUnlockAllCarsAndLevels()
    {
        BuyProductID(UNLOCKALLCARSLEVELS_PRODUCT);
    }
    public void BuyUnlockAllLevels()
    {
        BuyProductID(UNLOCKALLLEVELS_PRODUCT);
    }
    public void BuyNoAds()
    {
        BuyProductID(NOADS_PRODUCT);
    }
    public void BuyDiscount()
    {
        BuyProductID(DISCOUNT_PRODUCT);
    }
    public void BuyCoins()
    {
    }

    void BuyProductID(string productId)
    {
        // A purchase is attempted only after initialisation; otherwise the request is logged and
        // dropped, with no retry.
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            // WithID returns null for ids not in the configured catalog, and availableToPurchase
            // is false when the store does not offer the product.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The result arrives later through ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    /// <summary>
    /// Unity IAP calls this once the store is ready; from here on IsInitialized returns true.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Matches the product id by ordinal comparison and grants content by writing PlayerPrefs;
    /// every recognised product also sets NoAds.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (string.Equals(args.purchasedProduct.definition.id, UNLOCKALLCARS_PRODUCT, System.StringComparison.Ordinal))
        {
            Debug.Log("you just unlock all cars.. good times");

            GameEnums.NoAds = "true";

            // Copies the all-ones string, so every vehicle reads as unlocked.
            GameEnums.VehiclesUnlocked = GameEnums.VehicleUnlockedRef;
            // The scene reloads only when its handler instance exists, and Unity treats a
            // destroyed object as false here.
            if (CarSelectionHandler.Instance)
            {
                SceneManager.LoadScene("0_CarSelection");
            }


        }
        else if (string.Equals(args.purchasedProduct.definition.id, UNLOCKALLLEVELS_PRODUCT, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            Debug.Log("you just unlock all levels.. good times");
            GameEnums.NoAds = "true";

            // Writes a fixed count of 15 over whatever progress was stored.
            GameEnums.LevelsUnlocked = 15;
            if (LevelSelectionHandler.Instance)
            {
                SceneManager.LoadScene("0_LevelSelection");
            }
        }

        else if (string.Equals(args.purchasedProduct.definition.id, NOADS_PRODUCT, System.StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            Debug.Log("noads");
            GameEnums.NoAds = "true";


        }
        else if (string.Equals(args.purchasedProduct.definition.id, UNLOCKALLCARSLEVELS_PRODUCT, System.StringComparison.Ordinal))
        {

            Debug.Log("you just unlock all cars and levels.. good times");
            GameEnums.NoAds = "true";
            GameEnums.LevelsUnlocked = 15;
            GameEnums.VehiclesUnlocked = GameEnums.VehicleUnlockedRef;

        }
        else if(string.Equals(args.purchasedProduct.definition.id, DISCOUNT_PRODUCT, System.StringComparison.Ordinal))
        {
            // Grants the same content as UNLOCKALLCARSLEVELS_PRODUCT.
            GameEnums.NoAds = "true";
            GameEnums.LevelsUnlocked = 15;
            GameEnums.VehiclesUnlocked = GameEnums.VehicleUnlockedRef;
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Returning Complete for every id, unrecognised ones included, tells the store the
        // transaction is finished and should not be delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific id, which can differ from the id passed to BuyProductID.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
