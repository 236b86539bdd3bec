/*
 * Tests the main menu through the Game harness. Each test seeds PlayerPrefs, drives the program
 * with Do commands such as "click", "wait" and "hold", and checks three things: the returned text
 * dump, objects fetched by Get, and the PlayerPrefs the menu writes back. Menu stores a language
 * before clicking skipIntro, so most tests begin on the menu in that language. Program.Start
 * reruns the program on the same PlayerPrefs to check what persists.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Game
{
    static string Menu(string language)
    {
        PlayerPrefs.SetString("language", language);
        return Do("click skipIntro");
    }

    /// <summary>
    /// Joins the sprite names of the four position images in this fixed order, so a total of 1234
    /// reads "1234" when each sprite is named after its digit.
    /// </summary>
    static string Digits() => string.Concat(new[] { "posicaoMilenal", "posicaoCentenal", "posicaoDecimal", "posicaoNumeral" }.Select(d => Get(d).GetComponent<Image>().sprite.name));

    [Fact]
    public void TheFirstRunAsksForTheLanguageAndLaterRunsGoStraightToTheMenu()
    {
        PlayerPrefs.SetInt("recordDistance", 7);
        Assert.Contains("languageCanvas", Do("click skipIntro"));
        string menu = Do("click languageENG");
        Assert.DoesNotContain("languageCanvas", menu);
        Assert.Contains("mainMenuCanvas", menu);
        Assert.Equal("ENG", PlayerPrefs.GetString("language"));
        // Choosing the language on the first run also zeroes recordDistance, which was seeded as
        // 7.
        Assert.Equal(0, PlayerPrefs.GetInt("recordDistance"));
        // Restarting keeps the saved language, so the second skipIntro must not show the language
        // screen.
        Program.Start();
        Assert.DoesNotContain("languageCanvas", Do("click skipIntro"));
    }

    [Fact]
    public void TheMenuSpeaksTheChosenLanguageAndShowsTheTotals()
    {
        PlayerPrefs.SetInt("totalCoins", 1234);
        PlayerPrefs.SetInt("totalDiamond", 5);
        PlayerPrefs.SetInt("recordDistance", 42);
        string menu = Menu("PTBR");
        Assert.Contains("startGameTXT: Começar o jogo", menu);
        Assert.Contains("totalCoinsTXT: 1234", menu);
        // Under PTBR these two labels are still expected with the English words "Diamonds:" and
        // "Record:".
        Assert.Contains("totalDiamonsTXT: Diamonds: 5", menu);
        Assert.Contains("currentRecordTXT: Record: 42", menu);
        Assert.Contains("recordeTxt", menu);
        // The Portuguese credits button is shown and the English one hidden.
        Assert.True(Get("creditosBotao").activeSelf && !Get("creditsButton").activeSelf);
        Assert.Equal("1234", Digits());
    }

    [Fact]
    public void TheDigitsShowAnyFigureFrom0To9999()
    {
        Menu("ENG");
        // Covers all 10000 values; the 0.02 wait gives the menu time to redraw. ToString("0000")
        // pads, so 7 is expected as "0007".
        for (int coins = 0; coins <= 9999; coins++)
        {
            PlayerPrefs.SetInt("totalCoins", coins);
            Do("wait 0.02");
            Assert.Equal(coins.ToString("0000"), Digits());
        }
    }

    [Fact]
    public void SettingsSwitchTheLanguageAtOnceAndKeepIt()
    {
        Menu("ENG");
        Assert.Contains("settingsBackTXT: Back", Do("click SettingsShow"));
        // The back label changes while the settings screen is still open, without leaving it.
        Assert.Contains("settingsBackTXT: Voltar", Do("click SettingsLanguagePTBR"));
        Assert.Contains("startGameTXT: Começar o jogo", Do("click SettingsBack"));
        // settingsCanvas is only gone after a short wait following SettingsBack.
        Assert.DoesNotContain("settingsCanvas", Do("wait 0.02"));
        Assert.Equal("PTBR", PlayerPrefs.GetString("language"));
        // Do runs several commands in the order given.
        Do("click SettingsShow", "click SettingsLanguageENG");
        Assert.Equal("ENG", PlayerPrefs.GetString("language"));
    }

    [Fact]
    public void ShowCreditsOpensTheCredits()
    {
        Menu("ENG");
        Assert.Contains("creditsCanvas", Do("click SettingsShow", "click ShowCredits"));
    }

    [Fact]
    public void TheSoundSettingIsSavedAndFollowedInTheMenuAndInGame()
    {
        Menu("ENG");
        Assert.Contains("AudioFilesObj", Do("click SettingsShow"));
        string muted = Do("click MuteAudio");
        Assert.Equal("off", PlayerPrefs.GetString("audioCondition"));
        // Muting removes AudioFilesObj and swaps the visible button to turnAudioOn.
        Assert.DoesNotContain("AudioFilesObj", muted);
        Assert.Contains("turnAudioOn", muted);
        Assert.Contains("turnAudioOff", Do("click UnmuteAudio"));
        Assert.Contains("AudioFilesObj", Do("wait 0.02"));
        // The 1.1 s wait outlasts the fade to scene 2, where the muted setting must leave
        // audioFiles out and both in-game audio objects inactive.
        string game = Do("click MuteAudio", "click SettingsBack", "click StartGame", "wait 1.1", "hold 1");
        Assert.StartsWith("scene 2", game);
        Assert.DoesNotContain("audioFiles", game);
        Assert.False(Get("DistanceAudio").activeSelf || Get("ChargeAudio").activeSelf);
    }

    [Fact]
    public void ResetGameForgetsEverythingAndGoesBackToTheOpening()
    {
        foreach (string key in new[] { "totalCoins", "totalDiamond", "recordDistance", "playerId", "boardId", "playerSkin1", "boardSkin8" })
        {
            PlayerPrefs.SetInt(key, 1);
        }
        PlayerPrefs.SetString("audioCondition", "off");
        Menu("ENG");
        // ResetGame lands on scene 0, the opening, not the menu.
        Assert.StartsWith("scene 0", Do("click SettingsShow", "click ResetGame"));
        // The language is reset to the literal text "null", which leads the next run back to the
        // language screen.
        Assert.Equal("null", PlayerPrefs.GetString("language"));
        Assert.Equal("on", PlayerPrefs.GetString("audioCondition"));
        Assert.All(new[] { "totalCoins", "totalDiamond", "recordDistance", "playerId", "boardId", "playerSkin1", "boardSkin8" }, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
    }

    [Fact]
    public void QuitGameEndsTheProgram()
    {
        Menu("ENG");
        Do("click QuitGame");
        // Engine.quit is the flag the harness sets when the program asks to quit.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void StartGameFadesOutAndOpensTheGame()
    {
        Menu("ENG");
        Assert.StartsWith("scene 1", Do("click StartGame"));
        // Scene 1 stays loaded while the fade animation runs; the game scene follows after about a
        // second.
        Assert.Equal("FadeLoad", Get("fadeImage").GetComponent<Animator>().state);
        Assert.StartsWith("scene 2", Do("wait 1.1"));
    }

    [Fact]
    public void ThePickersOpenTurnTheirPagesAndGoBack()
    {
        Menu("ENG");
        Assert.Contains("playerCanvas", Do("click PlayerScreen"));
        // The selection canvas animator state names the page shown.
        Animator pages = Get("selectionCanvas").GetComponent<Animator>();
        Do("click ArrowRight");
        Assert.Equal("Page2", pages.state);
        Do("click ArrowLeft");
        Assert.Equal("Page1", pages.state);
        Assert.Contains("mainMenuCanvas", Do("click BackButton"));
        string boards = Do("click BoardScreen");
        Assert.Contains("boardCanvas", boards);
        // Opening a picker hides the main menu canvas.
        Assert.DoesNotContain("mainMenuCanvas", boards);
    }

    [Fact]
    public void ASkinIsBoughtWithCoinsAndChosen()
    {
        // 12 coins leave 2 after the purchase below, so the skin costs 10.
        PlayerPrefs.SetInt("totalCoins", 12);
        Menu("ENG");
        string bought = Do("click PlayerScreen", "click UnlockSkin playerSkin1");
        Assert.Contains("playerSkin1Button", bought);
        Assert.DoesNotContain("playerSkin1Lock", bought);
        Assert.Equal(2, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("playerSkin1"));
        Do("click SetId_Player playerSkin1");
        Assert.Equal(1, PlayerPrefs.GetInt("playerId"));
        // Selecting the skin moves the player cursor to x = 300.
        Assert.Equal(300, Get("playerCursor").transform.position.x);
        // Board skin 1 can be chosen here without a purchase step.
        Do("click BackButton", "click BoardScreen", "click SetId_Board boardSkin1");
        Assert.Equal(1, PlayerPrefs.GetInt("boardId"));
        // Restart to show the unlocked skin stays unlocked.
        Program.Start();
        Assert.Contains("playerSkin1Button", Do("click skipIntro", "click PlayerScreen"));
    }

    [Fact]
    public void ASkinStaysLockedWhenTheCoinsDoNotCoverItsCost()
    {
        // 9 is one short of the cost of 10, so nothing changes.
        PlayerPrefs.SetInt("totalCoins", 9);
        Menu("ENG");
        string locked = Do("click PlayerScreen", "click UnlockSkin playerSkin1");
        Assert.Contains("playerSkin1Lock", locked);
        Assert.Equal(9, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("playerSkin1"));
    }
}
