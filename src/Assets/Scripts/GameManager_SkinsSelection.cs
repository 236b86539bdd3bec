/*
 * Backs one skin button on a selection screen. It saves this button's id as the chosen player or
 * board, moves the shared cursor onto the button, and unlocks the skin by spending saved coins.
 * Purchase state is stored in PlayerPrefs under lockId, where 1 means bought; Update rereads it
 * every frame to show the skin button and hide the lock.
 */
using UnityEngine;

public class GameManager_SkinsSelection : MonoBehaviour
{
    public int iD;
    public GameObject currentScene;
    public GameObject previousScene;
    public GameObject cursor;
    public GameObject thisButton;

    public GameObject lockIcon;
    public GameObject skinButton;
    public int coinTotal;
    public int currentCoinTotal;
    public int costOfTheSkin;
    public bool thisWasBought;

    public string lockId;
    public int wasBought;

void Start()
{
}

    void Update()
    {

        Debug.Log("" + PlayerPrefs.GetInt(lockId));
        currentCoinTotal = PlayerPrefs.GetInt("totalCoins");
        wasBought = PlayerPrefs.GetInt(lockId);

        if (wasBought == 1)
        {
            skinButton.SetActive(true);
            lockIcon.SetActive(false);
        }


    }

    public void SetId_Board()
    {
        // PlayerManager_SkinsManager uses the saved id directly as an array index, so it must lie
        // within that script's skin arrays.
        PlayerPrefs.SetInt("boardId", iD);
        cursor.transform.position = new Vector3(thisButton.transform.position.x, thisButton.transform.position.y, thisButton.transform.position.z);
    }
    public void SetId_Player()
    {
        PlayerPrefs.SetInt("playerId", iD);
        cursor.transform.position = new Vector3(thisButton.transform.position.x, thisButton.transform.position.y, thisButton.transform.position.z);
    }
    /// <summary>
    /// Uses the coin total read in the last Update. For example, 150 coins and a cost of 100 saves
    /// 50 and sets lockId to 1; with 80 coins nothing changes.
    /// </summary>
    public void UnlockSkin()
    {
        if (currentCoinTotal >= costOfTheSkin)
        {
            coinTotal = currentCoinTotal - costOfTheSkin;
            PlayerPrefs.SetInt("totalCoins", coinTotal);
            PlayerPrefs.SetInt(lockId,1);
            skinButton.SetActive(true);
            lockIcon.SetActive(false);
        }
    }
    public void BackButton()
    {
        previousScene.SetActive(true);
        currentScene.SetActive(false);
    }
}
