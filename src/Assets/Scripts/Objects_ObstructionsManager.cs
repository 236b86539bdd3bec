/*
 * Moves an obstacle along -x at setSpeed while the GameManager on the MainCamera-tagged object
 * reports the player has not lost, halts it once the player has lost, and destroys it past x
 * -3500. The manager is looked up again every frame.
 */
using UnityEngine;

public class Objects_ObstructionsManager : MonoBehaviour
{
    public Rigidbody debrisRBR;
    public GameObject destroyedDebris;

    public GameObject mainCamera;

    public float speed;
    public float setSpeed;

    public GameManager gameManagerScript;
void Start()
{
    debrisRBR = GetComponent<Rigidbody>();
}

    void Update()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if (mainCamera != null)
        {
            gameManagerScript = mainCamera.GetComponent<GameManager>();

            if (gameManagerScript.playerLose == false)
            {
                speed = setSpeed;
                debrisRBR.velocity = new Vector3(-speed, 0, 0);
            }
            if (gameManagerScript.playerLose == true)
            {
                debrisRBR.velocity = new Vector3(0, 0, 0);
            }
        }
        if (transform.position.x < -3500)
        {
            Destroy(gameObject);
        }

    }
        private void OnTriggerEnter(Collider obstaculo)
    {
        if (obstaculo.tag == "Player")
        {
        }   
    }
}
