using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopupPrefabs : MonoBehaviour {
		private string promoString="happy";

		void Start()
		{
		}


		//*******PopUp Button Clicks *****
		public void ShareBtnClicked()
		{
			VelmeTorConfigs.mee.ShareFB();
		}
		public void RewardBtnClicked()
		{
			VelmeTorConfigs.mee.RewardsPopup.SetActive(true);
		}
		public void WatchVideoBtnClicked()
		{
			VelmeTorConfigs.mee.ShowUnityRewardedAd();
		}
		public void MoreGamesBtnClicked()
		{
			VelmeTorConfigs.mee.MoreGamesPopup.SetActive(true);
		}
		public void PromoBtnClicked()
		{
		// promoString is always "happy", so every press adds the coins and shows the toast.
		if (promoString =="happy")
		{
				GameEnums.TotalCoins += 1000;
                    Debug.LogError("Promode is correct");
				VelmeTorConfigs.mee.ShowToastMessage("1000 Coins Added Successfully");
		}
		}
}
