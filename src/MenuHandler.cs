using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuHandler : MonoBehaviour {

	public static MenuHandler Instance;


	/// <summary>
	/// 1 means single player and 2 means multiplayer. LevelSelectionHandler reads this after the
	/// scene load.
	/// </summary>
	public static int modeType;

	public GameObject MenuPage, SettingPage;

	public GameObject[] scalingObjs;

	public float tweenDelay;


	// Use this for initialization
	void Awake () {
		
		Instance = this;
	}

	void Start()
	{
		VelmeTorConfigs.mee.HideRewardUI();

	}

	void OnEnable()
	{
		MenuTweens();
	}



	/// <summary>
	/// Objects pop in 0.15 s apart from tweenDelay, so a start of 0.1 gives 0.1, 0.25 and 0.4 for
	/// three objects on every enable.
	/// </summary>
	void MenuTweens ()
	{
		float delay = tweenDelay;
		for( int i = 0; i<scalingObjs.Length ; i++)
		{
			iTween.ScaleFrom(scalingObjs[i].gameObject,iTween.Hash("x",0, "y",0, "islocal",true, "delay",delay, "easetype",iTween.EaseType.spring,"time",0.5));
			delay += 0.15f;
		}
	}


	/// <summary>
	/// btnName must match the button's string exactly. Unmatched names do nothing.
	/// </summary>
	public void OnButtonClicK(string btnName)
	{
		if(btnName == "SinglePlayer")
		{
			//Single player mode load level selection page..
			SceneManager.LoadScene("0_LevelSelection");
			// LoadScene takes effect at the end of the frame, so this still runs before the new
			// scene's Awake.
			modeType = 1;
		}

		if(btnName == "MultiPlayer")
		{
			//Multi player mode load level selection page..
			SceneManager.LoadScene("0_LevelSelection");
			modeType = 2;
		}

		if(btnName == "SettingsBtn")
		{
			// Load Setting page.
			MenuPage.SetActive(false);
			SettingPage.SetActive(true);
		}

		if(btnName == "RateUsBtn")
		{
			//show popUp page..
			Debug.Log("RateUs btnclicked");
			VelmeTorConfigs.mee.RatePopup.SetActive(true);
		}
		if(btnName == "Settings_BackBtn")
		{
			MenuPage.SetActive(true);
			SettingPage.SetActive(false);
		}

		if(btnName == "PromoCode")
		{
			Debug.Log("promocode btnclicked");
		}

		if(btnName == "SoundBtn")
		{
			Debug.Log("Sound btn Clicked");
		}
		
	}
	
}
