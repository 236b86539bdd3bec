/*
 * Shows GameManager.tempJumpSum as a charge meter: each step from 1 to 9 switches on a left and
 * right bar pair, and 10 adds the single bar10. Bars are only switched on while the value climbs,
 * and all of them go off together when it returns to 0, which GameManager does on a new press and
 * after paying a hold coin.
 */
using UnityEngine;

public class GameManager_ChargeBarAnim : MonoBehaviour 
{
	public GameManager gameManagerScript;
	public GameObject mainCamera, bar1l,bar2l,bar3l,bar4l,bar5l,bar6l,bar7l,bar8l,bar9l,bar10, bar1r,bar2r,bar3r,bar4r,bar5r,bar6r,bar7r,bar8r,bar9r;

	// Use this for initialization
	void Start ()
	{
		// GameManager must be attached to mainCamera, since it is looked up there once and read
		// every frame without a null check.
		gameManagerScript = mainCamera.GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The thresholds are cumulative: a value of 4 lights pairs 1 to 4 on both sides.
		if (gameManagerScript.tempJumpSum >= 1)
		{
			bar1l.SetActive (true);
			bar1r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 2)
		{
			bar2l.SetActive (true);
			bar2r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 3)
		{
			bar3l.SetActive (true);
			bar3r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 4)
		{
			bar4l.SetActive (true);
			bar4r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 5)
		{
			bar5l.SetActive (true);
			bar5r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 6)
		{
			bar6l.SetActive (true);
			bar6r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 7)
		{
			bar7l.SetActive (true);
			bar7r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 8)
		{
			bar8l.SetActive (true);
			bar8r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 9)
		{
			bar9l.SetActive (true);
			bar9r.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum >= 10)
		{
			bar10.SetActive (true);
		}

		if (gameManagerScript.tempJumpSum == 0)
		{
			bar1l.SetActive (false);
			bar2l.SetActive (false);
			bar3l.SetActive (false);
			bar4l.SetActive (false);
			bar5l.SetActive (false);
			bar6l.SetActive (false);
			bar7l.SetActive (false);
			bar8l.SetActive (false);
			bar9l.SetActive (false);
			bar10.SetActive (false);

			bar1r.SetActive (false);
			bar2r.SetActive (false);
			bar3r.SetActive (false);
			bar4r.SetActive (false);
			bar5r.SetActive (false);
			bar6r.SetActive (false);
			bar7r.SetActive (false);
			bar8r.SetActive (false);
			bar9r.SetActive (false);

		}
	}

	public void GameRestart()
	{
	}
}
