/*
 * Drives a collectible coin. Each frame it spins about the vertical axis, looks up the MainCamera
 * GameManager, the PlayerItem animator and the Coin audio source by tag, and moves along -x at
 * setSpeed until the player has lost. Touching the Player adds one to the manager's coinsSum,
 * plays the coin sound and the item's coin animation when those were found, and removes the coin.
 */
using UnityEngine;

public class Objects_CoinManager : MonoBehaviour
{
    public Rigidbody coinRBR;
    public GameObject coinStars;

    public GameObject mainCamera;

    public float speed;
    public float setSpeed;
    public float rotateSpeed;

    public GameManager gameManagerScript;

    public GameObject playerItemObj;

    public Animator playerItemAnim;

    public GameObject coinAudio;
    public AudioSource coinAudioSource;
void Start()
{
    coinRBR = GetComponent<Rigidbody>();
}

    void Update()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        playerItemObj = GameObject.FindGameObjectWithTag("PlayerItem");
        transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
        coinAudio = GameObject.FindGameObjectWithTag("Coin");
        // When a tagged object is missing, the previous reference stays in place. OnTriggerEnter
        // checks the audio source and animator for null before using them.
        if(coinAudio != null)
        {
            coinAudioSource = coinAudio.GetComponent<AudioSource>();
        }
        if (mainCamera != null)
        {
            gameManagerScript = mainCamera.GetComponent<GameManager>();
            if(playerItemObj != null)
            {
                playerItemAnim = playerItemObj.GetComponent<Animator>();
            }
            if (gameManagerScript.playerLose == false)
            {
                // speed is copied from setSpeed every frame, so setSpeed is the value to change.
                speed = setSpeed;
                coinRBR.velocity = new Vector3(-speed, 0, 0);
            }
            if (gameManagerScript.playerLose == true)
            {
                coinRBR.velocity = new Vector3(0, 0, 0);
            }
        }
        // Coins that scroll past x -3500 without being collected are removed.
        if (transform.position.x < -3500)
        {
            Destroy(gameObject);
        }

    }

    private void OnTriggerEnter(Collider obstaculo)
    {
        if (obstaculo.tag == "Player")
        {
            gameManagerScript.coinsSum += 1;
            if(coinAudioSource != null)
            {
                coinAudioSource.Play();
            }
            if (playerItemAnim != null)
            {
                playerItemAnim.SetTrigger("coin");
            }
            Destroy(gameObject);
        }   
    }
}
