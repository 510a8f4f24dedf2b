/*
 * Plays the game's menus, slingshot levels, camera, pause and ad screens through text commands
 * sent to Host.Run, then checks object visibility, components, PlayerPrefs and captured log text.
 * Each test gets a fresh class instance, and its constructor resets the shared static state
 * (preferences, time scale, screen size, mouse and quit flags) and restarts the host, so tests do
 * not depend on each other's order. Console error output is redirected into a per-test writer,
 * which is how ad, banner and URL calls are observed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the host afresh at build index 0 with cleared preferences, then plays commands.
public class GameTests
{
    /// <summary>
    /// Collects everything written to Console.Error during one test; assertions search it with
    /// Contains or, after clearing, compare it exactly.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Redirecting first means output produced while the host starts is also captured.
        Console.SetError(log);
        PlayerPrefs.DeleteAll();
        // A test such as the pause test leaves the time scale at 0, so it is put back to 1 here.
        Time.timeScale = 1;
        Screen.width = 800;
        Screen.height = 480;
        // Clears a held mouse and the quit flag so that a quit in one test cannot pass an
        // assertion in the next.
        Input.mouseHeld = Engine.QuitCalled = false;
        Host.Start();
    }

    /// <summary>
    /// Sends each command in order; a test reads as a script of click, key, wait, mouse, touch,
    /// load and screen commands.
    /// </summary>
    static void Run(params string[] lines) { foreach (var line in lines) Host.Run(line); }
    /// <summary>
    /// Returns null when no object has the name, so Shown on a missing or destroyed object throws
    /// instead of returning false.
    /// </summary>
    static GameObject Get(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }
    static bool Shown(string name) { return Get(name).activeInHierarchy; }

    /// <summary>
    /// Drops an extra physics body with a 0.2 by 0.2 box into the current level; the tag decides
    /// how the level's rules treat it.
    /// </summary>
    static void Body(string name, string tag, float x, float y)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
    }

    [Fact]
    public void MenuPanelsOpenAndGoBackWithInterstitials()
    {
        Run("click MainMenu scenespanel");
        Assert.True(Shown("scenes") && !Shown("Home"));
        Run("click MainMenu firststagpanel");
        Assert.True(Shown("firststagepanel") && !Shown("scenes"));
        Run("click MainMenu bckStagebtn", "click MainMenu secondstagpanel");
        Assert.True(Shown("secondstagepanel") && !Shown("firststagepanel"));
        Run("click MainMenu bckHomebtn");
        Assert.True(Shown("Home") && !Shown("secondstagepanel"));
        // Going between panels should also have asked for interstitials, which show up only as log
        // lines.
        Assert.True(log.ToString().Contains("Heyzap interstitial") && log.ToString().Contains("Admob interstitial"));
    }

    [Fact]
    public void EscapeStepsBackFromEachLayoutAndQuitsFromHome()
    {
        Run("key Escape");
        Assert.True(Shown("QuitPanel") && !Shown("Home"));
        Run("click MainMenu No", "key Escape", "key Escape");
        Assert.True(Shown("Home") && !Shown("QuitPanel"));
        Run("click MainMenu scenespanel", "key Escape");
        Assert.True(Shown("Home") && !Shown("scenes"));
        Run("click MainMenu scenespanel", "click MainMenu firststagpanel", "key Escape");
        Assert.True(Shown("scenes") && !Shown("firststagepanel"));
        Run("click MainMenu secondstagpanel", "key Escape");
        Assert.True(Shown("scenes") && !Shown("secondstagepanel"));
        Run("click MainMenu bckHomebtn", "click MainMenu secondstagpanel", "key Escape");
        // Escape from the second-stage panel reached straight from Home leaves both Home and that
        // panel shown, without opening the quit panel.
        Assert.True(Shown("Home") && Shown("secondstagepanel") && !Shown("QuitPanel"));
        Run("click MainMenu yes");
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void SoundButtonsPauseAndPlayTheMusic()
    {
        // A zero wait lets the scene run one step so the music has started before it is checked.
        Run("wait 0");
        var music = Get("MainMenu").GetComponent<AudioSource>();
        Assert.True(music.isPlaying && Shown("soundONButton") && !Shown("soundOFFButton"));
        Run("click MainMenu SoundOn");
        Assert.True(!music.isPlaying && !Shown("soundONButton") && Shown("soundOFFButton"));
        Run("click MainMenu SoundOff");
        Assert.True(music.isPlaying && Shown("soundONButton") && !Shown("soundOFFButton"));
    }

    [Fact]
    public void LocksHideForTheChosenStageAndHoldBackLockedLevels()
    {
        // With LevelClear1 at 2 and LevelClear2 at 1, the second stage unlocks level 2 but not
        // level 3, and the first stage shows no lock on levels 2 or 3.
        PlayerPrefs.SetInt("LevelClear1", 2);
        PlayerPrefs.SetInt("LevelClear2", 1);
        Run("click MainMenu secondstagpanel", "wait 0", "click MainMenu Slevel3");
        // Clicking the locked level 3 must leave build index 0 loaded, while the unlocked level 2
        // of that stage loads index 12.
        Assert.True(!Get("Slock2").activeSelf && Get("Slock3").activeSelf && Get("lock2").activeSelf && Application.loadedLevel == 0);
        Run("click MainMenu Slevel2");
        Assert.Equal(12, Application.loadedLevel);
        Run("load 0", "click MainMenu firststagpanel", "wait 0", "click MainMenu level4");
        Assert.True(!Get("lock2").activeSelf && !Get("lock3").activeSelf && Application.loadedLevel == 0);
        Run("click MainMenu level3");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void LevelButtonsShowSavedStarsAndBestTime()
    {
        PlayerPrefs.SetInt("Level3Stars", 2);
        // 130 seconds is 2 minutes 10 seconds, hence "Best Time: 2:10"; 2 stars gives two filled
        // sprites and one empty one.
        PlayerPrefs.SetInt("Level3TimeTaken", 130);
        Run("click MainMenu firststagpanel", "wait 0");
        var button = Get("Level3").GetComponent<LevelsButtons>();
        Assert.Equal(new[] { "filledStar", "filledStar", "star" }, button.starsTaken.Select(s => s.GetComponent<Image>().sprite.name));
        Assert.Equal("Best Time: 2:10", button.bestTimeText.text);
    }

    [Fact]
    public void AnUnmatchedLevelButtonShowsNoStars()
    {
        PlayerPrefs.SetInt("Level1Stars", 3);
        // A button named Level6 has no saved time, so the text is 0:00, and the Level1 stars must
        // not leak onto it.
        var button = new GameObject("Level6").AddComponent<LevelsButtons>();
        button.starsTaken = new List<GameObject>();
        button.bestTimeText = button.gameObject.AddComponent<Text>();
        Run("wait 0");
        Assert.Equal("Best Time: 0:00", button.bestTimeText.text);
    }

    [Fact]
    public void AThrownBirdScoresOnABrickAndIsRemovedOnceStopped()
    {
        // Pulling from (160, 240) to (64, 224) and releasing launches the bird toward Brick1.
        Run("load 1", "mouse down 160 240", "mouse drag 64 224");
        var sling = Get("SlingShot").GetComponent<SlingShot>();
        var bird = Get("Bird").GetComponent<Bird>();
        Assert.Equal(SlingShotState.UserPulling, sling.slingshotState);
        Run("mouse up 64 224");
        Assert.True(bird.State == BirdState.Thrown && bird.GetComponent<AudioSource>().isPlaying && bird.GetComponent<TrailRenderer>().enabled);
        Assert.True(!bird.GetComponent<Rigidbody2D>().isKinematic && bird.GetComponent<CircleCollider2D>().radius == Constants.BirdColliderRadiusNormal);
        Assert.Equal(SlingShotState.BirdFlying, sling.slingshotState);
        Run("wait 1");
        // One second after launch Brick1 is destroyed while the bird still exists, and the score
        // reads 10.
        Assert.True(Get("Brick1") == null && bird != null && Get("Score").GetComponent<Text>().text == "10");
        Assert.True(PlayerPrefs.GetInt("high") == 10 && PlayerPrefs.GetInt("currentscore") == 10);
        Run("wait 2");
        // UnityEngine.Object's equality makes the kept reference compare equal to null once the
        // bird is destroyed, about three seconds after launch.
        Assert.True(bird == null && sling.slingshotState == SlingShotState.Idle);
    }

    [Fact]
    public void ALowerScoreLeavesTheHighScore()
    {
        // A stored high score of 50 beats this throw's 10, so only currentscore changes.
        PlayerPrefs.SetInt("high", 50);
        Run("load 1", "mouse down 160 240", "mouse drag 64 224", "mouse up 64 224", "wait 1");
        Assert.True(PlayerPrefs.GetInt("high") == 50 && PlayerPrefs.GetInt("currentscore") == 10);
    }

    [Fact]
    public void AFallingBrickDamagesTheBrickBelow()
    {
        Run("load 1", "wait 1");
        var below = Get("Brick2").GetComponent<Brick>();
        // Brick1 lands on Brick2, which is left with between 5 and 10 health and plays its hit
        // sound, while the other two bricks keep 70.
        Assert.InRange(below.Health, 5, 10);
        Assert.True(below.GetComponent<AudioSource>().isPlaying);
        Assert.True(Get("Brick1").GetComponent<Brick>().Health == 70 && Get("Brick3").GetComponent<Brick>().Health == 70);
    }

    [Fact]
    public void BrickRulesForSlowHitsBirdsAndHealth()
    {
        Run("load 1");
        // Moving Brick3 away keeps it out of the first part, so only Brick1, Brick2 and the stone
        // interact.
        Get("Brick3").transform.position = new Vector3(6, 4, 0);
        Body("Stone", "Untagged", 5, -0.89f);
        Run("wait 1.5");
        var brick = Get("Brick1").GetComponent<Brick>();
        // A slow hit costs Brick1 less than 10 health and plays no sound, and Brick2 is destroyed.
        Assert.True(brick.Health < 70 && brick.Health > 60 && !brick.GetComponent<AudioSource>().isPlaying && Get("Brick2") == null);
        // A body tagged Bird in Brick3's column destroys that brick and adds 10 to the score.
        Body("Pebble", "Bird", 6, -0.89f);
        Run("wait 0.5");
        Assert.True(Get("Brick3") == null && Bird.ScoreCounter == 10);
    }

    [Fact]
    public void BoundsRemoveBirdsPigsAndBricksOnly()
    {
        Run("load 1", "mouse down 160 240", "mouse drag 75 155", "mouse up 75 155");
        foreach (var tag in new[] { "Pig", "Brick", "Untagged" })
            Body("Thing" + tag, tag, 20, 5 + tag.Length);
        Run("wait 2.5");
        // Leaving the level removes the bird and the Pig and Brick bodies, while the untagged body
        // stays.
        Assert.True(Get("Bird") == null && Get("ThingPig") == null && Get("ThingBrick") == null && Get("ThingUntagged") != null);
    }

    [Fact]
    public void DraggingPansTheCameraWithinTheLevel()
    {
        // The short wait after pressing lets the press count as a drag before the pointer moves
        // 200 pixels left.
        Run("load 1", "mouse down 600 300", "wait 0.1", "mouse drag 400 300");
        var camera = Get("Main Camera").transform;
        Assert.True(camera.position.x > 0);
        Run("mouse drag -100000 -100000");
        // Huge drags either way pin the camera at its clamps: (13.36336, 2.715) at one end and (0,
        // 0) at the other.
        Assert.True(camera.position.x == 13.36336f && camera.position.y == 2.715f);
        Run("mouse drag 100000 100000");
        Assert.True(camera.position.x == 0 && camera.position.y == 0);
    }

    [Fact]
    public void PanningWaitsForAnIdleSlingShotAndAPlayingGame()
    {
        Run("load 1", "wait 0");
        var camera = Get("Main Camera").transform;
        // While the game state is Start, dragging must not move the camera.
        GameManager.CurrentGameState = GameState.Start;
        Run("mouse down 600 300", "wait 0.1", "mouse drag 400 300", "mouse up 400 300");
        Assert.Equal(0, camera.position.x);
        GameManager.CurrentGameState = GameState.Playing;
        // A press at (160, 240) lands on the slingshot, so the drag pulls it rather than panning.
        Run("mouse down 160 240", "wait 0.1", "mouse drag 100 100");
        Assert.Equal(0, camera.position.x);
    }

    [Fact]
    public void PinchZoomsWithinItsClamps()
    {
        // Each touch command gives two touches, and the pinch either sets the zoom or hits a
        // clamp.
        Run("load 1", "touch 100 100 0 0 302 100 2 0");
        var camera = Get("Main Camera").GetComponent<Camera>();
        Assert.Equal(2, camera.orthographicSize);
        Run("touch 100 100 0 0 900 100 700 0");
        // Orthographic size stays between 0.1 and 3.
        Assert.Equal(0.1f, camera.orthographicSize);
        Run("touch 100 100 0 0 110 100 -700 0");
        Assert.Equal(3, camera.orthographicSize);
        // Switching to perspective makes the same pinches drive field of view, clamped between 0.1
        // and 179.9.
        camera.orthographic = false;
        Run("touch 100 100 0 0 302 100 2 0");
        Assert.Equal(59, camera.fieldOfView);
        Run("touch 100 100 0 0 110 100 -700 0");
        Assert.Equal(179.9f, camera.fieldOfView);
        Run("touch 100 100 0 0 900 100 700 0");
        Assert.Equal(0.1f, camera.fieldOfView);
    }

    [Fact]
    public void PortraitAspectsSetTheCameraSize()
    {
        // Screens of 450, 480 and 700 by 800 pixels give orthographic sizes 4.6, 5 and 3.
        foreach (var (width, size) in new[] { (450, 4.6f), (480, 5f), (700, 3f) })
        {
            Run("screen " + width + " 800", "load 1", "wait 0");
            Assert.Equal(size, Get("Main Camera").GetComponent<Camera>().orthographicSize);
        }
    }

    [Fact]
    public void PauseMenuStopsTimeAndHoldsTheBirdsRemoval()
    {
        Run("load 4", "mouse down 160 240", "mouse up 160 240", "wait 1", "click Pause onclickpause", "wait 5");
        // With time stopped the five-second wait does not remove the thrown bird; after resuming,
        // 2.5 seconds is enough.
        Assert.True(Time.timeScale == 0 && Shown("pause") && pausee.ispaused && Get("Bird") != null);
        Assert.Contains("banner shown", log.ToString());
        Run("click Pause resume", "wait 2.5");
        Assert.True(Time.timeScale == 1 && !Shown("pause") && Get("Bird") == null);
        Run("click Pause Replay", "wait 0");
        // Replay reloads build index 4 and brings back a fresh bird.
        Assert.True(Application.loadedLevel == 4 && Get("Bird") != null);
        Run("click Pause onclickpause", "click Pause NextLevel");
        // Leaving the pause menu by NextLevel or MainPanel must also set the time scale back to 1.
        Assert.True(Application.loadedLevel == 5 && Time.timeScale == 1);
        Run("click Pause onclickpause", "click Pause MainPanel");
        Assert.True(Application.loadedLevel == 0 && Time.timeScale == 1);
    }

    [Fact]
    public void SceneButtonsLoadSaveAndQuit()
    {
        Run("load 3");
        var bird = Get("Bird");
        // Reload must undo a stopped time scale as well as reload index 3, destroying the old
        // bird.
        Time.timeScale = 0;
        Run("click Functions Reload");
        Assert.True(Time.timeScale == 1 && Application.loadedLevel == 3 && bird == null);
        Run("click Functions next");
        Assert.Equal(4, Application.loadedLevel);
        Run("click Functions loadGame");
        // loadGame loads index 21 and stores ad 0 and banner 1.
        Assert.True(Application.loadedLevel == 21 && PlayerPrefs.GetInt("ad") == 0 && PlayerPrefs.GetInt("banner") == 1);
        Run("click Functions loadlevel2");
        Assert.Equal(2, Application.loadedLevel);
        Run("click Functions loadGame1");
        Assert.Equal(22, Application.loadedLevel);
        Run("click Functions RateIt", "click Functions loadMenu");
        Assert.True(Application.loadedLevel == 0 && log.ToString().Contains("OpenURL https://play.google.com/store/apps/details"));
        Run("load 1", "click Functions quit");
        // Quitting from a level also stores quit as 1.
        Assert.True(Engine.QuitCalled && PlayerPrefs.GetInt("quit") == 1);
    }

    [Fact]
    public void CoinsSpin()
    {
        Run("load 1", "wait 1");
        var angles = Get("Coin").transform.eulerAngles;
        // After one second the coin's rotation is about 2 on x and exactly 120 on z.
        Assert.True(Math.Abs(angles.x - 2) < 0.01f && angles.z == 120);
    }

    [Fact]
    public void AdsTestScreenAsksOneInterstitialPerButton()
    {
        Run("load AdsTest", "wait 0");
        Assert.Contains("banner shown", log.ToString());
        foreach (var (y, ad) in new[] { (430, "Admob"), (310, "Leadbolt"), (190, "Heyzap") })
        {
            // Clearing the log before each button lets the assertion require exactly one
            // interstitial line per press.
            log.GetStringBuilder().Clear();
            // Presses at heights 430, 310 and 190 hit the three ad buttons in turn.
            Run("mouse down 50 " + y, "mouse up 50 " + y);
            Assert.Equal("Ads: " + ad + " interstitial", log.ToString().Trim());
        }
    }

    [Fact]
    public void MoreOpensTheStorePage()
    {
        Run("click MainMenu More");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", log.ToString());
    }
}
