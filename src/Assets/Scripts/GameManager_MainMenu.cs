/*
 * Runs the main menu scene. It reads saved settings and progress from PlayerPrefs, and its button
 * handlers switch between the language, main, settings, board, player and credits canvases. Most
 * handlers only write PlayerPrefs keys. Update reads those keys back every frame to set the audio
 * state, the counters and the texts for the chosen language, so a change shows on the next frame.
 * Starting the game takes two steps: StartGame sets animator triggers, and Update loads scene 2
 * once the fade animator is in its LoadScene state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager_MainMenu : MonoBehaviour
{
    public GameObject fadeImage;
    public Animator fadeAnim;

    public GameObject languageCanvas;
    public GameObject mainMenuCanvas;
    public GameObject settingsCanvas;
    public GameObject boardCanvas;
    public GameObject playerCanvas;
    public GameObject creditsCanvas;
    public Animator arrowsAnimator;

    public GameObject AudioFilesObj;
    public GameObject recordTxt;
    public GameObject recordeTxt;
    public Animator BackgroundSongAnim;

    public GameObject leftArrow;
    public GameObject rightArrow;

    public GameObject selectionCanvas;

    public GameObject mainMenuBGSObj;

    public GameObject turnAudioOn;
    public GameObject turnAudioOff;

    public GameObject creditsButton;
    public GameObject creditosBotao;

    /// <summary>
    /// totalCoins and totalDiamond are reloaded from PlayerPrefs in every Update, so values written
    /// to them from elsewhere are overwritten on the next frame. recordDistance is read only in
    /// Awake.
    /// </summary>
    public int totalCoins;
    public int totalDiamond;
    public int recordDistance;
    public GameObject[] numbers;

    /// <summary>
    /// Expected to be "PTBR" or "ENG". Any other value, including a missing key or the "null" that
    /// ResetGame writes, means no language has been chosen yet.
    /// </summary>
    public string language;

    /// <summary>
    /// Holds "on" or "off". Update replaces any other saved value with "on".
    /// </summary>
    public string audioCondition;

    [Header("Settings Canvas")]
    public Text startGameTXT;
    public Text settingsTXT;
    public Text settingsBackTXT;
    public Text resetGameTXT;
    public Text quitGameTXT;
    public Text currentRecordTXT;
    public Text totalCoinsTXT;
    public Text totalDiamonsTXT;

    /// <summary>
    /// The record is read only here. A record written to PlayerPrefs while this scene is open, such
    /// as the 0 written by the first-run language buttons, is not shown until the scene loads
    /// again.
    /// </summary>
    void Awake()
    {
        recordDistance = PlayerPrefs.GetInt("recordDistance");
        language = PlayerPrefs.GetString("language");

        
    }
void Start()
{

        arrowsAnimator = selectionCanvas.GetComponent<Animator>();
        fadeAnim = fadeImage.GetComponent<Animator>();
        if (language != "PTBR" && language != "ENG")
        {
            languageCanvas.SetActive(true);
        }
        if (language == "PTBR" || language == "ENG")
        {
            languageCanvas.SetActive(false);
            mainMenuCanvas.SetActive(true);
        }
        startGameTXT = startGameTXT.GetComponent<Text>();
        settingsTXT = settingsTXT.GetComponent<Text>();
        settingsBackTXT = settingsBackTXT.GetComponent<Text>();
        resetGameTXT = resetGameTXT.GetComponent<Text>();
        quitGameTXT = quitGameTXT.GetComponent<Text>();
        currentRecordTXT = currentRecordTXT.GetComponent<Text>();
        totalCoinsTXT = totalCoinsTXT.GetComponent<Text>();
        totalDiamonsTXT = totalDiamonsTXT.GetComponent<Text>();
}

    /// <summary>
    /// This is the one place where the UI is brought in line with PlayerPrefs, so buttons elsewhere
    /// only need to write the keys.
    /// </summary>
    void Update()
    {

        audioCondition = PlayerPrefs.GetString("audioCondition");
        // A missing or unknown value is saved as "on", so a first run starts with audio enabled.
        if(audioCondition != "on" && audioCondition != "off")
        {
            audioCondition = "on";
            PlayerPrefs.SetString("audioCondition", "on");
        }
        // Only one of the two toggle buttons is shown at a time: the one that switches to the
        // other state.
        if (audioCondition == "on")
        {
            AudioFilesObj.SetActive(true);
            turnAudioOn.SetActive(false);
            turnAudioOff.SetActive(true);
        }
        if (audioCondition == "off")
        {
            AudioFilesObj.SetActive(false);
            turnAudioOn.SetActive(true);
            turnAudioOff.SetActive(false);
        }
        // The background song animator is looked up only while audio is active. If audio is off
        // for the whole scene, BackgroundSongAnim keeps its Inspector value.
        if(mainMenuBGSObj != null && AudioFilesObj.activeSelf)
        {
            BackgroundSongAnim = mainMenuBGSObj.GetComponent<Animator>();
        }

        totalCoins = PlayerPrefs.GetInt("totalCoins");
        totalDiamond = PlayerPrefs.GetInt("totalDiamond");

        // Only the shown value is clamped. A record above 9999 displays as 0, and PlayerPrefs
        // keeps the stored number.
        if (recordDistance > 9999)
        {
            recordDistance = 0;
        }

        Time.timeScale = 1;

        language = PlayerPrefs.GetString("language");
        Debug.Log("PlayerPref: "+PlayerPrefs.GetString("language"));
        Debug.Log("Variável: "+language);

        totalCoinsTXT.text = "" + totalCoins.ToString();
        totalDiamonsTXT.text = "Diamonds: " + totalDiamond.ToString();
        currentRecordTXT.text = "Record: " + recordDistance.ToString();

        // This is polled every frame. While the fade animator's base layer is in the LoadScene
        // state, build index 2 is requested.
        if (fadeAnim.GetCurrentAnimatorStateInfo(0).IsName("LoadScene"))
        {
            SceneManager.LoadScene(2);
        }

        if (language == "PTBR")
        {
            startGameTXT.text = "Começar o jogo";
            settingsTXT.text = "Configurações";
            settingsBackTXT.text = "Voltar";
            resetGameTXT.text = "Zerar progresso";
            quitGameTXT.text = "SAIR";
            recordeTxt.SetActive(true);
            recordTxt.SetActive(false);
            creditsButton.SetActive(false);
            creditosBotao.SetActive(true);

        }         

        else if (language == "ENG")
        {
            startGameTXT.text = "Start Game";
            settingsTXT.text = "Settings";
            settingsBackTXT.text = "Back";
            resetGameTXT.text = "Reset Game";
            quitGameTXT.text = "QUIT";
            recordeTxt.SetActive(false);
            recordTxt.SetActive(true);
            creditsButton.SetActive(true);
            creditosBotao.SetActive(false);

        }
    }
    //Início do jogo***********************
    public void StartGame()
    {
        // This only sets triggers. The scene change happens later in Update, once the fade
        // animator reaches LoadScene.
        fadeAnim.SetTrigger("FadeLoad");
        BackgroundSongAnim.SetTrigger("startGame");
        
    }
    /// <summary>
    /// This is the first-run choice. Besides saving the language, it resets the saved record to 0.
    /// languagePTBR does the same for PTBR.
    /// </summary>
    public void languageENG()
    {
        PlayerPrefs.SetString("language", "ENG");
        PlayerPrefs.SetInt("recordDistance", 0);
        languageCanvas.SetActive(false);
        mainMenuCanvas.SetActive(true);
    }
    public void languagePTBR()
    {
        PlayerPrefs.SetString("language", "PTBR");
        PlayerPrefs.SetInt("recordDistance", 0);

        languageCanvas.SetActive(false);
        mainMenuCanvas.SetActive(true);
    }
    public void SettingsShow()
    {
        languageCanvas.SetActive(false);
        mainMenuCanvas.SetActive(false);
        settingsCanvas.SetActive(true);
    }
    //Volta para o Canvas do menu principal
    public void SettingsBack()
    {
        languageCanvas.SetActive(false);
        mainMenuCanvas.SetActive(true);
        settingsCanvas.SetActive(false);

    }
    //Botões de troca de idioma**************
    public void SettingsLanguageENG()
    {
        // This only writes the preference, with no canvas change. Update picks it up on the next
        // frame and swaps the texts.
        PlayerPrefs.SetString("language", "ENG");
    }
    public void SettingsLanguagePTBR()
    {
        PlayerPrefs.SetString("language", "PTBR");
    }
    //Botão que reseta o progresso (Carteira e skins)
    public void ResetGame()
    {
        // Writes defaults for the progress keys. "null" for the language is neither PTBR nor ENG,
        // so after the reload Start shows the language canvas again.
        PlayerPrefs.SetInt("totalCoins", 0);
        PlayerPrefs.SetInt("totalDiamond", 0);
        PlayerPrefs.SetInt("recordDistance", 0);
        PlayerPrefs.SetString("language", "null");
        PlayerPrefs.SetString("audioCondition", "on");
        PlayerPrefs.SetInt("recordDistance", 0);
        PlayerPrefs.SetInt("playerId", 0);
        PlayerPrefs.SetInt("boardId", 0);

        // SceneManager.LoadScene completes on the next frame, so the skin keys below are still
        // reset before scene 0 starts.
        SceneManager.LoadScene(0);

        // A lock key set to 0 reads as not bought, because GameManager_SkinsSelection unlocks a
        // button only when its lockId holds 1.
        PlayerPrefs.SetInt("playerSkin1", 0);
        PlayerPrefs.SetInt("playerSkin2", 0);
        PlayerPrefs.SetInt("playerSkin3", 0);
        PlayerPrefs.SetInt("playerSkin4", 0);
        PlayerPrefs.SetInt("playerSkin5", 0);
        PlayerPrefs.SetInt("playerSkin6", 0);
        PlayerPrefs.SetInt("playerSkin7", 0);
        PlayerPrefs.SetInt("playerSkin8", 0);

        PlayerPrefs.SetInt("boardSkin1", 0);
        PlayerPrefs.SetInt("boardSkin2", 0);
        PlayerPrefs.SetInt("boardSkin3", 0);
        PlayerPrefs.SetInt("boardSkin4", 0);
        PlayerPrefs.SetInt("boardSkin5", 0);
        PlayerPrefs.SetInt("boardSkin6", 0);
        PlayerPrefs.SetInt("boardSkin7", 0);
        PlayerPrefs.SetInt("boardSkin8", 0);

    }


    //Botão que Mostra a tela de seleção de pranchas
    public void BoardScreen()
    {
        boardCanvas.SetActive(true);
        mainMenuCanvas.SetActive(false);
    }
    public void PlayerScreen()
    {
        playerCanvas.SetActive(true);
        mainMenuCanvas.SetActive(false);
    }
    //Sai do jogo************
    public void QuitGame()
    {
        Application.Quit();
    }

    //Animação de troca de Página
    public void ArrowRight()
    {
        arrowsAnimator.SetTrigger("rightA");
    }
    public void ArrowLeft()
    {
        arrowsAnimator.SetTrigger("leftA");
    }

    //Botão que ativa o canvas de créditos
    public void ShowCredits()
    {
        creditsCanvas.SetActive(true);
        settingsCanvas.SetActive(false);
    }

    //Desliga o áudio
    public void MuteAudio()
    {
        // Setting AudioFilesObj here applies the change at once. The on/off buttons are swapped by
        // Update on the next frame, from this key.
        PlayerPrefs.SetString("audioCondition", "off");
        AudioFilesObj.SetActive(false);
    }
    //Liga o áudio
    public void UnmuteAudio()
    {
        PlayerPrefs.SetString("audioCondition", "on");
        AudioFilesObj.SetActive(true);
    }

}
