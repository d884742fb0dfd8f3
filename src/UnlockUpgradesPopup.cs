/*
 * A purchase popup whose close button is enabled five seconds after Start; buying calls
 * IAPManager.Instance.BuyUnlockAllCars.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockUpgradesPopup : MonoBehaviour {
	public GameObject closeBtn;
	// Use this for initialization
	void Start () {
		Invoke ("EnableCloseBtn", 5f);
	}
	
	void EnableCloseBtn(){
		closeBtn.SetActive (true);
	}
	public void UnlockUpgradesBtnClicked(){
		IAPManager.Instance.BuyUnlockAllCars ();
	}
	public void CloseBtnClicked(){
		this.gameObject.SetActive (false);
	}
}
