/*
 * Moves a snowball along +x at Speed while the GameManager on the MainCamera-tagged object reports
 * the game started and not lost. It stops once the player is both dead and lost, and is destroyed
 * when it passes x -3500. The manager is looked up again every frame, so while no such camera
 * exists only the destroy check runs.
 */
using UnityEngine;

public class GameManager_SnowballController : MonoBehaviour
{
    public GameObject mainCamera;

    public GameManager managerScrpt;

    public Rigidbody snowballRBR;
    public float Speed;
void Start()
{
    snowballRBR = GetComponent<Rigidbody>();

}

void Update()
{
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if(mainCamera != null)
        {
            managerScrpt = mainCamera.GetComponent<GameManager>();

            if(managerScrpt.gameStarted == true && managerScrpt.playerLose ==false)
            {
                snowballRBR.velocity = new Vector3(Speed, 0, 0);
            }

            if(managerScrpt.playerDead == true && managerScrpt.playerLose == true)
            {
                snowballRBR.velocity = new Vector3(0, 0, 0);
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

            }
        }
        if (transform.position.x < -3500)
        {
            Destroy(gameObject);
        }

    }
}
