/*
 * Stores game progress and purchase flags in PlayerPrefs through static properties, each of which
 * returns a default when its key is absent, and holds the current level and vehicle selections in
 * memory.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour
{
    /// <summary>
    /// IAPManager writes the string "true" here; an absent key reads as "false".
    /// </summary>
    public static string NoAds
    {
        get { return PlayerPrefs.GetString("noads", "false"); }
        set { PlayerPrefs.SetString("noads", value); }
    }
    public static int UnlockAllLevelsPopup
    {
        get { return PlayerPrefs.GetInt("UnlockAllLevelsPopup", 0); }
        set { PlayerPrefs.SetInt("UnlockAllLevelsPopup", value); }
    }
    public static int UnlockAllUpgradesPopup
    {
        get { return PlayerPrefs.GetInt("unlockallupgradespopup", 0); }
        set { PlayerPrefs.SetInt("unlockallupgradespopup", value); }
    }
    public static int DiscountPopup
    {
        get { return PlayerPrefs.GetInt("discountpopup", 0); }
        set { PlayerPrefs.SetInt("discountpopup", value); }
    }
    public static int TotalCoins
    {
        get { return PlayerPrefs.GetInt("coins", 0); }
        set { PlayerPrefs.SetInt("coins", value); }
    }
    public static string VehiclesUnlocked
    {
        // Ten-character string whose default has only its first character set to 1; unlock
        // purchases overwrite it with VehicleUnlockedRef, which is ten 1s.
        get { return PlayerPrefs.GetString("vehicle", "1000000000"); }
        set { PlayerPrefs.SetString("vehicle", value); }
    }
    public static int LevelsUnlocked
    {
        get { return PlayerPrefs.GetInt("levels", 1 ); }
        set { PlayerPrefs.SetInt("levels", value); }
    }
    public static string VehicleUnlockedRef = "1111111111";
    /// <summary>
    /// These are not saved to PlayerPrefs, so they start at 1 again on each launch.
    /// </summary>
    public static int currentLevelNumber = 1;
    public static int currentVehicleNum = 1;
}
