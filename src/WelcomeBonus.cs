/*
 * Shows the game name and bonus from VelmeTorConfigs.mee; TakeBounusBtn adds that bonus to
 * GameEnums.TotalCoins and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomeBonus : MonoBehaviour {

	public Text description;
	
	// Use this for initialization
	void Start () {
		description.text = "Thank you for downloading "+VelmeTorConfigs.mee.GameName+ " You earned "+VelmeTorConfigs.mee.WelcomeBonus+" Coins";
	}
	
	public void TakeBounusBtn(){
		GameEnums.TotalCoins += VelmeTorConfigs.mee.WelcomeBonus;
		this.gameObject.SetActive (false);
	}
}
