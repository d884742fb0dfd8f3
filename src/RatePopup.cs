/*
 * Rate dialog: on start it copies the downloaded rate description into its Text label; Rate opens
 * the store page for the configured bundle identifier, and Close hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RatePopup : MonoBehaviour {

	public GameObject RateDescriptionText;
	// Use this for initialization
	void Start () {
		AssignRateDescriptionText();
	}
	void AssignRateDescriptionText()
	{
		RateDescriptionText.GetComponent<Text>().text= VelmeTorConfigs.mee.RateDescriptionText;
	}
	//Button Methods
	public void RateBtnClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+ VelmeTorConfigs.mee.bundleIdentifier);
	}
	public void Rate_CloseBtnClicked()
	{
		gameObject.SetActive(false);
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
