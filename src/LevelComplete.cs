/*
 * Drives the level-complete screen: on start it unlocks the next level, pops its panels in one by
 * one, awards coins for the finished race and counts the score texts up from zero. The award is
 * added to GameEnums.TotalCoins after one second, by a coroutine in single player or an Invoke in
 * multiplayer, and the plain coin text is only redrawn at three seconds, after that award. Score
 * counters are driven by iTween calling UpdateLevelScore and UpdateTotalScore on this object by
 * name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
    public GameObject[] scalingObjs;

    public float tweenDelay;

    public int[] levelScore;

    public GameObject UnlockAllCarsBtn;

    #region variables

    public Text totalScoreText;
    public Text levelScoreText;
    public Text TotalCoinsText;

    #endregion

    // Use this for initialization
    void Start()
    {
        // Unlocks one more level only when this was the highest unlocked level, and never past
        // level 15 (15 unlocked at most).
        if ((GameEnums.currentLevelNumber >= GameEnums.LevelsUnlocked) && (GameEnums.currentLevelNumber < 15))
        {
            GameEnums.LevelsUnlocked++;
        }

        // The unlock-all-cars offer is hidden once the owned-car string equals
        // GameEnums.VehicleUnlockedRef.
        if (GameEnums.VehiclesUnlocked == GameEnums.VehicleUnlockedRef)
        {
            UnlockAllCarsBtn.SetActive(false);
        }

        TweenIn();

        // Invoke and the iTween callbacks find methods by their string names, so renaming those
        // methods breaks the calls without a compile error.
        Invoke("UpdateCoinsText", 3f);

        if (LevelSelectionHandler.isSinglePlayer == true)
        {
            StartCoroutine(SetSinglePlayerScore(1.0f));
        }
        else
        {
            Invoke("SetMultiplayerScore", 1.0f);
        }

        if (GameEnums.VehiclesUnlocked == GameEnums.VehicleUnlockedRef)
        {
            UnlockAllCarsBtn.SetActive(false);
        }

        VelmeTorConfigs.mee.RunActions(VelmeTorConfigs.Pagetype.levelcomplete, GameEnums.currentLevelNumber);
    }

    void UpdateCoinsText()
    {
        TotalCoinsText.text = "$ " + GameEnums.TotalCoins;
    }

    void TweenIn()
    {
        for (int i = 0; i < scalingObjs.Length; i++)
        {
            iTween.ScaleFrom(scalingObjs[i].gameObject, iTween.Hash("x", 0, "y", 0, "islocal", true, "delay", tweenDelay, "easetype", iTween.EaseType.spring, "time", 0.5));
            // The field itself grows, so each object starts 0.15 s after the previous one; with
            // tweenDelay 0.2 and three objects the delays are 0.2, 0.35 and 0.5.
            tweenDelay += 0.15f;
        }
    }

    IEnumerator SetSinglePlayerScore(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Level numbers are 1-based, so level 1 reads levelScore[0].
        int tempScore = levelScore[GameEnums.currentLevelNumber - 1];
        Debug.Log("single player level score::" + tempScore);

        // The award is added before the total counter starts, so that counter runs up to the new
        // total.
        GameEnums.TotalCoins += tempScore;
        Debug.Log("single player total score::" + GameEnums.TotalCoins);

        // Each ValueTo animates a number from 0 to the target and passes every step to the named
        // method on this object.
        iTween.ValueTo(levelScoreText.gameObject, iTween.Hash("from", 0, "to", tempScore, "OnUpdate", "UpdateLevelScore", "OnUpdateTarget", gameObject));
        iTween.ValueTo(totalScoreText.gameObject, iTween.Hash("from", 0, "to", GameEnums.TotalCoins, "OnUpdate", "UpdateTotalScore", "OnUpdateTarget", gameObject));
    }

    void SetMultiplayerScore()
    {
        // Modes 1, 2 and 3 award 2000, 3000 and 5000 coins; any other mode awards nothing and
        // leaves both counters untouched.
        if (LevelSelectionHandler.MultiplayerMode == 1)
        {
            Debug.Log("multiplayer score");
            int tempScore = 2000;
            GameEnums.TotalCoins += tempScore;
            iTween.ValueTo(levelScoreText.gameObject, iTween.Hash("from", 0, "to", tempScore, "OnUpdate", "UpdateLevelScore", "OnUpdateTarget", gameObject));
            iTween.ValueTo(totalScoreText.gameObject, iTween.Hash("from", 0, "to", GameEnums.TotalCoins, "OnUpdate", "UpdateTotalScore", "OnUpdateTarget", gameObject));
        }

        if (LevelSelectionHandler.MultiplayerMode == 2)
        {
            int tempScore = 3000;
            GameEnums.TotalCoins += tempScore;
            iTween.ValueTo(levelScoreText.gameObject, iTween.Hash("from", 0, "to", tempScore, "OnUpdate", "UpdateLevelScore", "OnUpdateTarget", gameObject));
            iTween.ValueTo(totalScoreText.gameObject, iTween.Hash("from", 0, "to", GameEnums.TotalCoins, "OnUpdate", "UpdateTotalScore", "OnUpdateTarget", gameObject));
        }

        if (LevelSelectionHandler.MultiplayerMode == 3)
        {
            int tempScore = 5000;
            GameEnums.TotalCoins += tempScore;
            iTween.ValueTo(levelScoreText.gameObject, iTween.Hash("from", 0, "to", tempScore, "OnUpdate", "UpdateLevelScore", "OnUpdateTarget", gameObject));
            iTween.ValueTo(totalScoreText.gameObject, iTween.Hash("from", 0, "to", GameEnums.TotalCoins, "OnUpdate", "UpdateTotalScore", "OnUpdateTarget", gameObject));
        }
    }

    void UpdateLevelScore(float val)
    {
        // The value arrives as a float from the tween and is shown as it is.
        levelScoreText.text = "" + val;

    }

    void UpdateTotalScore(float val)
    {
        totalScoreText.text = "" + val;
    }

    public void NextBtnClicked()
    {
        SceneManager.LoadScene("0_LevelSelection");
    }

    public void HomeBtnClicked()
    {
        SceneManager.LoadScene("0_MenuScene");
    }

    public void UnlockAllCarsBtnClicked()
    {
        Debug.Log("unlock all cars btn clicked");
        IAPManager.Instance.BuyUnlockAllCars();
    }

    public void ShareBtnClicked()
    {
        VelmeTorConfigs.mee.ShareFB();
    }
}
