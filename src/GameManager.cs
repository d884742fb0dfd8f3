/*
 * Builds the race scene from the choices saved as static values in earlier scenes. It activates a
 * level and spawns a theme, places the chosen player car at the "Startpos" object and adds a
 * camera that follows it. In multiplayer it also spawns a random AI car at "AI_StartPos", gives it
 * the waypoint container, and runs a countdown that sets gameStart. The order in Start matters:
 * the level is activated before the start markers are looked up, and the player car exists before
 * the camera binds to it. The pause handlers switch Time.timeScale between 0 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	
	public static GameManager Instance;


	public GameObject[] Multi_EasyLevels;

	public GameObject[] Multi_MediumLevels;

	public GameObject[] Multi_HardLevels;

	public GameObject[] SinglePlayerLevels;

	public  GameObject theme1, theme2, theme3;

	/// <summary>
	/// Serialized field only; the level actually loaded in multiplayer is chosen by
	/// LevelSelectionHandler.MultiplayerMode.
	/// </summary>
	public int MultiplayerModeToLoad;

	public GameObject[] PlayerVehicle;
	public GameObject[] AiVehicle;

	public GameObject playerStartPos, AiStartPos;
	public GameObject playerCamera;

	public RCC_AIWaypointsContainer waypointContainer;

	/// <summary>
	/// Stays false until the countdown ends, and is never set in single player.
	/// </summary>
	public bool gameStart;

	public GameObject CountDownTimerObj;
	public Text countDownTimertext;

	GameObject myplayer;
	GameObject ai_go;
	RCC_AICarController AiCarController;
	 






	// Use this for initialization
	void Awake () {
		
		Instance = this;


	}

	void Start()
	{
		// The flag and the mode come from LevelSelectionHandler statics set when a level or mode
		// button was pressed.
		if(LevelSelectionHandler.isSinglePlayer)
		{
			LoadSinglePlayerLevel();

			LoadPlayerVehicle();

			LoadPlayerCamera();
		}
		else
		{
			// GameObject.Find only returns active objects, so a start marker placed inside a level
			// object is found only after that level is activated here.
			LoadMultiPlayerLevel();

			LoadPlayerVehicle();

			LoadAiVehicle();

			LoadPlayerCamera();

			CountDownTimerObj.SetActive(true);
			StartCoroutine(StartCountDown(0.5f));
	
		}
		VelmeTorConfigs.mee.RunActions(VelmeTorConfigs.Pagetype.playarea,1);
	}

	void startAI()
	{
		gameStart = true;
	}

	/// <summary>
	/// Uses scaled time, so pausing with timeScale 0 also halts the countdown. Total delay before
	/// startAI is 0.5 + 1 + 1 + 1 + 1 + 0.5 = 5 seconds.
	/// </summary>
	IEnumerator StartCountDown(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		countDownTimertext.text = "1";
		yield return new WaitForSeconds(1);
		countDownTimertext.text = "2";
		yield return new WaitForSeconds(1);
		countDownTimertext.text = "3";
		yield return new WaitForSeconds(1);
		countDownTimertext.text = "go";
		yield return new WaitForSeconds(1);
		CountDownTimerObj.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		startAI();
	}

	void LoadMultiPlayerLevel()
	{
		// Modes 1–3 map to easy, medium and hard pools; any other value activates no level and
		// spawns no theme.
		if(LevelSelectionHandler.MultiplayerMode == 1)
		{
			Instantiate(theme1, Vector3.zero, Quaternion.identity);
			Debug.Log("hi");
			// The int overload of Random.Range excludes its maximum, so this picks an index from 0
			// to Length − 1.
			int randomLevel = Random.Range(0, Multi_EasyLevels.Length);
			Multi_EasyLevels[randomLevel].SetActive(true);
		}
		if(LevelSelectionHandler.MultiplayerMode == 2)
		{
			Instantiate(theme2, Vector3.zero, Quaternion.identity);
			int randomLevel = Random.Range(0, Multi_MediumLevels.Length);
			Multi_MediumLevels[randomLevel].SetActive(true);
			theme2.SetActive(true);
		}
		if(LevelSelectionHandler.MultiplayerMode == 3)
		{
			Instantiate(theme3, Vector3.zero, Quaternion.identity);
			int randomLevel = Random.Range(0, Multi_HardLevels.Length);
			Multi_HardLevels[randomLevel].SetActive(true);
			theme3.SetActive(true);
		}
	}

	void LoadSinglePlayerLevel()
	{
		// The theme cycles every three levels by (level − 1) % 3, so level 5 gives theme2. Levels
		// outside 1–15 get no theme.
		if(GameEnums.currentLevelNumber == 1 || GameEnums.currentLevelNumber == 4 || GameEnums.currentLevelNumber ==7 || GameEnums.currentLevelNumber == 10 || GameEnums.currentLevelNumber == 13)
		{
			Instantiate(theme1, Vector3.zero, Quaternion.identity);
		}
		if(GameEnums.currentLevelNumber == 2 || GameEnums.currentLevelNumber == 5 || GameEnums.currentLevelNumber ==8 || GameEnums.currentLevelNumber == 11 || GameEnums.currentLevelNumber == 14)
		{
			Instantiate(theme2, Vector3.zero, Quaternion.identity);
		}
		if(GameEnums.currentLevelNumber == 3 || GameEnums.currentLevelNumber == 6 || GameEnums.currentLevelNumber ==9 || GameEnums.currentLevelNumber == 12 || GameEnums.currentLevelNumber == 15)
		{
			Instantiate(theme3, Vector3.zero, Quaternion.identity);

		}


		// The level numbers start at 1, so level 5 activates element 4.
		SinglePlayerLevels[GameEnums.currentLevelNumber-1].SetActive(true);
	}


	void LoadPlayerVehicle()
	{
		
		playerStartPos = GameObject.Find("Startpos");
		// carIndex is set in the car selection scene and must be a valid index into PlayerVehicle.
		myplayer = Instantiate(PlayerVehicle[CarSelectionHandler.carIndex],playerStartPos.transform.position,playerStartPos.transform.rotation);
	
	}


	void LoadAiVehicle()
	{
		AiStartPos = GameObject.Find("AI_StartPos");
		int random = Random.Range(0, AiVehicle.Length);
		ai_go = Instantiate(AiVehicle[random], AiStartPos.transform.position, AiStartPos.transform.rotation);
		// The AI only receives its waypoints once the car exists, so SetWaypointToAI has to run
		// after it is instantiated.
		AiCarController = ai_go.GetComponent<RCC_AICarController>();
		SetWaypointToAI();
	
	}

	void SetWaypointToAI()
	{
		AiCarController.waypointsContainer = waypointContainer;
	}

	void LoadPlayerCamera()
	{
		GameObject tempCamera =Instantiate(playerCamera, Vector3.one, Quaternion.identity);
		// myplayer must already be assigned, which is why both branches of Start load the vehicle
		// before the camera.
		tempCamera.GetComponent<RCC_Camera>().SetPlayerCar(myplayer);
	}

	public GameObject pausePage;

	public void PauseBtnClicked()
	{
		pausePage.SetActive(true);
		Time.timeScale = 0;
	}

	public void Pause_ResumeBtnClicked()
	{
		pausePage.SetActive(false);
		Time.timeScale = 1;
		
	}

	public void Pause_RetryBtnClicked()
	{
		// timeScale is global and persists across scene loads, so it is reset before leaving the
		// scene or the next scene would start frozen.
		Time.timeScale = 1;
		SceneManager.LoadScene("0_LevelFail");
	}

	public void Pause_HomeBtnClicked()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene("0_MenuScene");
	}
	
}
