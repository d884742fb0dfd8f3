// Stand-in for Realistic Car Controller's camera and AI parts: they keep what the game hands
// them; no car physics run.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }
}

public class RCC_AICarController : MonoBehaviour
{
    public RCC_AIWaypointsContainer waypointsContainer;
}

public class RCC_AIWaypointsContainer : MonoBehaviour { }
