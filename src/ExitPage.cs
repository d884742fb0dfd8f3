/*
 * Exit confirmation page that pauses the game while it is shown and resumes it when hidden,
 * quitting on Yes and bringing the reward UI back on No.
 */
using UnityEngine;

public class ExitPage : MonoBehaviour
{
    public static ExitPage _instance;

    // Use this for initialization
    void Start()
    {
        _instance = this;
    }

    private void OnEnable()
    {
        // A time scale of zero freezes time-based updates while the page is active; OnDisable sets
        // it back to 1 whatever its earlier value was.
        Time.timeScale = 0;
        Debug.Log("time scale::" + Time.timeScale);
        VelmeTorConfigs.mee.HideRewardUI();
    }

    private void OnDisable()
    {
        Time.timeScale = 1;
        Debug.Log("time scale::" + Time.timeScale);
    }
    public void Yes()
    {
        Application.Quit();
    }
    public void No()
    {
        this.gameObject.SetActive(false);
        VelmeTorConfigs.mee.ShowRewardsUI();
    }
    public void GameLink()
    {
        Application.OpenURL(string.Empty + VelmeTorConfigs.mee.ExitAdImageLink);
    }
}
