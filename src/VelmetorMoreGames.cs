/*
 * Handles button clicks by name; only "CloseBtn" does anything, hiding this popup, while both game
 * buttons do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class VelmetorMoreGames : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
	}
	
	public void OnButtonClick(string BtnName)
	{
		if(BtnName=="MoreGamesBtn1")
		{
		}
		if(BtnName=="MoreGamesBtn2")
		{
		}
		if(BtnName=="CloseBtn")
		{
			gameObject.SetActive(false);
		}
	}
}
