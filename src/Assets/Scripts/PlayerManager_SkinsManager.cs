/*
 * Spawns the player and board skin prefabs picked by the saved playerId and boardId, which index
 * playerSkins and boardSkins directly. A missing key reads 0, and an id past the end of an array
 * throws. The spawned copies are then parented under playerRef and boardRef on every frame.
 */
using UnityEngine;

public class PlayerManager_SkinsManager : MonoBehaviour
{

    public GameObject playerRef;
    public GameObject boardRef;
    public GameObject newPlayerSkin;
    public GameObject newBoardSkin;
    public GameObject[] playerSkins;
    public GameObject[] boardSkins;

    public int playerId;
    public int boardId;
    void Awake()
    {
    }

    void Start()
    {
        playerId = PlayerPrefs.GetInt("playerId");
        boardId = PlayerPrefs.GetInt("boardId");
        newPlayerSkin = Instantiate(playerSkins[playerId]);
        newBoardSkin = Instantiate(boardSkins[boardId]);
    }

    void Update()
    {
        newPlayerSkin.transform.parent = playerRef.transform;
        newBoardSkin.transform.parent = boardRef.transform;

    }
}
