/*
 * Shows the level-fail screen each time it is enabled: its panels scale in one after another, the
 * unlock-all-levels offer is hidden when all 15 levels are unlocked, and the result is reported to
 * VelmeTorConfigs.mee.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFail : MonoBehaviour
{
    public GameObject[] scalingObjs;

    public float tweenDelay;

    public GameObject unlockAllLevelsBtn;

    private void OnEnable()
    {
        TweenIn();
        if (GameEnums.LevelsUnlocked == 15)
        {
            unlockAllLevelsBtn.SetActive(false);
        }

        VelmeTorConfigs.mee.RunActions(VelmeTorConfigs.Pagetype.levelfail, GameEnums.currentLevelNumber);
    }

    void TweenIn()
    {
        // A local copy keeps tweenDelay unchanged, so every enable staggers from the same start in
        // 0.2 s steps.
        float delay = tweenDelay;
        for (int i = 0; i < scalingObjs.Length; i++)
        {
            iTween.ScaleFrom(scalingObjs[i].gameObject, iTween.Hash("x", 0, "y", 0, "islocal", true, "delay", delay, "easetype", iTween.EaseType.spring, "time", 0.5));
            delay += 0.2f;
        }
    }

    public void RetryBtnClicked()
    {
        SceneManager.LoadScene("0_LevelSelection");
    }
    public void HomeBtnClicked()
    {
        SceneManager.LoadScene("0_MenuScene");
    }

    public void UnlockAllLevelsBtnClicked()
    {
        Debug.Log("unlock all levels clicked");
        IAPManager.Instance.BuyUnlockAllLevels();
    }
}
