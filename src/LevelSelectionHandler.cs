/*
 * Runs the level-selection scene. Awake shows the single or multiplayer panel based on
 * MenuHandler.modeType, plays pop-in tweens, marks locked levels and shows the coin total.
 * Clicking a level or mode writes the static choices GameManager reads later: currentLevelNumber,
 * isSinglePlayer and MultiplayerMode. It then shows the loading page and loads the car selection
 * scene two seconds later. Multiplayer modes cost 1000, 1500 or 2500 coins, taken before loading.
 * If there are too few coins, a popup shows briefly instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelSelectionHandler : MonoBehaviour
{

	public GameObject singlePlayerObj,multiPlayerObj;

	public static LevelSelectionHandler Instance;

	public GameObject backBtn, unlockAllLevelsBtn;
	public GameObject[] levelsObj;
	public GameObject[] LockImages;

	public GameObject easyMode, mediumMode, HardMode;
	int levelCount;
	/// <summary>
	/// Number of level icons to lock-check; LockImages needs at least this many entries.
	/// </summary>
	public int TotalLevelNo;

	/// <summary>
	/// Static, so the value survives the scene change and is read by GameManager.Start.
	/// </summary>
	public static bool isSinglePlayer;

	public Text totalCoinsText;

	public GameObject loadingPage;

	//Multiplayer mode number enums
	//1-Easy
	//2-Medium
	//3-Hard

	public static int MultiplayerMode;

	public GameObject noEnoughCoins;

	void Awake()
	{
		// Assign script as instance
		Instance = this;

		EnableMode();

		LevelLockCheck();

		// Hidden only on an exact match, so a count above TotalLevelNo keeps the button visible.
		if(GameEnums.LevelsUnlocked == TotalLevelNo)
		{
			unlockAllLevelsBtn.SetActive(false);
		}

		// Adding the int to string.Empty turns it into text.
		totalCoinsText.text = string.Empty + GameEnums.TotalCoins;

		VelmeTorConfigs.mee.RunActions(VelmeTorConfigs.Pagetype.levelselection,GameEnums.currentLevelNumber);
	}


	void EnableMode()
	{
		// With a modeType other than 1 or 2, both panels keep their scene state and no tween
		// plays.
		if(MenuHandler.modeType == 1)
		{
			singlePlayerObj.SetActive(true);
			multiPlayerObj.SetActive(false);

			//Play Level selection tween
			TweenSinglePlayer();
		}
		if(MenuHandler.modeType == 2)
		{
			singlePlayerObj.SetActive(false);
			multiPlayerObj.SetActive(true);

			//Play Level selection tween
			TweenMultiPlayer();
		}
	}


	void TweenSinglePlayer()
	{

		for( int i = 0; i<levelsObj.Length ; i++)
		{
			// ScaleFrom grows each icon from zero scale to its current one. The delay staggers
			// them by 0.02 s, so icon 0 starts at 0.02 s and icon 9 at 0.2 s.
			iTween.ScaleFrom(levelsObj[i].gameObject,iTween.Hash("x",0, "y",0, "islocal",true, "delay",(i+1)*0.02f, "easetype",iTween.EaseType.spring,"time",0.5));
		}
		iTween.ScaleFrom(backBtn.gameObject, iTween.Hash("x",0, "y",0, "time",0.8, "easetype",iTween.EaseType.spring, "delay",0.8, "islocal",true));

	}
	void TweenMultiPlayer()
	{
	
		iTween.ScaleFrom(easyMode.gameObject, iTween.Hash("x",0, "y",0, "time",0.8, "easetype",iTween.EaseType.spring, "delay",0.3, "islocal",true));
		iTween.ScaleFrom(mediumMode.gameObject, iTween.Hash("x",0, "y",0, "time",0.8, "easetype",iTween.EaseType.spring, "delay",0.5, "islocal",true));
		iTween.ScaleFrom(HardMode.gameObject, iTween.Hash("x",0, "y",0, "time",0.8, "easetype",iTween.EaseType.spring, "delay",0.8, "islocal",true));
		iTween.ScaleFrom(backBtn.gameObject, iTween.Hash("x",0, "y",0, "time",0.8, "easetype",iTween.EaseType.spring, "delay",0.8, "islocal",true));

	}
	public  void  LevelLockCheck()
	{
		 levelCount = GameEnums.LevelsUnlocked;

		for(int i = 0; i < TotalLevelNo; i++)
		{
			// Icons with an index below LevelsUnlocked are open. With 3 unlocked and TotalLevelNo
			// 5, icons 0–2 are open and 3–4 are locked.
			if(i <= (levelCount-1))
			{
				LockImages[i].SetActive(false);
			}
			else
			{
				LockImages[i].SetActive(true);
			}
		}
	}

	public void LevelIconClicked(int lvlNum)
	{
		GameEnums.currentLevelNumber = lvlNum;
		isSinglePlayer = true;
		ShowLoadingPage();
		// Invoke finds the method by its name string and waits two seconds of scaled time, so the
		// loading page shows first.
		Invoke("LoadCarSelection",2);
	}

	public void BackBtnClicked()
	{
		SceneManager.LoadScene("0_MenuScene");
	}

	public void EasyModeClicked()
	{
		Debug.Log("present coins111111111111111::"+GameEnums.TotalCoins);
		// Example: with 1200 coins, easy leaves 200, while medium and hard fall to the else
		// branch.
		if(GameEnums.TotalCoins >= 1000)
		{
			Debug.Log("present coins2222222222222::"+GameEnums.TotalCoins);

			// The coins are taken before the scene loads, so they are spent even if the player
			// backs out of car selection.
			GameEnums.TotalCoins -= 1000;

			MultiplayerMode = 1;
			isSinglePlayer = false;
			ShowLoadingPage();
			Invoke("LoadCarSelection",2);
			//Show Deduct Alert PopUp here
			VelmeTorConfigs.mee.ShowToastMessage("Deducted 1000 coins.");
		}
		else
		{
			StartCoroutine(ShowNoEnoughCoins(0.5f));
			Debug.LogError("No enough coins");
			VelmeTorConfigs.mee.ShowToastMessage("No Enough Coins.");
		}
	}

	public void MediumModeClicked()
	{
		if(GameEnums.TotalCoins >= 1500)
		{
			GameEnums.TotalCoins -= 1500;
			MultiplayerMode = 2;
			isSinglePlayer = false;
			//Show Deduct Alert PopUp here
			VelmeTorConfigs.mee.ShowToastMessage("Deducted 1500 coins.");
			ShowLoadingPage();
			Invoke("LoadCarSelection",2);
		}
		else
		{
			StartCoroutine(ShowNoEnoughCoins(0.5f));
			VelmeTorConfigs.mee.ShowToastMessage("No Enough Coins.");
		}
	}

	public void HardModeClicked()
	{
		if(GameEnums.TotalCoins >=2500)
		{
			GameEnums.TotalCoins -= 2500;
			MultiplayerMode = 3;
			isSinglePlayer = false;
			//Show Deduct Alert PopUp here
			VelmeTorConfigs.mee.ShowToastMessage("Deducted 2500 coins.");
			ShowLoadingPage();
			Invoke("LoadCarSelection",2);
		}
		else
		{
			StartCoroutine(ShowNoEnoughCoins(0.5f));
			VelmeTorConfigs.mee.ShowToastMessage("No Enough Coins.");
		}
	}

	/// <summary>
	/// After waitTime seconds the popup shows for one second and then hides.
	/// </summary>
	private IEnumerator ShowNoEnoughCoins(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		noEnoughCoins.SetActive(true);
		yield return new WaitForSeconds(1);
		noEnoughCoins.SetActive(false);
	}



	private void LoadCarSelection()
	{
		SceneManager.LoadScene("0_CarSelection");
	}

	public void UnlockAllLEvelsBtnClicked()
	{
		// Buying is handed to IAPManager; lock icons are refreshed only when LevelLockCheck is
		// called again.
		IAPManager.Instance.BuyUnlockAllLevels();
	}
	 void ShowLoadingPage()
	{
		loadingPage.SetActive(true);
	}
}
