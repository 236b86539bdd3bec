/*
 * Each test drives scene 2 through the typed commands of Program.Do, with a fresh game built by
 * the Game constructor. Ride sets the language preference, skips the opening, starts from the
 * menu, waits for the fade and the load, keeps the new GameManager and gives the first touch. The
 * tests then set GameManager fields by hand and place copies of objectsPath entries with Comes, so
 * that they control what comes and when. Because Engine is static and shared, each test depends on
 * that reset.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class InGameTests : Game
{
    /// <summary>
    /// Set by Ride to the GameManager of the scene it loads; after a retry it still points to the
    /// old one, which the retry test checks.
    /// </summary>
    GameManager game;

    // A language chosen, the game opened from the menu, and the first touch.
    string Ride(string language = "ENG", string firstTouch = "hold 1")
    {
        PlayerPrefs.SetString("language", language);
        // The 1.1 s wait covers the menu fade's one second FadeLoad state and the load that
        // follows it.
        Do("click skipIntro", "click StartGame", "wait 1.1");
        game = Get("mainCamera").GetComponent<GameManager>();
        return Do(firstTouch);
    }

    static float RiderX => Get("playerControllerObj").transform.position.x;

    static string State(string animator) => Get(animator).GetComponent<Animator>().state;

    // What comes from objectsPath (0 an obstruction, 1 a coin), placed at x.
    GameObject Comes(int path, float x) => Object.Instantiate(game.objectsPath[path], new Vector3(x, 0, 0), Quaternion.identity);

    /// <summary>
    /// Only active objects count, so the templates under the inactive prefabs root are never
    /// included.
    /// </summary>
    static int Count<T>() => Engine.scene.Count(o => o.activeInHierarchy && o.GetComponent<T>() != null);

    [Fact]
    public void TheChosenSkinsAreWorn()
    {
        PlayerPrefs.SetInt("playerId", 1);
        PlayerPrefs.SetInt("boardId", 1);
        string screen = Ride();
        Assert.Contains("playerSkin1(Clone)", screen);
        Assert.Contains("boardSkin1(Clone)", screen);
    }

    [Fact]
    public void TheFirstTouchStartsTheRideHoldingCarvesReleasingJumpsAndTheDistanceShows()
    {
        Ride("ENG", "wait 1");
        Assert.False(game.gameStarted || Get("playerMainObj").GetComponent<TouchControllManager>().enabled);
        Do("hold 0.5");
        Assert.True(game.gameStarted && Get("playerMainObj").GetComponent<TouchControllManager>().enabled);
        // 150 is the local height the JumpA state holds playerJumpref at in Scenes.
        Assert.Equal(new[] { "Scroll", "FadeIn", "JumpA" }, new[] { State("groundRef"), State("fadeImage"), State("playerJumpObj") });
        Assert.Equal(150, Get("playerColliderObj").transform.position.y);
        Assert.Equal(RiderX, Get("playerItemObj").transform.position.x);
        Do("wait 1.5");
        float drifted = RiderX;
        // With no touch after the first hold, the rider is expected to drift left of x 0.
        Assert.True(drifted < 0);
        string screen = Do("hold 1");
        Assert.True(RiderX > drifted);
        Assert.True(game.distanceTravelled > 2);
        Assert.Contains("distanceTotalENG: " + Mathf.RoundToInt(game.distanceTravelled) + " meters", screen);
    }

    [Fact]
    public void ObstructionsCoinsAndSnowballsComeMoveLeftGoAndStopWhenTheRunIsLost()
    {
        Ride();
        // A clockCounter below one frame's time makes the first object come on the next frame; the
        // other tests set it high and place objects themselves.
        game.clockCounter = 0.01f;
        Do("wait 0.02");
        Assert.Equal(1, Count<Objects_ObstructionsManager>() + Count<Objects_CoinManager>());
        Do("wait 4.9");
        Assert.Equal(1, Count<Objects_ObstructionsManager>() + Count<Objects_CoinManager>());
        Do("wait 0.2");
        Assert.Equal(2, Count<Objects_ObstructionsManager>() + Count<Objects_CoinManager>());
        Assert.InRange(Count<GameManager_SnowballController>(), 20, 25);
        // With frames halved, 0.3 s is 30 frames; the test expects the copies at x -3400 to be
        // gone by then, showing that speed follows Time.deltaTime rather than frame count.
        Engine.frameTime = 0.01f; // on a device twice as fast, they move as fast
        GameObject[] leaving = { Comes(0, -3400), Comes(1, -3400) };
        Do("wait 0.3");
        Assert.All(leaving, o => Assert.DoesNotContain(o, Engine.scene));
        Do("wait 3");
        Assert.True(game.playerLose);
        // Once the run is lost, the x of every clone is expected to stay the same through another
        // second.
        float[] stopped = Engine.scene.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.transform.position.x).ToArray();
        Do("wait 1");
        Assert.Equal(stopped, Engine.scene.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.transform.position.x).ToArray());
    }

    [Fact]
    public void ACoinTouchedAndAHoldOf10SecondsEachAddACoin()
    {
        Ride();
        game.clockCounter = 100;
        Do("wait 1.3");
        // The coin starts 200 units ahead and moves left at the setSpeed of 500 given in Scenes,
        // so the next wait gives it time to reach the rider's box.
        Comes(1, RiderX + 200);
        Assert.Contains("coinTotal: 1", Do("wait 1"));
        Assert.Equal(0, Count<Objects_CoinManager>());
        // Each hold command ends with one released frame, so these are separate holds; a 9 s hold
        // is expected to reach bar9r but not bar10 or a coin.
        string charged = Do("hold 9");
        Assert.Contains("bar9r", charged);
        Assert.DoesNotContain("bar10", charged);
        Assert.Contains("coinTotal: 1", charged);
        Assert.DoesNotContain("bar1l", Do("hold 0.2"));
        Assert.Contains("coinTotal: 2", Do("hold 10"));
        Assert.Equal("coin", State("playerItemObj"));
    }

    [Fact]
    public void ClearingAnObstructionCountsAJumpAndTheTenthAddsACoin()
    {
        Ride();
        game.clockCounter = 100;
        // Starting at 9 makes the cleared obstruction the tenth jump, which is expected to add a
        // coin and reset jumpSum to 0.
        game.jumpSum = 9;
        Do("wait 1.3");
        Comes(0, RiderX + 200);
        // One held frame and then a release makes the jump; the 1.5 s wait lets the obstruction
        // pass under the rider.
        Do("hold 0.02", "wait 1.5");
        Assert.False(game.playerDead);
        Assert.Equal(1, game.totalJumpSum);
        Assert.Equal(1, game.coinsSum);
        Assert.Equal(0, game.jumpSum);
    }

    [Fact]
    public void EveryHundredSecondsHeldAddADiamond()
    {
        Ride();
        game.clockCounter = 1000;
        // The 99 s and 1 s holds are expected to add up to the first hundred seconds and so to the
        // first diamond.
        Assert.Contains("diamondTotal: 0", Do("hold 99"));
        Assert.Contains("diamondTotal: 1", Do("hold 1"));
    }

    [Fact]
    public void HittingAnObstructionEndsTheRunWithTheGameOverScreenAndANewRecord()
    {
        // A stored record of 1 makes the 2 m run a new record.
        PlayerPrefs.SetInt("recordDistance", 1);
        Ride("PTBR");
        game.clockCounter = 100;
        Assert.Contains("distanceTotalPTBR: 2 metros", Do("wait 1.3"));
        Comes(0, RiderX + 100);
        Do("wait 0.5");
        // Right after the hit the rider is dead but the run is not yet lost; the loss follows the
        // death animation.
        Assert.True(game.playerDead && !game.playerLose);
        Assert.Equal("Death", State("playerDeathObj"));
        Do("hold 0.5");
        Assert.False(Get("playerSkin").activeSelf);
        string over = Do("wait 2.5");
        Assert.True(game.playerLose);
        Assert.True(RiderX <= -3000);
        Assert.Contains("distanceGameOver: 2", over);
        Assert.Contains("coinsCought: 0", over);
        Assert.Contains("diamondsCought: 0", over);
        Assert.Contains("jumpSumFinal: 0", over);
        Assert.Contains("currentRecord: 2", over);
        Assert.Contains("novoRecordObj", over);
        Assert.Contains("retryButton: TENTAR", over);
        Assert.Equal(2, PlayerPrefs.GetInt("recordDistance"));
        Assert.Equal(2, PlayerPrefs.GetInt("distanceRounded"));
        Assert.True(Get("mainCamera").GetComponent<ColorCorrectionCurves>().enabled);
    }

    [Fact]
    public void DriftingBackEndsTheRunWithoutANewRecord()
    {
        PlayerPrefs.SetInt("recordDistance", 100);
        // Set before Ride so that the whole run uses the shorter frames.
        Engine.frameTime = 0.01f; // on a device twice as fast, the rider drifts back as fast
        Ride();
        string over = Do("wait 8");
        Assert.True(game.playerDead && game.playerLose);
        Assert.Contains("noNewRecordObjENG", over);
        Assert.Contains("currentRecord: 100", over);
        Assert.Equal(100, PlayerPrefs.GetInt("recordDistance"));
    }

    [Fact]
    public void PauseStopsTheGameTimeAndUnpauseResumesIt()
    {
        Ride();
        game.clockCounter = 100;
        // Escape acts on the next frame, so a one-frame wait is needed before the unpause button
        // shows.
        Assert.Contains("unpauseButton", Do("key Escape", "wait 0.02"));
        float paused = game.distanceTravelled;
        Do("wait 1");
        // Frame multiplies frameTime by Time.timeScale, so at scale 0 every deltaTime is 0 and the
        // distance cannot grow.
        Assert.Equal(paused, game.distanceTravelled);
        Do("key Escape", "wait 1");
        Assert.True(game.distanceTravelled > paused);
        Do("click GamePause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.DoesNotContain("unpauseButton", Do("click GameUnpause"));
        Assert.Equal(1, Time.timeScale);
        Do("key Return", "wait 0.02");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RetryAndQuitAddTheRunsCoinsToTheTotalsAndOpenTheGameOrTheMenu()
    {
        PlayerPrefs.SetInt("totalCoins", 5);
        Ride();
        game.clockCounter = 100;
        Do("wait 1.3");
        Comes(1, RiderX + 200);
        // The coin adds 1 to the stored 5; restarting is expected to save both the total and the
        // rounded distance as the record.
        Do("wait 1", "click GameRestart");
        Assert.Equal(6, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(Mathf.RoundToInt(game.distanceTravelled), PlayerPrefs.GetInt("recordDistance"));
        Assert.StartsWith("scene 2", Do("wait 1.1"));
        Assert.NotSame(game, Get("mainCamera").GetComponent<GameManager>());
        // GameQuit leads to scene 1 through a fade; the extra frame lets the menu write the total
        // coins text.
        Assert.StartsWith("scene 1", Do("click GameQuit", "wait 1.1"));
        Assert.Contains("totalCoinsTXT: 6", Do("wait 0.02"));
    }
}
