/*
 * Runs the game's scripts frame by frame and checks what a player would see. Each check resets
 * state with Install or Fresh, reaches a scene through Menu, Game or Shop, then acts by calling
 * button handlers, holding the input or reporting contacts through Program.Touch and Program.Land.
 * It then reads saved preferences, labels, panel visibility and console text. Output captures that
 * text, which is how opened links, ads and leaderboard reports are observed. Preferences and
 * static flags outlive each check, so every one begins by clearing them and none run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, as they do in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // A fresh install in a new process: nothing saved, no one signed in, the menu loaded.
    static void Install()
    {
        // Clearing every key makes the menu's first-start logic write its defaults again on the
        // next frame.
        PlayerPrefs.DeleteAll();
        // A new Local platform starts signed out, and LeaderboardGetsTheModesBestOnceSignedIn
        // relies on sign-in happening only once a frame runs.
        Social.Active = new Local();
        // This static flag is not cleared by reloading a scene, so it is reset by hand to stop one
        // check leaking into the next.
        GameManager.gameStarted = false;
        // Scenes must be registered before any of them can be loaded by name.
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
    }

    // The same, up to the menu's first frame.
    static void Fresh()
    {
        Install();
        // One frame lets the menu's startup code run, so the defaults exist before anything reads
        // them.
        Program.Run(1);
    }

    /// <summary>
    /// Reloads the menu but keeps preferences, so keys a check has just set are read at startup the
    /// way a returning player's saved values would be.
    /// </summary>
    static void Menu()
    {
        SceneManager.LoadScene("MainMenu");
        Program.Run(1);
    }

    // A later game, past the manual, in the given mode.
    static GameObject Game(int easyMode)
    {
        Fresh();
        // Manual 0 skips the pause that FirstGameWaitsForTheManualAndLaterGamesStartAtOnce shows
        // for a first game.
        PlayerPrefs.SetInt(NamingSpaces.manual, 0);
        // Easy mode 1 allows one extra jump in the air and 0 allows none, as
        // EasyModeAllowsOneJumpInTheAirToughNoneAndLandingRestores checks.
        PlayerPrefs.SetInt(NamingSpaces.easyMode, easyMode);
        Buttons().playgame();
        Program.Run(1);
        return GameObject.Find("Player");
    }

    static void Die()
    {
        // Fifteen frames is enough for the game over panel to appear:
        // GameOverShowsTheScoreAndSavesOnlyANewBest finds it still hidden after 5 frames and shown
        // after 10 more.
        Program.Touch(GameObject.Find("KillZone"), GameObject.Find("Player"));
        Program.Run(15);
    }

    static AllButtonsScript Buttons()
    {
        // The handlers live on the object named Buttons, which each scene load replaces, so it is
        // looked up again after every load.
        return Program.Find<AllButtonsScript>("Buttons");
    }

    static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    static GameObject[] Tagged(string tag)
    {
        // Tagged objects are found through their BoxCollider2D, so a tagged object without one is
        // not counted.
        return UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.tag == tag).Select(c => c.gameObject).ToArray();
    }

    static GameObject[] Platforms()
    {
        // A platform is any object carrying OnPlatformHit; other checks use its children by index
        // 0, 1 and 2.
        return UnityEngine.Object.FindObjectsOfType<OnPlatformHit>().Select(p => p.gameObject).ToArray();
    }

    static string Output(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter said = new StringWriter();
        Console.SetOut(said);
        try
        {
            act();
        }
        finally
        {
            // Restoring in finally means a failing action cannot leave later output going into
            // this buffer.
            Console.SetOut(console);
        }
        return said.ToString();
    }

    [Fact]
    public void ExamplePlaysASessionToTheEnd()
    {
        Install();
        string said = Output(() => Program.Main(new[] { "40" }));
        // By the release rule in ChargeBouncesAndTheReleaseGivesItsForce, force is (power − 5,
        // power + 15), so 47 and 67 both mean a charge of 52.
        Assert.Contains("force (47.0, 67.0), clip jump", said);
        Assert.Contains("Landed: score 1, clip land1", said);
        Assert.Contains("Game over shown: score 1, best 1, new best shown", said);
        Assert.Contains("MainMenu: Home", said);
    }

    [Fact]
    public void FirstStartWritesDefaultsOnceAndAsksForARatingAfterFiveDeaths()
    {
        Fresh();
        // A first start sets all six of these keys to 1.
        foreach (string key in new[] { NamingSpaces.char1, NamingSpaces.ch1, NamingSpaces.soundOn, NamingSpaces.easyMode, NamingSpaces.manual, NamingSpaces.isREnabled })
        {
            Assert.Equal(1, Pref(key));
        }
        // This saved number is the count of games between ads, as
        // RestartAndHomeShowTheAdEveryFewGames uses it.
        Assert.InRange(Pref(NamingSpaces.ARandon), 3, 6);
        Assert.Equal("hidden", Program.Shown("RatingPanel"));

        // Setting easy mode to 0 and finding it still 0 after the reload shows the defaults are
        // written only once.
        PlayerPrefs.SetInt(NamingSpaces.easyMode, 0);
        // The counter goes up by one per death, so 5 here stands for five deaths; showing the
        // panel resets it to 0.
        PlayerPrefs.SetInt(NamingSpaces.showRat, 5);
        Menu();
        Assert.Equal(0, Pref(NamingSpaces.easyMode));
        Assert.Equal("shown", Program.Shown("RatingPanel"));
        Assert.Equal(0, Pref(NamingSpaces.showRat));

        // With prompts switched off, the panel stays hidden even after five deaths.
        PlayerPrefs.SetInt(NamingSpaces.isREnabled, 0);
        PlayerPrefs.SetInt(NamingSpaces.showRat, 5);
        Menu();
        Assert.Equal("hidden", Program.Shown("RatingPanel"));
    }

    [Fact]
    public void RatingPanelButtons()
    {
        Fresh();
        GameObject panel = GameObject.Find("RatingPanel");
        panel.SetActive(true);
        // Rating opens the store page, turns prompts off and closes the panel.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Output(Buttons().rateUs));
        Assert.Equal(0, Pref(NamingSpaces.isREnabled));
        Assert.False(panel.activeSelf);

        PlayerPrefs.SetInt(NamingSpaces.isREnabled, 1);
        panel.SetActive(true);
        // The close button only hides the panel and leaves prompts on.
        Buttons().goRating();
        Assert.Equal(1, Pref(NamingSpaces.isREnabled));
        Assert.False(panel.activeSelf);

        panel.SetActive(true);
        // Already rated turns prompts off just as rating does.
        Buttons().alreadyRated();
        Assert.Equal(0, Pref(NamingSpaces.isREnabled));
        Assert.False(panel.activeSelf);

        Assert.Contains("OpenURL https://policy.example/", Output(Buttons().showPrivacy));
    }

    [Fact]
    public void SoundSwitchSilencesTheButtons()
    {
        Fresh();
        Buttons().heroPanel();
        // Opening the hero panel plays the click sound while sound is on.
        Assert.True(Program.Find<AudioSource>("Click").isPlaying);

        Menu();
        AudioSource click = Program.Find<AudioSource>("Click");
        Buttons().onOffSound();
        Assert.Equal(0, Pref(NamingSpaces.soundOn));
        Buttons().heroPanel();
        // While sound is off, the click source stays silent.
        Assert.False(click.isPlaying);
        Buttons().onOffSound();
        Assert.Equal(1, Pref(NamingSpaces.soundOn));
        // Turning sound back on plays the click at once.
        Assert.True(click.isPlaying);
    }

    [Fact]
    public void ModeSwitchTogglesAndTheLabelsFollow()
    {
        Fresh();
        Buttons().enableDisableTough();
        Assert.Equal(0, Pref(NamingSpaces.easyMode));
        // The label is written from the saved mode, so it still reads tough after the reload.
        Assert.Equal("In Tough Mode", Program.Label("Mode"));
        Menu();
        Assert.Equal("In Tough Mode", Program.Label("Mode"));
        Buttons().enableDisableTough();
        Assert.Equal(1, Pref(NamingSpaces.easyMode));
        Assert.Equal("In Easy Mode", Program.Label("Mode"));
    }

    [Fact]
    public void PlayLoadsTheGame()
    {
        Fresh();
        Buttons().playgame();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HeroPanelShowsTheShopAndClosesOnATapOutside()
    {
        Fresh();
        // With 7 cherries and hero 3 owned, the shop shows empty prices for owned heroes 1 and 3
        // and prices for 2 and 4. Buying hero 3 costs 20, as
        // BuyingAHeroTakesItsPriceFromWhatIsLeft shows.
        PlayerPrefs.SetInt(NamingSpaces.cherry, 7);
        PlayerPrefs.SetInt(NamingSpaces.ch3, 1);
        Menu();
        Buttons().heroPanel();
        Program.Run(1);
        GameObject panel = GameObject.Find("HeroPanel");
        Assert.True(panel.activeSelf);
        Assert.Equal("hPanelCome", panel.GetComponent<Animator>().state);
        Assert.Equal("7", Program.Label("Cherries"));
        Assert.Equal(new[] { "", "10", "", "30" }, new[] { 1, 2, 3, 4 }.Select(i => Program.Label("Price" + i)));
        Assert.False(GameObject.Find("CherryIcon3").activeSelf);
        Assert.True(GameObject.Find("CherryIcon2").activeSelf);

        // A tap at 540, 960 lands inside the panel and leaves it open.
        Input.mousePosition = new Vector3(540, 960, 0);
        Program.Hold(1);
        Assert.Same(panel, GameObject.Find("HeroPanel"));
        Assert.True(panel.activeSelf);

        Input.mousePosition = new Vector3(0, 0, 0);
        Program.Hold(1);
        // After a tap at the origin, the panel found is a new object that starts hidden, so the
        // tap outside rebuilds the menu rather than just hiding the old panel.
        Assert.NotSame(panel, GameObject.Find("HeroPanel"));
        Assert.False(GameObject.Find("HeroPanel").activeSelf);
    }

    /// <summary>
    /// Reloading after setting cherries lets the panel read the new count, and the extra frame
    /// fills in its labels.
    /// </summary>
    static void Shop(int cherries)
    {
        PlayerPrefs.SetInt(NamingSpaces.cherry, cherries);
        Menu();
        Buttons().heroPanel();
        Program.Run(1);
    }

    [Fact]
    public void BuyingAHeroTakesItsPriceFromWhatIsLeft()
    {
        Fresh();
        Shop(40);
        // Hero 4 costs 30, so 40 leaves 10, which then pays exactly for hero 2, leaving 0.
        Program.Find<ForUnlockingButtons>("HeroButton4").OnCickUnloackingButton();
        Assert.Equal(10, Pref(NamingSpaces.cherry));
        Assert.Equal(1, Pref(NamingSpaces.ch4));
        Assert.Equal("", Program.Label("Price4"));
        Program.Find<ForUnlockingButtons>("HeroButton2").OnCickUnloackingButton();
        Assert.Equal(0, Pref(NamingSpaces.cherry));
        Assert.Equal(1, Pref(NamingSpaces.ch2));

        Shop(19);
        // 19 is below the price of 20, so the purchase is refused and the cherries, ownership and
        // price label stay as they were.
        Program.Find<ForUnlockingButtons>("HeroButton3").OnCickUnloackingButton();
        Assert.Equal(19, Pref(NamingSpaces.cherry));
        Assert.Equal(0, Pref(NamingSpaces.ch3));
        Assert.Equal("20", Program.Label("Price3"));
    }

    [Fact]
    public void ChoosingABoughtHeroPlaysWithIt()
    {
        Fresh();
        PlayerPrefs.SetInt(NamingSpaces.ch3, 1);
        Shop(0);
        // Clicking an owned hero selects it instead of buying it: only its char key is set, and
        // the panel closes.
        Program.Find<ForUnlockingButtons>("HeroButton3").OnCickUnloackingButton();
        Assert.Equal(new[] { 0, 0, 1, 0 }, new[] { 1, 2, 3, 4 }.Select(i => Pref("char" + i)));
        Assert.False(GameObject.Find("HeroPanel").activeSelf);
        Program.Run(1);
        Assert.True(GameObject.Find("Hero3").activeSelf);
        Assert.False(GameObject.Find("Hero1").activeSelf);

        PlayerPrefs.SetInt(NamingSpaces.manual, 0);
        Buttons().playgame();
        Program.Run(1);
        GameObject player = GameObject.Find("Player");
        Program.Hold(3);
        // A chosen hero plays its own animation states, while the default hero uses jump and
        // land1.
        Assert.Equal("char3Jump", player.GetComponent<Animator>().state);
        Program.Land(player, GameObject.Find("Platform"));
        Program.Run(1);
        Assert.Equal("char3Land", player.GetComponent<Animator>().state);
    }

    [Fact]
    public void LeaderboardGetsTheModesBestOnceSignedIn()
    {
        Install();
        PlayerPrefs.SetInt("hs", 7);
        PlayerPrefs.SetInt("hsT", 4);
        PlayerPrefs.SetInt(NamingSpaces.easyMode, 1);
        // Before any frame runs no one is signed in, so the button reports and opens nothing.
        Assert.Empty(Output(Buttons().leaderBoard));

        Program.Run(1);
        Assert.True(Social.localUser.authenticated);
        string said = Output(Buttons().leaderBoard);
        // In easy mode the best under hs, which is 7, is sent to the easy board; after switching
        // modes, hsT, which is 4, goes to the tough board.
        Assert.Contains("ReportScore 7 to " + GPGSIds.leaderboard_easy_board, said);
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_easy_board, said);
        Buttons().enableDisableTough();
        Assert.Contains("ReportScore 4 to " + GPGSIds.leaderboard_tough_board, Output(Buttons().leaderBoard));
    }

    [Fact]
    public void FirstGameWaitsForTheManualAndLaterGamesStartAtOnce()
    {
        Fresh();
        Buttons().playgame();
        // The manual defaults to 1 on a first start, so the game sits paused with time scale 0.
        Program.Run(20);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("shown", Program.Shown("Manual"));
        Rigidbody2D body = Program.Find<Rigidbody2D>("Player");
        // The first hold only restarts time; no jump force is applied until the manual has gone.
        Program.Hold(3);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, body.totalForce.y);
        Program.Run(15);
        Assert.Equal("hidden", Program.Shown("Manual"));
        Program.Hold(3);
        Assert.NotEqual(0, body.totalForce.y);

        Buttons().restartGame();
        Program.Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("hidden", Program.Shown("Manual"));
        Camera cam = Camera.main;
        // Half the camera's width is orthographicSize × aspect, so with the camera at x 0, size 5
        // and aspect 0.5, the left edge is −2.5 and the collector sits at −3.0.
        float left = cam.transform.position.x - cam.orthographicSize * cam.aspect;
        Assert.Equal(left - 0.5f, GameObject.Find("Collector").transform.position.x, 0.001);
    }

    [Fact]
    public void ChargeBouncesAndTheReleaseGivesItsForce()
    {
        Rigidbody2D body = Game(1).GetComponent<Rigidbody2D>();
        Slider bar = Program.Find<Slider>("PowerBar");
        // Holding is set directly on Input, so the power bar keeps charging across all the Run
        // calls until it is cleared.
        Input.held = true;
        Program.Run(10);
        float early = bar.value;
        Program.Run(37);
        float top = bar.value;
        Program.Run(3);
        // The charge rises, then turns back after passing the top, so the last reading is below
        // the peak.
        Assert.True(early < top && bar.value < top);
        Input.held = false;
        Program.Run(1);
        // 47 frames up by 1.3 to 61.1, past 60, then 3 down: 57.2.
        Assert.Equal(57.2f - 5, body.totalForce.x, 0.01);
        Assert.Equal(57.2f + 15, body.totalForce.y, 0.01);
        Assert.Equal(0, bar.value);
    }

    static bool Jumps(Rigidbody2D body)
    {
        float before = body.totalForce.y;
        Program.Hold(2);
        return body.totalForce.y != before;
    }

    [Fact]
    public void EasyModeAllowsOneJumpInTheAirToughNoneAndLandingRestores()
    {
        GameObject player = Game(1);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // In easy mode the first jump and one jump in the air succeed and a third is refused;
        // landing plays land1 and allows jumping again.
        Assert.True(Jumps(body));
        Assert.True(Jumps(body));
        Assert.False(Jumps(body));
        Program.Land(player, GameObject.Find("Platform"));
        Program.Run(1);
        Assert.Equal("land1", player.GetComponent<Animator>().state);
        Assert.True(Jumps(body));

        body = Game(0).GetComponent<Rigidbody2D>();
        // Tough mode allows only the first jump.
        Assert.True(Jumps(body));
        Assert.False(Jumps(body));
    }

    [Fact]
    public void PlatformsAndTilesSpawnAheadAndTheCollectorRemoves()
    {
        Game(1);
        GameObject[] platforms = Platforms();
        Assert.Equal(2, platforms.Length);
        // The second platform starts at least 2.2 units to the right of the first.
        Assert.True(platforms[1].transform.position.x >= platforms[0].transform.position.x + 1 + 1.2f);
        // Setting this static flag asks for one more platform, which appears within two frames.
        BarSpwanner.createBar = true;
        Program.Run(2);
        Assert.Equal(3, Platforms().Length);

        Assert.Equal(10, Tagged("back").Length);
        GameObject collector = GameObject.Find("Collector");
        // Touching the collector removes a background tile, the pole under child 2 of a platform,
        // and a whole platform along with its own pole, so three poles drop to one.
        Program.Touch(collector, Tagged("back")[0]);
        Program.Touch(collector, platforms[1].transform.GetChild(2).gameObject);
        Program.Touch(collector, platforms[0]);
        Assert.Equal(9, Tagged("back").Length);
        Assert.Single(Tagged("pole"));
        Assert.Equal(2, Platforms().Length);
        Program.Run(1);
        // Removed tiles are replaced over the next frames, up to eleven.
        Assert.Equal(10, Tagged("back").Length);
        Program.Run(2);
        Assert.Equal(11, Tagged("back").Length);
        // Ten tiles from x -5, one width of 5 apart, then the new ones at 45 and 50.
        Assert.Equal(50, Tagged("back").Last().transform.position.x, 0.001);
    }

    [Fact]
    public void ScoringCountsOnceMovesTheCameraToTheNextStopAndAsksForAPlatform()
    {
        GameObject player = Game(1);
        Transform cam = Camera.main.transform;
        // The sky is kept at the camera's height.
        Assert.Equal(cam.position.y, GameObject.Find("Sky").transform.position.y);
        GameObject next = Platforms()[1];
        GameObject stop = GameObject.Find("CamStop");
        Program.Run(2);
        // A camera stop reached before any score leaves the camera where it is.
        Program.Touch(stop, next.transform.GetChild(1).gameObject);
        float x = cam.position.x;
        Program.Run(5);
        Assert.Equal(x, cam.position.x);

        Program.Touch(next.transform.GetChild(0).gameObject, player);
        // Two contacts with the same scoring child count only one point; the score then asks for a
        // new platform and moves the camera on.
        Program.Touch(next.transform.GetChild(0).gameObject, player);
        Program.Run(5);
        Assert.Equal("1", Program.Label("Score"));
        Assert.Equal(3, Platforms().Length);
        Assert.True(cam.position.x > x);

        // Reaching the stop on the new platform halts the camera again.
        Program.Touch(stop, Platforms()[2].transform.GetChild(1).gameObject);
        x = cam.position.x;
        Program.Run(5);
        Assert.Equal(x, cam.position.x);
    }

    [Fact]
    public void ACherryIsCountedSavedAndRemoved()
    {
        GameObject player = Game(1);
        PlayerPrefs.SetInt(NamingSpaces.cherry, 4);
        // Cherries appear only on some platforms, so platforms are spawned until one shows up,
        // with a limit of 200 tries so the loop always ends.
        for (int i = 0; i < 200 && Tagged("ch").Length == 0; i++)
        {
            BarSpwanner.createBar = true;
            Program.Run(1);
        }
        Program.Land(player, Tagged("ch")[0]);
        // Landing on a cherry adds one to the saved count (4 becomes 5), updates the label and
        // removes the cherry.
        Assert.Equal(5, Pref(NamingSpaces.cherry));
        Assert.Equal("5", Program.Label("Cherries"));
        Assert.Empty(Tagged("ch"));
    }

    [Fact]
    public void GameOverShowsTheScoreAndSavesOnlyANewBest()
    {
        GameObject player = Game(0);
        Program.Touch(Platforms()[1].transform.GetChild(0).gameObject, player);
        Program.Touch(GameObject.Find("KillZone"), player);
        Assert.Null(GameObject.Find("Player"));
        // Each death adds one to the rating counter, which starts from 0 here.
        Assert.Equal(1, Pref(NamingSpaces.showRat));
        Program.Run(5);
        Assert.Equal("hidden", Program.Shown("GameOver"));
        string said = Output(() => Program.Run(10));
        Assert.Equal("shown", Program.Shown("GameOver"));
        Assert.Equal(new[] { "1", "1", "shown" }, new[] { Program.Label("FinalScore"), Program.Label("Best"), Program.Shown("NewBest") });
        // In tough mode the best is saved only under hsT and reported once to the tough board.
        Assert.Equal(new[] { 1, 0 }, new[] { Pref("hsT"), Pref("hs") });
        Assert.Single(said.Split('\n'), line => line.StartsWith("ReportScore 1 to " + GPGSIds.leaderboard_tough_board));

        Buttons().restartGame();
        Program.Run(1);
        player = GameObject.Find("Player");
        Program.Touch(Platforms()[1].transform.GetChild(0).gameObject, player);
        said = Output(Die);
        // Matching the old best of 1 is not a new best, so nothing is saved or reported.
        Assert.Equal(new[] { "1", "1", "hidden" }, new[] { Program.Label("FinalScore"), Program.Label("Best"), Program.Shown("NewBest") });
        Assert.DoesNotContain("ReportScore", said);
    }

    [Fact]
    public void RestartAndHomeShowTheAdEveryFewGames()
    {
        Fresh();
        PlayerPrefs.SetInt(NamingSpaces.manual, 0);
        foreach (string scene in new[] { "SampleScene", "MainMenu" })
        {
            // The first pass ends each game with restart, the second with home. The saved
            // threshold is read again for each pass.
            int threshold = Pref(NamingSpaces.ARandon);
            Assert.InRange(threshold, 3, 6);
            for (int game = 1; game <= threshold; game++)
            {
                // After going home the menu is active, so the next game must be started with play;
                // after a restart the game scene is already running.
                if (SceneManager.GetActiveScene().name == "MainMenu")
                {
                    Buttons().playgame();
                }
                Program.Run(1);
                Die();
                Assert.Equal(game, Pref(NamingSpaces.nAds));
                AllButtonsScript buttons = Buttons();
                string said = Output(scene == "MainMenu" ? buttons.goHome : buttons.restartGame);
                Assert.Equal(scene, SceneManager.GetActiveScene().name);
                // Only the death that brings the count up to the threshold shows the ad, and the
                // count then goes back to 0.
                Assert.Equal(game == threshold, said.Contains("Ad video: Finished"));
                Assert.Equal(game == threshold ? 0 : game, Pref(NamingSpaces.nAds));
            }
        }
        Assert.InRange(Pref(NamingSpaces.ARandon), 3, 6);
    }
}
