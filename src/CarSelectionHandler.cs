/*
 * Runs the car selection screen: one car from carArray is shown at a time, carIndex picks it, and
 * the next/previous buttons step through the array while the price text and the select or buy
 * button follow along. Ownership lives in GameEnums.VehiclesUnlocked, a string in which position i
 * holding '1' marks car i as bought. Buying spends GameEnums.TotalCoins and rewrites that string,
 * and selecting loads the single or multiplayer race scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads and the screen reopens on the last car viewed; it must
    /// stay a valid index into carArray, carCostAry and the unlock string.
    /// </summary>
    public static int carIndex;
    public static CarSelectionHandler Instance = null;

    public GameObject[] carArray;

    public Text totalCoinsText;

    public GameObject nextBtn, prevBtn;

    /// <summary>
    /// Parallel to carArray: carCostAry[i] is the price of car i.
    /// </summary>
    public int[] carCostAry;

    public Text carCostText;
    public GameObject selectBtn, buyBtn;

    /// <summary>
    /// Local copy of GameEnums.VehiclesUnlocked, refreshed by Start and by CarUnlockCheck.
    /// </summary>
    string vehicleBoughtString;

    public string sceneToLoad;
    
    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        vehicleBoughtString = GameEnums.VehiclesUnlocked;
        Debug.Log("Carindex::" + carIndex + " Cararray length::" + carArray.Length);
        // A change of 0 leaves the coin total as it is and only redraws it.
        UpdateCoinsText(0);
        // Shows the car kept in carIndex, with the browse buttons as browsing to it leaves them.
        for (int i = 0; i < carArray.Length; i++)
        {
            carArray[i].SetActive(i == carIndex);
        }
        ShowCarPrice();
        prevBtn.SetActive(carIndex > 0);
        nextBtn.SetActive(carIndex < (carArray.Length - 1));
        CarUnlockCheck(carIndex);

        VelmeTorConfigs.mee.RunActions(VelmeTorConfigs.Pagetype.upgrade, 1);
    }

    public void UpdateCoinsText(int coins)
    {
        // Adds the signed change to the shared total before drawing it, so negative values spend
        // coins.
        GameEnums.TotalCoins += coins;
        totalCoinsText.text = "" + GameEnums.TotalCoins;
    }

    public void NextBtnClicked()
    {
        // Stepping forward always leaves a car behind, so previous becomes available.
        prevBtn.SetActive(true);

        //current car obj before indx increase
        carArray[carIndex].SetActive(false);
        // Resets the outgoing car's height to 0.6, keeping x and z, so it stands at that height
        // when browsed back to.
        carArray[carIndex].transform.position = new Vector3(carArray[carIndex].transform.position.x, 0.6f, carArray[carIndex].transform.position.z);

        //incrementing indx
        carIndex++;

        //new car obj after indx increament
        carArray[carIndex].SetActive(true);

        ShowCarPrice();

        CarUnlockCheck(carIndex);

        // Hiding next at the last car is what keeps the next click from stepping carIndex past the
        // array, since the increment itself is not bounds-checked.
        if (carIndex >= (carArray.Length - 1))
        {
            nextBtn.SetActive(false);
        }
    }

    public void PrevBtnClicked()
    {
        nextBtn.SetActive(true);

        //current car obj before indx decrease
        carArray[carIndex].SetActive(false);
        carArray[carIndex].transform.position = new Vector3(carArray[carIndex].transform.position.x, 0.6f, carArray[carIndex].transform.position.z);

        carIndex--;

        //new car obj after indx decrease
        carArray[carIndex].SetActive(true);

        ShowCarPrice();

        CarUnlockCheck(carIndex);

        // Likewise, hiding previous at car 0 keeps carIndex from going negative.
        if (carIndex == 0)
        {
            prevBtn.SetActive(false);
        }
    }

    void ShowCarPrice()
    {
        carCostText.text = "" + carCostAry[carIndex];
    }

    public void BackBtnClicked()
    {
        SceneManager.LoadScene("0_LevelSelection");
    }

    public void SelectBtnClicked()
    {
        if (LevelSelectionHandler.isSinglePlayer == true)
        {
            SceneManager.LoadScene("0_SinglePlayerIngame");
        }
        else
        {
            SceneManager.LoadScene("0_MultiplayerIngame");
        }
    }

    public void BuyBtnClick(int index)
    {
        char[] array = vehicleBoughtString.ToCharArray();

        // The argument is replaced, so the purchase applies to the car on display whatever the
        // button passes.
        index = carIndex;

        // Example: a price of 500 with 800 coins buys the car and leaves 300; a price of 900 buys
        // nothing.
        if (carCostAry[index] <= GameEnums.TotalCoins)
        {
            Debug.Log("temop char::" + index);
            array[index] = '1';

            // Rebuilds the string from the edited char array, so only this car's position changes
            // to '1'.
            GameEnums.VehiclesUnlocked = "";
            foreach (char fil in array)
            {
                GameEnums.VehiclesUnlocked += fil.ToString();
            }

            Debug.Log("vehicle unlockd:::::" + GameEnums.VehiclesUnlocked);
            UpdateCoinsText(-carCostAry[index]);
            // Refreshes the buttons so select replaces buy for the car just bought.
            CarUnlockCheck(carIndex);
        }
        else
        {
            Debug.Log("show store here");
        }
    }

    public void CarUnlockCheck(int _index)
    {
        // The argument is likewise replaced by carIndex.
        _index = carIndex;
        // Re-reads the shared string so a purchase made elsewhere shows up here.
        vehicleBoughtString = GameEnums.VehiclesUnlocked;
        // One character at carIndex decides: '1' shows select, anything else shows buy; the string
        // must be at least carIndex + 1 characters long.
        if (vehicleBoughtString.Substring(_index, 1) == "1")
        {
            Debug.Log("array in carunlockcheck111111111111::" + GameEnums.VehiclesUnlocked);
            selectBtn.SetActive(true);
            buyBtn.SetActive(false);
        }
        else
        {
            Debug.Log("array in carunlockcheck2222222222222::" + GameEnums.VehiclesUnlocked);
            selectBtn.SetActive(false);
            buyBtn.SetActive(true);
        }
    }

    public GameObject StorePage;
    public void StoreBtnClicked()
    {
        StorePage.SetActive(true);
    }
}
