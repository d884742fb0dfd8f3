/*
 * Ends a race when a collider enters this finish trigger, loading the result scene that matches
 * the game mode. In multiplayer the first of the player or an AI vehicle to arrive decides the
 * outcome and sets isPlayerWon or isAIWon; in single player only the player's arrival counts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishPointScript : MonoBehaviour
{
    public static FinishPointScript Instance;
    public bool isPlayerWon, isAIWon;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("triigedred the vehicle name::" + col.gameObject.name);
        if (LevelSelectionHandler.isSinglePlayer == false)
        {
            if (col.gameObject.tag == "Player")
            {
                Debug.Log("triigedred the vehicle name22222222222222::" + col.gameObject.name);
                isPlayerWon = true;
                isAIWon = false;
                Debug.Log("Multiplayer level complete");
                SceneManager.LoadScene("0_LevelComplete");
            }

            if (col.gameObject.CompareTag("AI_Vehicle"))
            {
                isPlayerWon = false;
                isAIWon = true;
                SceneManager.LoadScene("0_LevelFail");
            }
        }
        else
        {
            // AI vehicles reaching the finish are ignored in this branch.
            if (col.gameObject.CompareTag("Player"))
            {
                Debug.Log("singleplayer level complete");
                SceneManager.LoadScene("0_LevelComplete");
            }
        }
    }
}
