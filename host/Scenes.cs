// The three scenes, built in code as the scripts expect them wired: 0 opening, 1 main menu, 2 in game.
// Every reference that no scene part needs gets a blank placeholder named after its field; art is blank.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    /// <summary>
    /// Animator time runs for three seconds in Opening before the state moves on to OpeningEnd
    /// without a trigger.
    /// </summary>
    public static void Opening()
    {
        Make("gameOpeningCanvas").AddComponent<Animator>().State("Opening", 3, "OpeningEnd").State("OpeningEnd");
        Fill(Make("openingController").AddComponent<GameManager_OpeningController>(), null);
    }

    public static void MainMenu()
    {
        // FadeLoad plays for one second of animation time and then rests in LoadScene; its trigger
        // works only from Idle, so pressing again during the fade does nothing.
        Make("fadeImage").AddComponent<Animator>().State("Idle").State("FadeLoad", 1, "LoadScene").State("LoadScene").Move("FadeLoad", "FadeLoad", "Idle");
        Make("selectionCanvas").AddComponent<Animator>().State("Page1").State("Page2").Move("rightA", "Page2").Move("leftA", "Page1");
        Animator song = Make("mainMenuBGSObj", Make("AudioFilesObj")).AddComponent<Animator>().State("Playing").State("startGame").Move("startGame", "startGame");
        foreach (string canvas in new[] { "languageCanvas", "mainMenuCanvas", "settingsCanvas", "creditsCanvas", "playerCanvas", "boardCanvas" })
        {
            // These start inactive, so Frame runs nothing under them and Screen lists none of them
            // until a script activates them; they are made early so that Fill gives fields of
            // these names the canvases themselves rather than placeholders.
            Make(canvas, null, false);
        }
        GameObject mainMenuCanvas = Find("mainMenuCanvas");
        foreach (string digit in new[] { "posicaoMilenal", "posicaoCentenal", "posicaoDecimal", "posicaoNumeral" })
        {
            // These are made before the Fill calls, so any field named like one of them gets this
            // object, which carries an Image whose sprite name Screen prints.
            Make(digit, mainMenuCanvas).AddComponent<Image>();
        }
        GameManager_MainMenu menu = Make("mainMenu").AddComponent<GameManager_MainMenu>();
        // Set by hand because Fill handles only GameObject and Text fields.
        menu.BackgroundSongAnim = song;
        // The Fill calls that name fields come first; Fill skips fields that are no longer null,
        // so these land under settingsCanvas and playerCanvas, and the last call, which names
        // none, puts every field still empty under mainMenuCanvas.
        Fill(menu, Find("settingsCanvas"), "settingsBackTXT", "resetGameTXT", "turnAudioOn", "turnAudioOff", "creditsButton", "creditosBotao");
        Fill(menu, Find("playerCanvas"), "leftArrow", "rightArrow");
        Fill(menu, mainMenuCanvas);
        GameManager_GambiarraNumeros numbers = menu.gameObject.AddComponent<GameManager_GambiarraNumeros>();
        numbers.playerPrefString = "totalCoins";
        // Sprite i is named after i, so digit 7 shows on the screen as the sprite name 7.
        numbers.numbers = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
        Fill(numbers, null);
        foreach (string kind in new[] { "player", "board" })
        {
            GameObject canvas = Find(kind + "Canvas"), cursor = Make(kind + "Cursor", canvas);
            for (int i = 0; i < 2; i++)
            {
                // Skin 0 costs 0 and starts with its button shown and its lock hidden; skin 1 sits
                // 300 units to the right, costs 10, starts with its lock shown, and its lockId is
                // its object name, such as playerSkin1.
                GameManager_SkinsSelection skin = Make(kind + "Skin" + i, canvas).AddComponent<GameManager_SkinsSelection>();
                skin.transform.position = new Vector3(300 * i, 0, 0);
                skin.iD = i;
                skin.costOfTheSkin = 10 * i;
                skin.lockId = i == 0 ? "" : skin.gameObject.name;
                skin.currentScene = canvas;
                skin.previousScene = mainMenuCanvas;
                skin.cursor = cursor;
                skin.thisButton = skin.gameObject;
                skin.lockIcon = Make(skin.gameObject.name + "Lock", canvas, i > 0);
                skin.skinButton = Make(skin.gameObject.name + "Button", canvas, i == 0);
            }
        }
    }

    public static void InGame()
    {
        // Objects under this inactive root are templates: while they stay here, Frame runs none of
        // their scripts, moves none of their bodies and tests none of their colliders.
        GameObject prefabs = Make("prefabs", null, false);
        GameObject camera = Make("mainCamera");
        camera.tag = "MainCamera";
        GameManager game = camera.AddComponent<GameManager>();
        camera.AddComponent<ColorCorrectionCurves>().enabled = false;
        game.clockAdd = 5;

        GameObject player = Make("playerMainObj"), controller = Make("playerControllerObj", player), jump = Make("playerJumpObj", controller);
        controller.AddComponent<Rigidbody>();
        controller.AddComponent<Animator>().State("Idle").State("Carving").Move("startCarving", "Carving");
        // Entering JumpA saves playerJumpref's local position and sets it to (0, 150, 0); after
        // 1.2 s of animation time the state returns to startState, which puts the saved position
        // back. The trigger works only from startState, so a jump cannot restart during a jump.
        jump.AddComponent<Animator>().State("startState").State("JumpA", 1.2f, "startState", Make("playerJumpref", jump).transform, new Vector3(0, 150, 0)).Move("JumpA", "JumpA", "startState");
        Make("playerDeathObj", controller).AddComponent<Animator>().State("Alive").State("Death", 0.5f, "PlayerDeadState").State("PlayerDeadState").Move("Death", "Death", "Alive");
        GameObject item = Make("playerItemObj", controller), collider = Make("playerColliderObj", controller);
        item.tag = "PlayerItem";
        // The coin trigger works from any state, but SetTrigger ignores it while the state is
        // already coin, so a second coin within half a second does not restart the animation.
        item.AddComponent<Animator>().State("Idle").State("coin", 0.5f, "Idle").Move("coin", "coin");
        collider.tag = "Player";
        // Two boxes touch when the centres differ on every axis by less than half their summed
        // sizes; against a 100 unit obstruction box, that means an x difference under 75.
        collider.AddComponent<BoxCollider>().size = new Vector3(50, 50, 50);
        GameObject carve = Make("playerCarveObj", controller);
        TouchControllManager touch = player.AddComponent<TouchControllManager>();
        // Disabled, so it neither starts nor updates until a script enables it; the tests expect
        // the first touch to do that.
        touch.enabled = false;
        touch.speedValueCalculated = 250;
        touch.animSpeed = 1;
        Fill(touch, controller);
        Fill(player.AddComponent<PlayerManager>(), controller);
        PlayerManager_CollisionManager collisions = collider.AddComponent<PlayerManager_CollisionManager>();
        collisions.playerDeathSpeed = -1500;
        Fill(collisions, controller);
        PlayerManager_SkinsManager skins = player.AddComponent<PlayerManager_SkinsManager>();
        skins.playerRef = skins.boardRef = carve;
        skins.playerSkins = new[] { Make("playerSkin0", prefabs), Make("playerSkin1", prefabs) };
        skins.boardSkins = new[] { Make("boardSkin0", prefabs), Make("boardSkin1", prefabs) };

        Make("groundRef").AddComponent<Animator>().State("Idle").State("Scroll").Move("startScroll", "Scroll");
        // The scene opens in Black, and only a FadeIn trigger from Black starts the one second
        // fade to Clear; quit and retry work from any state and end a second later in their
        // LoadScene states.
        Make("fadeImage").AddComponent<Animator>().State("Black").State("FadeIn", 1, "Clear").State("Clear").Move("FadeIn", "FadeIn", "Black")
            .State("FadeOut_Quit", 1, "FadeOut_Quit_LoadScene").State("FadeOut_Quit_LoadScene").Move("quit", "FadeOut_Quit")
            .State("FadeOut_Retry", 1, "FadeOut_Retry_LoadScene").State("FadeOut_Retry_LoadScene").Move("retry", "FadeOut_Retry");
        game.snowball = Make("snowball", prefabs);
        game.snowball.AddComponent<Rigidbody>();
        game.snowball.AddComponent<GameManager_SnowballController>().Speed = -2000;
        GameObject obstruction = Make("obstruction", prefabs), coin = Make("coin", prefabs);
        obstruction.transform.position = new Vector3(1500, 0, 0);
        obstruction.AddComponent<Rigidbody>();
        obstruction.AddComponent<Objects_ObstructionsManager>().setSpeed = 500;
        // The jump box sits at y 150, the height JumpA holds playerJumpref at; the Obstruction box
        // sits at ground level.
        Box(Make("Obstruction", obstruction), 0).tag = "Obstruction";
        Box(Make("ObstructionJump", obstruction), 150).tag = "ObstructionJump";
        coin.AddComponent<Rigidbody>();
        Objects_CoinManager coinManager = coin.AddComponent<Objects_CoinManager>();
        coinManager.setSpeed = 500;
        coinManager.rotateSpeed = 90;
        Box(coin, 0);
        game.objectsPath = new[] { obstruction, coin };
        GameObject inGameUI = Make("inGameUI"), gameOverUI = Make("gameOverUI", null, false), audioFiles = Make("audioFiles");
        Make("distanceTotalENG", Make("textBoxENG", inGameUI)).AddComponent<Text>();
        Make("distanceTotalPTBR", Make("textBoxPTBR", inGameUI)).AddComponent<Text>();
        foreach (string label in new[] { "novoRecordObj", "newRecordObj", "noNewRecordObjPTBR", "noNewRecordObjENG" })
        {
            Make(label, gameOverUI, false);
        }
        // As in the menu, these seven fields go under the inactive gameOverUI first, so the later
        // Fill that names no fields puts the rest under inGameUI.
        Fill(game, gameOverUI, "distanceGameOver", "jumpSumFinal", "coinsCought", "diamondsCought", "currentRecord", "retryButton", "quitButton");
        Make("BgMusicObj", audioFiles, false);
        GameObject coinAudio = Make("coinAudioObj", audioFiles);
        coinAudio.tag = "Coin";
        coinAudio.AddComponent<AudioSource>();
        Make("unpauseButton", null, false);
        // Set before Fill because the field name differs in case from playerControllerObj, so Find
        // would not match it and Fill would make a placeholder instead.
        game.playerControllerOBJ = controller;
        Fill(game, inGameUI);
        Fill(camera.AddComponent<GameManager_ChargeBarAnim>(), inGameUI);
        Fill(camera.AddComponent<GameManager_AudioManagerInGame>(), audioFiles);

    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // A null parent leaves the object at the root; an inactive object also hides all its
        // children from Frame and Screen.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Returns the first object with that name in the loaded scene, or null, in which case Fill
    /// makes a placeholder.
    /// </summary>
    static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);

    // A 100 unit box collider at height y, where what comes enters the screen.
    static GameObject Box(GameObject box, float y)
    {
        box.transform.position = new Vector3(1500, y, 0);
        box.AddComponent<BoxCollider>().size = new Vector3(100, 100, 100);
        return box;
    }

    // Gives each empty GameObject and Text field of the script (only the named ones, when names are given) the scene's
    // object of that name, shared by every script that reaches it, or else a blank placeholder named after the field under parent.
    static void Fill(MonoBehaviour script, GameObject parent, params string[] names)
    {
        // Only fields that are still null are changed, so values set by hand or by an earlier Fill
        // are kept; a listed name that matches no field is ignored, and fields of other types stay
        // null.
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.GetValue(script) == null && (names.Length == 0 || names.Contains(f.Name))))
        {
            if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Text))
            {
                GameObject found = Find(field.Name) ?? Make(field.Name, parent);
                // A Text field gets the found object's Text, or a new one; a Text field named
                // coinTotal, for example, shows on the screen as coinTotal: followed by its text.
                field.SetValue(script, field.FieldType == typeof(Text) ? found.GetComponent<Text>() ?? found.AddComponent<Text>() : found);
            }
        }
    }
}
