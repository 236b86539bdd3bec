/*
 * Each frame, places the player's collider object and item object at the carve object's x and z
 * and at the jump reference's height. Collisions and the item therefore follow the carving
 * position sideways and the reference vertically.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public GameObject playerColliderObj;
    public GameObject playerIdleObj;
    public GameObject playerJumpObj;
    public GameObject playerCarveObj;
    public GameObject playerDeathObj;
    public GameObject playerItemObj;
    public GameObject playerJumpref; //Referência de altura para o collider seguir, em uma posição ideal para design
void Start()
{
}

    void Update()
    {
        playerColliderObj.transform.position = new Vector3(playerCarveObj.transform.position.x, playerJumpref.transform.position.y, playerCarveObj.transform.position.z);
        playerItemObj.transform.position = new Vector3(playerCarveObj.transform.position.x, playerJumpref.transform.position.y, playerCarveObj.transform.position.z);
    }
}
