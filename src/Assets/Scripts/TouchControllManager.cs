/*
 * Turns the touch or left mouse button into the player's carving and jumping. Holding the button
 * in the jump animator's startState shows the skins, ramps up the carve animation and pushes the
 * controller along +x; releasing it triggers the jump; not holding it lets the controller slide
 * back along -x. Every frame the jump, idle, death and shadow objects are snapped to the carve
 * object's z. Past x -1250 the controller is stopped and the GameManager is marked dead.
 */
using UnityEngine;

public class TouchControllManager : MonoBehaviour
{
    public GameObject mainCamera;

    public GameObject playerControllerObj;
    public GameObject playerIdleObj;
    public GameObject playerJumpObj;
    public GameObject playerCarveObj;
    public GameObject playerDeathObj;
    public GameObject playerShadowObj;
    public GameObject playerSkin;
    public GameObject boardSkin;

    public Animator playerJumpAnim;
    public Animator playerCarveAnim;
    public Animator playerDeathAnim;

    public Rigidbody playerControllerRBR;
    public GameManager gameManager;

    public float speed;
    public float speedValueCalculated;
    public float animSpeed;


    // Start is called before the first frame update
    void Start()
    {
        playerJumpAnim = playerJumpObj.GetComponent<Animator>();
        playerCarveAnim = playerControllerObj.GetComponent<Animator>();
        playerDeathAnim = playerDeathObj.GetComponent<Animator>();
        playerControllerRBR = playerControllerObj.GetComponent<Rigidbody>();
        gameManager = mainCamera.GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        playerJumpObj.transform.position = new Vector3(playerJumpObj.transform.position.x,playerJumpObj.transform.position.y,playerCarveObj.transform.position.z);
        playerIdleObj.transform.position = new Vector3(playerIdleObj.transform.position.x,playerIdleObj.transform.position.y,playerCarveObj.transform.position.z);
        playerDeathObj.transform.position = new Vector3(playerDeathObj.transform.position.x,playerDeathObj.transform.position.y,playerCarveObj.transform.position.z);
        playerShadowObj.transform.position = new Vector3(playerShadowObj.transform.position.x,playerShadowObj.transform.position.y,playerCarveObj.transform.position.z);
        if (Input.GetMouseButton(0) == false)
        {
            if (playerJumpAnim.GetCurrentAnimatorStateInfo(0).IsName("startState"))
            {
                playerCarveAnim.speed = 0;
                playerSkin.SetActive(false);
                boardSkin.SetActive(false);
                playerIdleObj.SetActive(true);
            }
        }

        if (Input.GetMouseButton(0) == true)
        {
            if (playerJumpAnim.GetCurrentAnimatorStateInfo(0).IsName("startState"))
            {
                playerSkin.SetActive(true);
                boardSkin.SetActive(true);
                playerIdleObj.SetActive(false);
                // Ramp example: with animSpeed 2 and a 0.02 s frame, the speed grows by 0.04 per
                // frame, so from 0 it passes 1 after 25 held frames. It can overshoot slightly,
                // for example 0.98 becomes 1.02, and then stops growing.
                if (playerCarveAnim.speed < 1)
                {
                    playerCarveAnim.speed = playerCarveAnim.speed + animSpeed * Time.deltaTime;
                }
                playerCarveAnim.SetTrigger("startCarving");
            }
        }
        
        // On the release frame GetMouseButton is already false, so the first block has just set
        // the speed to 0 and shown idle. This block runs later and overrides that with speed 0.5,
        // hides idle and starts the jump.
        if (Input.GetMouseButtonUp(0) == true)
        {
            if (playerJumpAnim.GetCurrentAnimatorStateInfo(0).IsName("startState"))
            {
                playerCarveAnim.speed = 0.5f;
                playerJumpAnim.SetTrigger("JumpA");
                playerSkin.SetActive(false);
                boardSkin.SetActive(false);
                playerIdleObj.SetActive(false);
            }
        }



        // This push applies only for x in (-1250, 1] and in startState. speed is refreshed from
        // speedValueCalculated only here, so the -x push at x > 0 uses the last value set.
        if (playerControllerObj.transform.position.x <= 1)
        {
            if (playerControllerObj.transform.position.x > -1250)
            {
                speed = speedValueCalculated;
                if (Input.GetMouseButton(0) == true)
                {
                    if (playerJumpAnim.GetCurrentAnimatorStateInfo(0).IsName("startState"))
                    {
                        
                        playerControllerRBR.velocity = new Vector3(speed, 0, 0);
                    }
                }
                if (Input.GetMouseButton(0) == false)
                {
                    if (playerJumpAnim.GetCurrentAnimatorStateInfo(0).IsName("startState"))
                    {
                        playerControllerRBR.velocity = new Vector3(-speed, 0, 0);
                    }
                }
            }
            
        }
        // This runs after the +x push above. For x in (0, 1] with the button held, that velocity
        // is replaced by 0 in the same frame, which holds the player near 0.
        if (playerControllerObj.transform.position.x > 0)
        {
            if (Input.GetMouseButton(0) == true)
            {

                playerControllerRBR.velocity = new Vector3(0, 0, 0);
            }
        }
        if (playerControllerObj.transform.position.x > 0)
        {
            if (Input.GetMouseButton(0) == false)
            {
                if (playerJumpAnim.GetCurrentAnimatorStateInfo(0).IsName("startState") == false)
                {
                    playerControllerRBR.velocity = new Vector3(-speed, 0, 0);
                }
            }

        }
        // Past -1250 all movement stops and playerDead is set. The push above skips this range, so
        // nothing moves the controller back.
        if(playerControllerObj.transform.position.x < -1250)
        {
            speed = 0;
            playerControllerRBR.velocity = new Vector3(0, 0, 0);
            gameManager.playerDead = true;
        }
    }

}
