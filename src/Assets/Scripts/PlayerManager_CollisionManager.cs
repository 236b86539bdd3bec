/*
 * Handles the player's death and jump scoring. Touching an Obstruction trigger stops the player,
 * sets playerDead on the camera's GameManager, disables the box collider, hides the idle, jump and
 * carve objects and triggers the death animation. Touching an ObstructionJump trigger adds one to
 * both jump counters. Update pushes the controller along x at playerDeathSpeed while the death
 * animator is in PlayerDeadState.
 */
using UnityEngine;

public class PlayerManager_CollisionManager : MonoBehaviour
{
    public GameObject mainCamera;

    public GameObject playerControllerObj;
    public GameObject playerColliderObj;
    public GameObject playerIdleObj;
    public GameObject playerJumpObj;
    public GameObject playerCarveObj;
    public GameObject playerDeathObj;
    public BoxCollider playerCollider;
    public Rigidbody playerRBR;
    public GameManager gameManagerScript;

    public Animator deathAnim;

    public float playerDeathSpeed;


    void Start()
    {
        playerCollider = playerColliderObj.GetComponent<BoxCollider>();
        deathAnim = playerDeathObj.GetComponent<Animator>();
        gameManagerScript = mainCamera.GetComponent<GameManager>();
        playerRBR = playerControllerObj.GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (deathAnim.GetCurrentAnimatorStateInfo(0).IsName("PlayerDeadState"))
        {
            playerRBR.velocity = new Vector3(playerDeathSpeed, 0, 0);
        }

        // This is checked every frame, so the Death trigger is set again on each frame the
        // controller stays past -1250.
        if (playerControllerObj.transform.position.x < -1250)
        {
            deathAnim.SetTrigger("Death");

        }
    }

    private void OnTriggerEnter(Collider obstaculo)
    {
        if (obstaculo.tag == "Obstruction")
        {
            playerRBR.velocity = new Vector3(0, 0, 0);
            gameManagerScript.playerDead = true;
            playerCollider.enabled = false;
            playerIdleObj.SetActive(false);
            playerJumpObj.SetActive(false);
            playerCarveObj.SetActive(false);
            deathAnim.SetTrigger("Death");
        }
        if (obstaculo.tag == "ObstructionJump")
        {
            gameManagerScript.jumpSum += 1;
            gameManagerScript.totalJumpSum += 1;
        }
    }
}
