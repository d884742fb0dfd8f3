/*
 * Shows a store panel: at Start it fills four price labels with localized price strings from the
 * IAPManager store controller, then hides buy buttons for content the player already has. Buttons
 * call the public methods, which open or close the panel or pass each purchase to IAPManager.
 * Awake publishes the component through a static field.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class StorePage : MonoBehaviour
{
    //CONTAINS FUNCTIONS FOR BUTTONS (BUY).
    public static StorePage _instance;

    //UI
    public GameObject storePage;
    public GameObject NoAdsBtn;
    public GameObject UnlockAllCarsBtn, UnlockAllLevelsBtn, UnlockAllBtn;
    public Text noadsText, unlockLevelsTxt, unlockCarsTxt, unlockAllTxt;

    // at start
    private void Awake()
    {
        // Set in Awake so other scripts can reach the store through _instance; each later instance
        // overwrites it.
        _instance = this;
    }

	void Start ()
    {
        // Prices are read from IAPManager.m_StoreController here, so the store controller must
        // already be set when Start runs.
        AssignPricesToTexts();
        if (GameEnums.LevelsUnlocked == 15)
        {
            NoAdsBtn.SetActive(false);
            UnlockAllLevelsBtn.SetActive(false);
        }
        if (GameEnums.VehiclesUnlocked == GameEnums.VehicleUnlockedRef)
        {
            NoAdsBtn.SetActive(false);
            UnlockAllCarsBtn.SetActive(false);
        }
        // Only when both conditions hold is the unlock-all button hidden; the other three buttons
        // were already hidden by the two checks above.
        if(GameEnums.VehiclesUnlocked == GameEnums.VehicleUnlockedRef && GameEnums.LevelsUnlocked == 15)
        {
            NoAdsBtn.SetActive(false);
            UnlockAllLevelsBtn.SetActive(false);
            UnlockAllCarsBtn.SetActive(false);
            UnlockAllBtn.SetActive(false);
        }
	}

    private void AssignPricesToTexts()
    {
        // Each label receives the price text from the metadata of the product found by its ID.
        noadsText.text = string.Empty + IAPManager.m_StoreController.products.WithID(IAPManager.Instance.NOADS_PRODUCT).metadata.localizedPriceString;
        unlockLevelsTxt.text = string.Empty + IAPManager.m_StoreController.products.WithID(IAPManager.Instance.UNLOCKALLLEVELS_PRODUCT).metadata.localizedPriceString;
        unlockCarsTxt.text = string.Empty + IAPManager.m_StoreController.products.WithID(IAPManager.Instance.UNLOCKALLCARS_PRODUCT).metadata.localizedPriceString;
        unlockAllTxt.text = string.Empty + IAPManager.m_StoreController.products.WithID(IAPManager.Instance.UNLOCKALLCARSLEVELS_PRODUCT).metadata.localizedPriceString;

    }

    public void StoreClose()
    {
        storePage.SetActive(false);
    }

    public void ShowStore()
    {
        storePage.SetActive(true);
    }

    public void UnlockAllLevels()
    {
        Debug.Log("Unlock all levels");
        IAPManager.Instance.BuyUnlockAllLevels();
    }

    public void UnlockAllCars()
    {
        Debug.Log("Unlock all Cars");
        IAPManager.Instance.BuyUnlockAllCars();
    }

    public void NoAds()
    {
        Debug.Log("No Ads");
        IAPManager.Instance.BuyNoAds();
    }

    public void UnlockAllLevelsAndCars()
    {
        Debug.Log("Unlock all levels and cars");
        IAPManager.Instance.BuyUnlockAllCarsAndLevels();
    }

    public void BuyCash()
    {
        Debug.Log("cash ");
    }


}
