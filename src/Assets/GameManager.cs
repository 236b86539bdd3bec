/*
 * Runs one play session frame by frame: the first touch or click starts ground scrolling and touch
 * input, then timers spawn snowballs and random path prefabs while elapsed time becomes distance
 * and hold time becomes coins and diamonds. The player's x position ends the run: below -1250 sets
 * playerDead and freezes distance, and at -3000 or less sets playerLose and shows the game-over
 * panel. While both flags are set, the run's results and any new record are written to PlayerPrefs
 * each frame. GameQuit and GameRestart add coins and diamonds to the lifetime totals and set the
 * fade triggers whose end states Update turns into scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Per-run counters are zeroed in Start, while the lifetime totals and recordDistance are
	/// loaded in Awake, which runs before Start on this object.
	/// </summary>
	public int jumpSum, totalJumpSum, tempJumpSum, coinsSum, recordDistance, diamondSum, totalCoins, totalDiamond;
	/// <summary>
	/// clockAdd is the spawn interval that clockCounter is reset to; the other timers here count by
	/// Time.deltaTime, so they stand still while Time.timeScale is 0, and tempDiamondSum only holds
	/// a rounded copy of tempDistanceSum.
	/// </summary>
	public float clockAdd, snowballCounter, distanceTravelled,tempCoinSum,clockCounter,tempDistanceSum,tempDiamondSum;
	public int distanceRounded;
	public string language,antigoRecord,audioCondition;
	public int antigoRecordTemp;
	public bool playerDead, playerLose, pauseStatus, gameStarted;

	public GameObject playerMainObj, groundRef,pauseButton, unpauseButton, playerControllerOBJ, gameOverUI,inGameUI, playerItemObj, fadeImage, audioFiles, BgMusicObj;
	public GameObject snowball, textBoxENG, textBoxPTBR, novoRecordObj, newRecordObj, noNewRecordObjPTBR, noNewRecordObjENG, instructions, instrucoes;
	public GameObject coinAudioObj;
	public AudioSource coinAudioSource;

	/// <summary>
	/// Prefabs picked at random by the path timer in Update; the array needs at least one entry,
	/// because Random.Range(0, 0) returns 0 and indexing an empty array would fail.
	/// </summary>
	public GameObject[] objectsPath;

	public Text distanceTotalENG, distanceTotalPTBR, coinTotal, diamondTotal, distanceGameOver, jumpSumFinal, coinsCought, diamondsCought, currentRecord,retryButton,quitButton;

	public TouchControllManager touchScript;
	public ColorCorrectionCurves colorEffect;
	public Animator groundAnimator, fadeAnimator,playerItemAnim;

	void Awake()
	{
		// Missing int keys read as 0, so a first launch starts with zero totals and a zero record.
		language = PlayerPrefs.GetString("language");

		totalCoins = PlayerPrefs.GetInt("totalCoins");
		totalDiamond = PlayerPrefs.GetInt("totalDiamond");
		recordDistance = PlayerPrefs.GetInt("recordDistance");
	}

	// Use this for initialization
	void Start () {
		jumpSum = 0;
		tempJumpSum = 0;
		totalJumpSum = 0;
		coinsSum = 0;
		diamondSum = 0;
		tempCoinSum = 0;
		tempDistanceSum = 0;
		tempDiamondSum = 0;
		// The first path prefab spawns after 9 seconds of started play; later ones wait clockAdd
		// seconds.
		clockCounter = 9;

		playerDead = false;
		playerLose = false;

		// Components are looked up once here and used every frame without null checks, so each
		// referenced object must carry the component.
		touchScript = playerMainObj.GetComponent<TouchControllManager>();
		groundAnimator = groundRef.GetComponent<Animator>();
		fadeAnimator = fadeImage.GetComponent<Animator>();
		playerItemAnim = playerItemObj.GetComponent<Animator>();

		distanceTotalENG = distanceTotalENG.GetComponent<Text>();
		distanceTotalPTBR = distanceTotalPTBR.GetComponent<Text>();
		distanceGameOver = distanceGameOver.GetComponent<Text>();
		coinsCought = coinsCought.GetComponent<Text>();
		diamondsCought = diamondsCought.GetComponent<Text>();
		coinTotal = coinTotal.GetComponent<Text>();
		diamondTotal = diamondTotal.GetComponent<Text>();
		jumpSumFinal = jumpSumFinal.GetComponent<Text>();

		colorEffect = GetComponent<ColorCorrectionCurves>();

		coinAudioSource = coinAudioObj.GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		audioCondition = PlayerPrefs.GetString("audioCondition");

		// Any stored value other than on or off is handled as on.
		if (audioCondition != "on" && audioCondition != "off")
		{
			audioCondition = "on";
		}

		if (audioCondition == "on")
		{
			audioFiles.SetActive(true);

			// Before the first touch, pressing enables the background music; the same press also
			// starts the game further down in this frame.
			if (!gameStarted)
			{
				if (Input.GetMouseButton(0))
				{
					BgMusicObj.SetActive(true);
				}
			}
		}

		if (audioCondition == "off")
		{
			audioFiles.SetActive(false);
		}

		if (gameStarted)
		{
			if (!playerLose)
			{
				// Snowballs spawn at x 3400 every 0.15 s of game time, and none spawn once
				// playerLose is set.
				snowballCounter -= 1 * Time.deltaTime;

				if (snowballCounter < 0)
				{
					Instantiate(snowball, new Vector3(3400,0,0), Quaternion.identity);
					snowballCounter = 0.15f;
				}
			}
		}

		// Read before the game-over block, so antigoRecord holds the record as it was stored at
		// the start of this frame.
		antigoRecordTemp = PlayerPrefs.GetInt("recordDistance");
		antigoRecord = antigoRecordTemp.ToString();


		// GameQuit and GameRestart set the quit and retry triggers on this animator; once layer 0
		// is in one of these states, the scene with that build index is loaded.
		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("FadeOut_Quit_LoadScene"))
		{
			SceneManager.LoadScene(1);
		}

		if (fadeAnimator.GetCurrentAnimatorStateInfo(0).IsName("FadeOut_Retry_LoadScene"))
		{
			SceneManager.LoadScene(2);
		}

		// Update keeps running while Time.timeScale is 0, so this re-applies the pause state every
		// frame; with deltaTime at 0, every timer and counter below stands still.
		if (pauseStatus == true)
		{
			GamePause();
			Time.timeScale = 0;
		}

		if (pauseStatus == false)
		{
			GameUnpause();
			Time.timeScale = 1;
		}

		// The toggle comes after the pause block, so the new state is applied on the next frame.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return))
		{
			pauseStatus = !pauseStatus;
		}

		if (playerDead == true)
		{
			// Runs after GameUnpause has shown pauseButton again this frame, so the button stays
			// hidden once playerDead is set.
			touchScript.enabled = false;
			pauseButton.SetActive(false);
		}

		// playerLose is set further down, so the panel appears one frame after the player reaches
		// -3000.
		if (playerLose == true)
		{
			inGameUI.SetActive(false);
			gameOverUI.SetActive(true);

			if (distanceGameOver != null)
			{
				distanceGameOver.text = distanceRounded.ToString();
			}

			if (coinsCought != null)
			{
				coinsCought.text = coinsSum.ToString();
			}

			if (diamondsCought != null)
			{
				diamondsCought.text = diamondSum.ToString();
			}

			if (jumpSumFinal != null)
			{
				jumpSumFinal.text = totalJumpSum.ToString();
			}
		}

		if (playerControllerOBJ.transform.position.x < -1250)
		{
			playerDead = true;
		}

		// The first press starts the run; gameStarted is never set back to false in this class, so
		// this runs once.
		if (Input.GetMouseButton (0) && !gameStarted) 
		{
			groundAnimator.SetTrigger ("startScroll");
			touchScript.enabled = true;
			fadeAnimator.SetTrigger("FadeIn");

			gameStarted = true; 
		}

		if (gameStarted) 
		{
			// Path prefabs spawn only while the player is at x -3000 or more; the int overload of
			// Random.Range excludes its maximum, so any index from 0 to Length - 1 can be picked.
			if (playerControllerOBJ.transform.position.x >= -3000) 
			{
				clockCounter -= 1 * Time.deltaTime;

				if (clockCounter <= 0) 
				{
					clockCounter = clockAdd;
					Instantiate (objectsPath [Random.Range(0, objectsPath.Length)]);
				}
			}

		}

		if (playerControllerOBJ.transform.position.x <= -3000)
		{
			playerLose = true;

			groundAnimator.speed = 0;

			playerControllerOBJ.SetActive(false);
		}

		// Both flags stay set, so this runs every frame after the end. Example with an old record
		// of 40 and a run of 55: the first frame stores 55 and shows the new-record object, and
		// later frames find 55 equal to the stored value and enter neither branch. A distance
		// exactly equal to the old record also enters neither branch.
		if(playerDead == true && playerLose == true)
		{
				colorEffect.enabled = true;

				// Salva o valor atual de distância decorrida na PlayerPrefs.

				distanceRounded = Mathf.RoundToInt(distanceTravelled);

				PlayerPrefs.SetInt ("coinsSum" , coinsSum);

				PlayerPrefs.SetInt ("totalJumpSum" , totalJumpSum);

				PlayerPrefs.SetInt ("diamondSum" , diamondSum);

				PlayerPrefs.SetInt ("distanceRounded" , distanceRounded);

				if(distanceRounded > PlayerPrefs.GetInt("recordDistance"))
				{
					Debug.Log($"Novo recorde: {distanceRounded}");

					if (language == "PTBR")
					{
					novoRecordObj.SetActive(true);
					}

					if (language == "ENG")
					{
					newRecordObj.SetActive(true);
					}

					PlayerPrefs.SetInt ("recordDistance" , distanceRounded);
					currentRecord.text = distanceRounded.ToString();
				}

				if(distanceRounded < PlayerPrefs.GetInt("recordDistance"))
				{
					Debug.Log("Não quebrou o recorde! Recorde antigo: " + antigoRecord);

					if (language == "PTBR")
					{
					noNewRecordObjPTBR.SetActive(true);
					}

					if (language == "ENG")
					{
					noNewRecordObjENG.SetActive(true);
					}

					PlayerPrefs.SetInt ("distanceRounded" , distanceRounded);

					currentRecord.text = antigoRecord;
				}
		}

		// A language value other than PTBR or ENG leaves the text boxes and button labels as they
		// were set in the scene.
		if (language == "PTBR")
		{
			textBoxENG.SetActive(false);
			textBoxPTBR.SetActive(true);

			instructions.SetActive(false);

			retryButton.text = "TENTAR";
			quitButton.text = "SAIR";

		}

		if (language == "ENG")
		{
			textBoxENG.SetActive(true);
			textBoxPTBR.SetActive(false);

			instrucoes.SetActive(false);

			retryButton.text = "RETRY";
			quitButton.text = "QUIT";
		}

		// Saber se o jogador está no jogo ainda.

		if (gameStarted == true && playerDead == false)
		{
			// Distance grows by 1 per second of game time and stops once playerDead is set; for
			// example, 12.6 s shows as 13 meters.
			distanceTravelled += (1 * Time.deltaTime); //Corrida livre gambiarra pelo GameManager.
			distanceRounded = Mathf.RoundToInt(distanceTravelled);

			if (distanceTotalENG != null)
			{
				distanceTotalENG.text = distanceRounded + " meters";
			}

			if (distanceTotalPTBR != null)
			{
				distanceTotalPTBR.text = distanceRounded + " metros";
			}

			Debug.Log("Distancia: " + distanceRounded);
		}

		// Controlar quanto o jogador segurou o dedo na tela para contar como +1 moeda.

		if(Input.GetMouseButtonUp(0))
		{
			// tempJumpSum is the rounded length in seconds of the current press. Releasing at 10
			// or more (about 9.5 s, since 9.5 rounds to 10) pays one coin and zeroes it, which
			// also clears the charge bar, while a shorter hold keeps its value until the next
			// press.
			if (tempJumpSum >= 10)
			{
				tempJumpSum = 0;
				coinsSum += 1;

				playerItemAnim.SetTrigger("coin");
				
				if (audioCondition == "on")
				{
					coinAudioSource.Play();
				}
			}
		}

		if(Input.GetMouseButton(0))
		{
			tempCoinSum += (1 * Time.deltaTime);
			tempJumpSum = Mathf.RoundToInt (tempCoinSum);
		}

		// Runs after the hold accumulation, and GetMouseButton is also true on the press frame, so
		// this reset discards that frame's time.
		if(Input.GetMouseButtonDown(0))
		{
			tempCoinSum = 0;
			tempJumpSum = 0;
		}

		// Controlar quantos pulos o jogador deu.

		if (jumpSum == 10)
		{
			// jumpSum is only compared here: exactly 10 becomes one coin and the count restarts at
			// 0.
			coinsSum += 1;

			playerItemAnim.SetTrigger("coin");
			
			jumpSum = 0;

			if (audioCondition == "on")
			{
				coinAudioSource.Play();
			}
		}

		// Contador de Moedas.

		coinTotal.text = coinsSum.ToString();

		// Contador de distancia >= 100 assim que possível.

		if(Input.GetMouseButton(0)) //O Jogador esta pressionando a tela.
		{
			// tempDistanceSum is not cleared on a new press, so held time adds up across presses;
			// once it rounds above 100 (more than 100.5 s in total, as 100.5 rounds to 100), one
			// diamond is added and the count restarts.
			tempDistanceSum += (1 * Time.deltaTime);

			tempDiamondSum = Mathf.RoundToInt (tempDistanceSum);

			if (tempDiamondSum > 100)
			{
				diamondSum += 1;
				tempDistanceSum = 0;
				tempDiamondSum = 0;
			}
		}

		diamondTotal.text = diamondSum.ToString();
	}

	/// <summary>
	/// Update calls this every frame while pauseStatus is true, so the button swap holds; a call
	/// from elsewhere sets the flag, and Update then sets Time.timeScale to 0.
	/// </summary>
	public void GamePause()
	{
		pauseStatus = true;
		unpauseButton.SetActive(true);
		pauseButton.SetActive(false);
	}

	public void GameUnpause()
	{
		pauseStatus = false;
		pauseButton.SetActive(true);
		unpauseButton.SetActive(false);
	}

	/// <summary>
	/// Time.timeScale is restored so that time-scaled animation such as the fade runs again. Each
	/// call adds this run's coinsSum and diamondSum to the totals loaded in Awake, so two calls
	/// would add them twice. The record check here covers a quit made before the game-over block
	/// has stored it.
	/// </summary>
	public void GameQuit()
	{
		pauseStatus = false;

		Time.timeScale = 1;

		// Escreve no PlayerPrefs TotalCoins + Moedas Apanhadas pelo Player no Main Menu.

		totalCoins += coinsSum;
		PlayerPrefs.SetInt("totalCoins", totalCoins);

		Debug.Log ("Moedas: " + PlayerPrefs.GetInt("totalCoins"));

		totalDiamond += diamondSum;
		PlayerPrefs.SetInt("totalDiamond", totalDiamond);

		Debug.Log ("Diamantes: " + PlayerPrefs.GetInt("totalDiamond"));

		fadeAnimator.SetTrigger("quit");

		// Salva o recorde.

		if(distanceRounded > PlayerPrefs.GetInt("recordDistance"))
		{
			PlayerPrefs.SetInt ("recordDistance" , distanceRounded);
		}
	}

	/// <summary>
	/// Banks coins, diamonds and the record like GameQuit, but sets the retry trigger and leaves
	/// pauseStatus and Time.timeScale unchanged.
	/// </summary>
	public void GameRestart()
	{
		// Escreve no PlayerPrefs TotalCoins + Moedas Apanhadas pelo Player no Main Menu.

		totalCoins += coinsSum;
		PlayerPrefs.SetInt("totalCoins", totalCoins);

		Debug.Log ("Moedas: " + PlayerPrefs.GetInt("totalCoins"));

		totalDiamond += diamondSum;
		PlayerPrefs.SetInt("totalDiamond", totalDiamond);

		Debug.Log ("Diamantes: " + PlayerPrefs.GetInt("totalDiamond"));

		fadeAnimator.SetTrigger("retry");

		// Salva o recorde.

		if(distanceRounded > PlayerPrefs.GetInt("recordDistance"))
		{
			PlayerPrefs.SetInt ("recordDistance" , distanceRounded);
		}
	}
}
