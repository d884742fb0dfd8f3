/*
 * Runs a reward popup. On Start it writes the SocialAmounts values into three labels. One second
 * later it starts a looping scale tween on one randomly picked bottom button, and it reads four
 * slots from an XML file in the persistent data folder. Each slot gives an image URL, which a
 * coroutine downloads into the matching Image, and a link that the matching Mg click handler
 * opens. OnButtonClicked dispatches on a button name string: the three social buttons open a page,
 * store a PlayerPrefs flag and add their SocialAmounts entry to GameEnums.TotalCoins; the other
 * names close the popup or start a purchase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml;
using System.IO;

public class RewardPopup : MonoBehaviour {

	/// <summary>
	/// OnButtonClicked stores the string "true" under these PlayerPrefs keys.
	/// </summary>
	public static string isFbLiked="isFBLiked";
	public static string isSubscribed="isSubscribed";
	public static string isInstagramFollowed="isInstagram";
	public static string isUnlockEverything="unlockeveyrthing";

	public GameObject FbLikeText;
	public GameObject SubscribeText;
	public GameObject instagramText;
	/// <summary>
	/// Needs at least three entries: index 0 pairs with FbLike, 1 with Subscribe and 2 with
	/// Instagram; with fewer, SocialAmountValues throws IndexOutOfRangeException at Start.
	/// </summary>
	public int[] SocialAmounts;
	/// <summary>
	/// Must be non-empty, or TweenRandomButtons throws when indexing.
	/// </summary>
	public GameObject[] AllBottomBtns;

	public Image MoreGamesImg1;
	public Image MoreGamesImg2;
	public Image MoreGamesImg3;
	public Image MoreGamesImg4;
	/// <summary>
	/// These stay null until GetMoreGamesDataFromXML assigns them from the XML.
	/// </summary>
	public string MoreGamesImgLink1;
	public string MoreGamesImgLink2;
	public string MoreGamesImgLink3;
	public string MoreGamesImgLink4;

	// Use this for initialization
	void Start () {
		SocialAmountValues ();
		// Invoke finds these methods by name string, so renaming either method stops the delayed
		// call.
		Invoke ("TweenRandomButtons", 1f);

		Invoke ("GetMoreGamesDataFromXML", 1f);

	}

	public void OnButtonClicked(string BtnName){

		// The checks are separate ifs on exact, case-sensitive names; a name that matches none
		// does nothing.
		if (BtnName == "FbLike") {
			if (VelmeTorConfigs.mee.IsVelmetorGames) {
				Application.OpenURL ("https://social.example/studio-page-a");
			} else {
				Application.OpenURL ("https://social.example/studio-page-b/");
			}
			// The flag and coins are written right after OpenURL, whatever happens on the opened
			// page.
			PlayerPrefs.SetString (isFbLiked, "true");
			GameEnums.TotalCoins +=  SocialAmounts[0];
		}
		if(BtnName == "Subscribe"){

			Application.OpenURL ("https://video.example/channel/studio-channel-b");
			PlayerPrefs.SetString (isSubscribed, "true");
			GameEnums.TotalCoins += SocialAmounts [1];
		}

		if(BtnName == "Instagram"){
			Application.OpenURL ("https://photos.example/studio_b/");
			PlayerPrefs.SetString (isInstagramFollowed, "true");
			GameEnums.TotalCoins += SocialAmounts [2];
		}

		if (BtnName == "CloseBtn") {
			// Start does not run again when the object is reactivated, so labels, tween and images
			// are not refreshed.
			this.gameObject.SetActive (false);
		}

		if (BtnName == "UnlockAllBtn") {
			IAPManager.Instance.BuyUnlockAllCarsAndLevels ();
		}
	}

	void SocialAmountValues(){
		// For example, SocialAmounts[0] = 500 gives "Earn 500 Coins".
		FbLikeText.GetComponent<Text> ().text = "Earn "+SocialAmounts[0].ToString()+" Coins";
		SubscribeText.GetComponent<Text> ().text = "Earn "+SocialAmounts[1].ToString()+" Coins";
		instagramText.GetComponent<Text> ().text = "Earn "+SocialAmounts[2].ToString()+" Coins";
	}

	public void TweenRandomButtons(){
		// The int overload of Random.Range excludes the maximum, so with 4 buttons the index is 0
		// to 3.
		GameObject RandomBtn = AllBottomBtns [Random.Range (0, AllBottomBtns.Length)];

		// The scale goes to 1.2 over 0.25 seconds, and the loop type restarts each cycle from the
		// original scale until it is stopped.
		iTween.ScaleTo(RandomBtn.gameObject,iTween.Hash("x",1.2,"y",1.2,"time",0.25,"looptype",iTween.LoopType.loop));
	}

	public void GetMoreGamesDataFromXML(){
		// The file must already exist, or Load throws. A null XmlResolver keeps the parser from
		// fetching external resources.
		string file = Path.Combine(Application.persistentDataPath,"OilTankerSim.xml");
		XmlDocument xmldoc4 = new XmlDocument ();
		xmldoc4.XmlResolver = null;
		xmldoc4.Load (file);
		// Path from the document root: root element FenroTor, child MoreGames1; each slot node and
		// its attributes must be present.
		string node5 = "FenroTor/MoreGames1";

		// SelectSingleNode returns null for a missing node; the Attributes access then throws, and
		// later slots never load.
		XmlNode moregames1Node = xmldoc4.SelectSingleNode (node5);

		string MoreGameImg1 = moregames1Node.Attributes.GetNamedItem("MoreGamesImageUrl1").Value;	
		MoreGamesImgLink1 = moregames1Node.Attributes.GetNamedItem("MoreGamesImageLink1").Value;
		// The link is set before the download finishes, so the click handler works even before the
		// image appears.
		StartCoroutine (downLoad_MoreGames1_Img (MoreGameImg1));





		// Each slot reloads the same file into its own XmlDocument; an exception in an earlier
		// slot stops the later ones.
		XmlDocument xmldoc5 = new XmlDocument ();
		xmldoc5.XmlResolver = null;
		xmldoc5.Load (file);
		string node6 = "FenroTor/MoreGames2";

		XmlNode moregames2Node = xmldoc5.SelectSingleNode (node6);

		string MoreGameImg2 = moregames2Node.Attributes.GetNamedItem("MoreGamesImageUrl2").Value;
		MoreGamesImgLink2 = moregames2Node.Attributes.GetNamedItem("MoreGamesImageLink2").Value;
		StartCoroutine (downLoad_MoreGames2_Img (MoreGameImg2));





		XmlDocument xmldoc6 = new XmlDocument ();
		xmldoc6.XmlResolver = null;
		xmldoc6.Load (file);
		string node7 = "FenroTor/MoreGames3";

		XmlNode moregames3Node = xmldoc6.SelectSingleNode (node7);

		string MoreGameImg3 = moregames3Node.Attributes.GetNamedItem("MoreGamesImageUrl3").Value;
		MoreGamesImgLink3 = moregames3Node.Attributes.GetNamedItem("MoreGamesImageLink3").Value;
		StartCoroutine (downLoad_MoreGames3_Img (MoreGameImg3));





		XmlDocument xmldoc7 = new XmlDocument ();
		xmldoc7.XmlResolver = null;
		xmldoc7.Load (file);
		string node8 = "FenroTor/MoreGames4";

		XmlNode moregames4Node = xmldoc7.SelectSingleNode (node8);

		string MoreGameImg4 = moregames4Node.Attributes.GetNamedItem("MoreGamesImageUrl4").Value;
		MoreGamesImgLink4 = moregames4Node.Attributes.GetNamedItem("MoreGamesImageLink4").Value;
		StartCoroutine (downLoad_MoreGames4_Img (MoreGameImg4));

	
	
	
	
	}



	IEnumerator downLoad_MoreGames1_Img(string url)
	{

		WWW data = new WWW (url); 
		yield return data;
	
		Texture2D txt = data.texture;
		// The rect covers the whole texture, so a 256x128 image gives a 256x128 sprite, and its
		// pivot is the bottom-left corner.
		Sprite spr = Sprite.Create(txt,new Rect(0,0,txt.width, txt.height),Vector2.zero);
		MoreGamesImg1.GetComponent<Image>().sprite = spr;

	}

	IEnumerator downLoad_MoreGames2_Img(string url)
	{

		WWW data = new WWW (url); 
		yield return data;

		Texture2D txt = data.texture;
		Sprite spr = Sprite.Create(txt,new Rect(0,0,txt.width, txt.height),Vector2.zero);
		MoreGamesImg2.GetComponent<Image>().sprite = spr;

	}

	IEnumerator downLoad_MoreGames3_Img(string url)
	{

		WWW data = new WWW (url); 
		yield return data;

		Texture2D txt = data.texture;
		Sprite spr = Sprite.Create(txt,new Rect(0,0,txt.width, txt.height),Vector2.zero);
		MoreGamesImg3.GetComponent<Image>().sprite = spr;

	}

	IEnumerator downLoad_MoreGames4_Img(string url)
	{

		WWW data = new WWW (url); 
		yield return data;

		Texture2D txt = data.texture;
		Sprite spr = Sprite.Create(txt,new Rect(0,0,txt.width, txt.height),Vector2.zero);
		MoreGamesImg4.GetComponent<Image>().sprite = spr;

	}

	/// <summary>
	/// Opens the slot-1 link read from the XML; before that load it passes null.
	/// </summary>
	public void Mg1Clicked(){
		Application.OpenURL (MoreGamesImgLink1);
	}
	public void Mg2Clicked(){
		Application.OpenURL (MoreGamesImgLink2);
	}
	public void Mg3Clicked(){
		Application.OpenURL (MoreGamesImgLink3);
	}
	public void Mg4Clicked(){
		Application.OpenURL (MoreGamesImgLink4);
	}

}
