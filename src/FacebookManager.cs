/*
 * Initialises the Facebook SDK on Start and shares a configured link and image, reporting the
 * outcome through toast messages. Awake publishes this instance as the static mee so other code
 * can call FBShare. Share results come back through HandleResult, which shows a toast only for
 * cancelled or successful shares.
 */
using UnityEngine;
using Facebook.Unity;
using System;

public class FacebookManager : MonoBehaviour
{
    public string FbShareLink;
    public string FbShareImage;
    public static FacebookManager mee;
    void Awake()
    {
        mee = this;
    }
    void Start()
    {
        FbInitialiseEvent();
    }
    public void FbInitialiseEvent()
    {
        FB.Init(OnInitComplete, OnHideUnity, null);
    }
    private void OnInitComplete()
    {
        string logMessage = string.Format(
            "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
            FB.IsLoggedIn,
            FB.IsInitialized);
        VelmeTorConfigs.mee.ShowToastMessage("FB Initialised.");
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.LogError("Is game shown: " + isGameShown);
    }

    public void FBShare()
        {
            // Both Uri constructors throw if FbShareLink or FbShareImage is null, empty or not an
            // absolute URI, so these inspector fields must hold full URLs before sharing.
            FB.ShareLink(
                  new Uri(FbShareLink),
                  "Link Share",
                  "Look I'm sharing a link",
                  new Uri(FbShareImage),
                  HandleResult);
        }

    protected void HandleResult(IResult result)
    {
        if (result == null)
        {
            return;
        }
        // An error result, or a result with no raw data, shows no message to the player.
        if (!String.IsNullOrEmpty(result.Error))
        {
           
        }
        else if (result.Cancelled)
        {
            VelmeTorConfigs.mee.ShowToastMessage("Share Cancelled, Please share Again.");
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Fb share successfully");
            VelmeTorConfigs.mee.ShowToastMessage("You shared post Successfully.");
        }
        else
        {
        }
    }
}
