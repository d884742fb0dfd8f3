using UnityEngine;
using UnityEngine.UI;

public class SharePopup : MonoBehaviour {
	public GameObject ShareDescriptionText;
	// Use this for initialization
	void Start () {
		AssignShareDescriptionText ();
	}
	void AssignShareDescriptionText(){
		// VelmeTorConfigs.mee must be assigned before this Start runs.
		ShareDescriptionText.GetComponent<Text> ().text = VelmeTorConfigs.mee.ShareDescriptionText;
	}
	public void ShareBtnClicked(){
		VelmeTorConfigs.mee.ShareFB (); 
	}
	public void Close_ShareBtnClicked(){
		this.gameObject.SetActive (false);
	}

}
