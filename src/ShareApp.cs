/*
 * Shares plain text through an Android ACTION_SEND intent started from Unity's current activity.
 * The body is a store link prefix with VelmeTorConfigs.mee.bundleIdentifier appended. Start stores
 * this component in the static _instance.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShareApp : MonoBehaviour {

	public static ShareApp _instance;

	string subject = "Mountain Car Drive Free";
	string body = "Hey..! PLAY THIS AWESOME GAME. GET IT ON THE PLAYSTORE AT LINK @ https://play.google.com/store/apps/details?id="; 


	public void shareText(){


		print ("sharing pop up");
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		// The body ends in "id=", so appending the bundle identifier completes the store URL.
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body + VelmeTorConfigs.mee.bundleIdentifier);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);

	}

	void Start(){

		// Until Start runs, _instance does not point to this component.
		_instance = this;
	}


}
