/*
 * Drives the game from start to finish: Game.Start loads a named scene and Game.Run feeds it typed
 * commands (tap, hold, drag, wait, key, move). The tests then read the scripts' static fields, the
 * GUI draws recorded in Host.drawn and the console output caught in printed. The statics,
 * PlayerPrefs, Time.timeScale and the console are shared by the whole process, so test
 * parallelization is switched off and the constructor resets the game statics before every test. A
 * test calls Game.Start again when it needs a fresh scene, for example after a button has loaded
 * another level. The level numbers asserted here are 1 for the main menu, 2 for the settings, 3
 * for the loading screen, 4 for Level1 and 5 for the level after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, through the example's scenes and typed commands, then the
// rules those rest on. Top-left pixels: fire 940 608, zoom 790 618, reload 930 458, pause 982 42.
public class GameTests
{
    /// <summary>
    /// Collects everything printed: opened links, played sounds, scene loads, SendMessage reports
    /// and ad messages. xUnit builds a new instance for each test, so each test starts with an
    /// empty writer.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public GameTests()
    {
        // Console.SetOut is process-wide. If tests ran side by side, their output would mix in one
        // writer.
        Console.SetOut(printed);
        // A new run of the game: the scripts' statics as they start.
        PlayerController.playerHealtBarWidht = 200;
        PlayerController.currentMagzine_bulletsCount = 30;
        PlayerController.totalBullets = 90;
        PlayerController_Script.playerHealtBarWidht = 300;
        StartWaves.EnemiesCounter = 0;
    }

    /// <summary>
    /// Commands run in the given order, so waits, taps and moves form one timeline.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (var command in commands) Game.Run(command);
    }

    /// <summary>
    /// One string of the recorded GUI draws. Each entry has its kind, then quoted text or a style
    /// or texture name, then its rect in top-left screen pixels, for example Button play
    /// (1400,1308,512,170).
    /// </summary>
    static string Drawn => string.Join("\n", Host.drawn);

    /// <summary>
    /// Objects come in the order FindObjectsOfType returns them, and tests that index [0] or [1]
    /// rely on that order.
    /// </summary>
    static T[] All<T>() => UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

    /// <summary>
    /// Gives the name of the object that a bullet hole, flash or impact was attached to.
    /// </summary>
    static string Parent(string name) => GameObject.Find(name).transform.parent.gameObject.name;

    /// <summary>
    /// Matches the exact name, so spawned copies are counted under their (Clone) name.
    /// </summary>
    static int Count(string name) => All<Transform>().Count(t => t.gameObject.name == name);

    static (int, int) Ammo => (PlayerController.currentMagzine_bulletsCount, PlayerController.totalBullets);

    // Both enemies of wave01 stand on the aim 7 s in; three shots kill the nearer, 3.5 s later it is
    // gone and three more kill the other.
    static void WinWave() => Run("wait 7", "hold 940 608 1", "wait 3.5", "hold 940 608 0.5");

    [Fact]
    public void MenuPlaySettingsAndMore()
    {
        Game.Start("MenuScene");
        // Health is lowered first so that the last assert shows the play button putting it back to
        // 200 and setting GameOverAd to 1, besides loading level 3.
        PlayerController.playerHealtBarWidht = 50;
        Run("tap 150 700");
        Assert.Contains("Opened https://play.google.com/store/apps/developer?id=Example+Studio", printed.ToString());
        Run("tap 500 700");
        Assert.Equal(2, Application.loadedLevel);
        // The settings button left level 2 loaded, so the menu is started again before play is
        // pressed.
        Game.Start("MenuScene");
        Run("tap 800 700");
        Assert.Equal((3, 200f, 1), (Application.loadedLevel, PlayerController.playerHealtBarWidht, PlayerPrefs.GetInt("GameOverAd")));
    }

    [Fact]
    public void MenuLayoutScalesToTheScreen()
    {
        Game.Start("MenuScene");
        Screen.SetResolution(2048, 1536, true);
        // The play button is drawn at (1400,1308,512,170) and spans x 1400 to 1912 and y 1308 to
        // 1478, which contains this tap.
        Run("tap 1600 1400");
        Assert.Contains("Button play (1400,1308,512,170)", Drawn);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void SoundBarsMoveWithinTheirRangeAreSavedAndRestored()
    {
        Game.Start("settingsSoundMenu");
        // A tap at 745 370 leaves the first bar at its full 300 px, so the bar cannot grow past
        // its range.
        Run("tap 745 370");
        Assert.Contains("Texture bar (390,360,300,27)", Drawn);
        // Each tap at x 345 removes 30 px, a tenth of the volume. The first bar falls to 270
        // (0.9), and the second, tapped twice, falls to 240 (0.8).
        Run("tap 345 370", "tap 345 530", "tap 345 530");
        var sources = All<AudioSource>();
        Assert.Equal((0.9f, 0.8f), (MathF.Round(sources[0].volume, 3), MathF.Round(sources[1].volume, 3)));
        Assert.Contains("Sound button at volume 0.9", printed.ToString());
        // The button goes back to the main menu (level 1), and 500 700 there opens the settings
        // again. The wait lets the music start at the restored volume.
        Run("tap 150 700");
        Assert.Equal(1, Application.loadedLevel);
        Run("tap 500 700", "wait 0.02");
        Assert.EndsWith("Sound music at volume 0.9", printed.ToString().Trim());
        Assert.Contains("Texture bar (390,360,270,27)", Drawn);
        Assert.Contains("Texture bar (390,520,240,27)", Drawn);
        // Nine more taps would take 240 px to -30, but the bar stops at 0. That 0 is both saved
        // and applied to the volume.
        for (int i = 0; i < 9; i++) Run("tap 345 530");
        Assert.Equal((0, 0f), (PlayerPrefs.GetInt("progressBarWidth_FX"), All<AudioSource>()[1].volume));
    }

    [Fact]
    public void LoadingScreenStepsThroughTheSheetThenLoadsTheFirstLevel()
    {
        Game.Start("loadingScene");
        Run("wait 1.3");
        // Level 3 is the loading scene itself. At 1.3 s it is still showing, with its sheet offset
        // at 0.25, and one second later level 4, Level1, is loaded.
        Assert.Equal("(0.25, 0)", All<Renderer>().Single().material.GetTextureOffset("_MainTex").ToString());
        Assert.Equal(3, Application.loadedLevel);
        Run("wait 1");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void HoldingFireShootsFiveTimesASecondWithAOneFrameFlash()
    {
        Game.Start("Level1");
        // A 0.02 s hold fires once: the muzzle flash and Fire_standing are on. After one more 0.02
        // s wait the flash is off again.
        Run("hold 940 608 0.02");
        var flash = GameObject.Find("MuzzleFlash").renderer;
        Assert.True(flash.enabled);
        Assert.True(All<PlayerController>()[0].animationTarget["Fire_standing"].enabled);
        Run("wait 0.02");
        Assert.False(flash.enabled);
        Assert.Equal(29, PlayerController.currentMagzine_bulletsCount);
        // A one-second hold fires five more rounds: 29 - 5 = 24.
        Run("hold 940 608 1");
        Assert.Equal(24, PlayerController.currentMagzine_bulletsCount);
        // With an empty magazine, half a second of holding spends nothing and the count stays at
        // 0.
        PlayerController.currentMagzine_bulletsCount = 0;
        Run("hold 940 608 0.5");
        Assert.Equal(0, PlayerController.currentMagzine_bulletsCount);
    }

    [Fact]
    public void ShotsLeaveHolesInTheGroundAndHitEnemiesBodyAndHead()
    {
        Game.Start("Level1");
        // The drag first tilts the view so that the aim meets the ground, and the hole is parented
        // there.
        Run("drag 500 300 0 20 10", "hold 940 608 0.02");
        Assert.Equal("Ground", Parent("BulletHole(Clone)"));
        Game.Start("Level1");
        // At 7 s the enemies stand on the aim, so one shot hits Body2 and leaves one explosion.
        Run("wait 7", "hold 940 608 0.02");
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Contains("I m Body2", printed.ToString());
        // The 0.2 s wait lets the gun fire again. Raising CameraPivot by 2.25 moves the aim onto
        // the head, giving a second explosion, a head hit and never a Body1 hit.
        Run("wait 0.2", "move CameraPivot 0 2.25 0", "hold 940 608 0.02");
        Assert.Equal(2, Count("Explosion(Clone)"));
        Assert.DoesNotContain("I m Body1", printed.ToString());
        Assert.Contains("I m Head", printed.ToString());
    }

    [Fact]
    public void ReloadFillsTheMagazineFromTheReserve()
    {
        Game.Start("Level1");
        (int, int) Reload(int magazine, int reserve)
        {
            PlayerController.currentMagzine_bulletsCount = magazine;
            PlayerController.totalBullets = reserve;
            Run("tap 930 458");
            return Ammo;
        }
        // Worked cases: 12 plus 18 taken from 90 gives (30, 72), and a reserve of 5 goes in whole,
        // giving (17, 0). A full magazine or an empty reserve changes nothing.
        Assert.Equal((30, 72), Reload(12, 90));
        Assert.Equal((17, 0), Reload(12, 5));
        Assert.Equal((30, 50), Reload(30, 50));
        Assert.Equal((12, 0), Reload(12, 0));
    }

    [Fact]
    public void ZoomSwitchesTheFieldOfView()
    {
        Game.Start("Level1");
        // Each tap toggles the main camera between 25 and 60 degrees.
        Run("tap 790 618");
        Assert.Equal(25, Camera.main.fieldOfView);
        Run("tap 790 618");
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    [Fact]
    public void HudShowsHealthAmmunitionAndKitsScaledToTheScreen()
    {
        Game.Start("Level1");
        Run("wait 0.02");
        // At 1024x768 and 200 health the bar is 190 px wide. The ammunition label reads magazine
        // || reserve, and +2 is the kit label.
        Assert.Contains("Texture health (70,67,190,23)", Drawn);
        Assert.Contains("Label \"30 || 90\" (874,504,128,128)", Drawn);
        Assert.Contains("Label \"+2\" (100,120,72,72)", Drawn);
        // Doubling the screen doubles each coordinate (70 to 140, 67 to 134, 23 to 46). At health
        // 150 the width is 280, twice 140.
        Screen.SetResolution(2048, 1536, true);
        PlayerController.playerHealtBarWidht = 150;
        Run("wait 0.02");
        Assert.Contains("Texture health (140,134,280,46)", Drawn);
    }

    [Fact]
    public void PauseStopsTimeAndOffersResumeReplayAndMainMenu()
    {
        Game.Start("Level1");
        // The pause button stops time. Its panel offers resume at 550 620, replay at 550 520 and
        // main menu at 550 420.
        Run("tap 982 42");
        Assert.Equal((true, 0f), (PauseController_Script.paused, Time.timeScale));
        Assert.Contains("Box pause_bg", Drawn);
        Run("tap 550 620");
        Assert.Equal((false, 1f), (PauseController_Script.paused, Time.timeScale));
        // Escape, like P below, opens the pause panel. Replay loads Level1 a second time, after
        // the load done by Game.Start.
        Run("key Escape", "tap 550 520");
        Assert.Equal(2, Regex.Matches(printed.ToString(), "Loaded scene Level1").Count);
        Run("key P", "tap 550 420");
        // Main menu loads level 1 and puts time back to 1.
        Assert.Equal((1, 1f), (Application.loadedLevel, Time.timeScale));
    }

    [Fact]
    public void EnemiesRunToTheirPointsFireAndDieAfterThreeBodyShots()
    {
        Game.Start("Level1");
        Run("wait 7");
        var enemies = All<EnemyAI>();
        // By 7 s both enemies have reached x 0 and have hit the player. The damage taken is above
        // 0 and a multiple of 0.5.
        Assert.All(enemies, e => Assert.Equal(0, e.transform.position.x, 3));
        float taken = 200 - PlayerController.playerHealtBarWidht;
        Assert.True(taken > 0 && taken % 0.5f == 0);
        var flash = enemies.Select(e => e.other.renderer).ToArray();
        // The enemies' fire flash, on their other object, shows in at least one of the next ten
        // frames.
        var shown = Enumerable.Range(0, 10).Select(_ => { Run("wait 0.02"); return flash[0].enabled || flash[1].enabled; }).ToArray();
        Assert.Contains(true, shown);
        // Half a second of fire, three shots at five a second, kills one enemy. It plays
        // MG_Die_on_belt, and the counter drops from 2 to 1.
        Run("hold 940 608 0.5");
        var dead = enemies.Single(e => e.isDestroy);
        Assert.True(dead.animation["MG_Die_on_belt"].enabled);
        Assert.Equal(1, StartWaves.EnemiesCounter);
        // The dead enemy still exists 2.8 s later and is gone 0.2 s after that. The Object bool
        // conversion turns false once the enemy is destroyed.
        Run("wait 2.8");
        Assert.True(dead);
        Run("wait 0.2");
        Assert.False(dead);
    }

    [Fact]
    public void HeadShotKillsAtOnceAndTheCounterNeverGoesBelowZero()
    {
        Game.Start("Level1");
        // At 5.1 s the wave has just arrived, so both enemies exist.
        Run("wait 5.1");
        var enemies = All<EnemyAI>();
        enemies[0].SendMessage("EnemyHeadShot");
        Assert.True(enemies[0].isDestroy);
        Assert.True(enemies[0].animation["MG_Die_on_belt"].enabled);
        Assert.Equal(1, StartWaves.EnemiesCounter);
        // With the counter forced to 0, three body shots still kill the second enemy but leave the
        // counter at 0 instead of -1.
        StartWaves.EnemiesCounter = 0;
        for (int i = 0; i < 3; i++) enemies[1].SendMessage("EnemyBodyShot");
        Assert.True(enemies[1].isDestroy);
        Assert.Equal(0, StartWaves.EnemiesCounter);
    }

    [Fact]
    public void AWaveComesAfterFiveSecondsAndWinningItCompletesTheLevel()
    {
        Game.Start("Level1");
        // The reserve is set low to show that the arriving wave refills it to 90.
        PlayerController.totalBullets = 10;
        // At 4.9 s the Wave1 object exists but no wave01 has spawned. By 5.1 s two enemies have.
        Run("wait 4.9");
        Assert.NotNull(GameObject.Find("Wave1"));
        Assert.Null(GameObject.Find("wave01(Clone)"));
        Run("wait 0.2");
        Assert.Equal((2, 90), (StartWaves.EnemiesCounter, PlayerController.totalBullets));
        WinWave();
        // Time keeps running right after the win. Half a second later it is stopped, the complete
        // panel shows and level 1 is unlocked.
        Assert.Equal((0, 1f), (StartWaves.EnemiesCounter, Time.timeScale));
        Run("wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("GameComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
        // The game-over coroutine starts once, not again on each frame after the win.
        PlayerPrefs.SetInt("GameOverAd", 0);
        Run("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("GameOverAd"));
    }

    [Fact]
    public void GameOverStopsTimeAndOffersReplayAndMainMenu()
    {
        Game.Start("Level1");
        // The game-over threshold lies between these two values: 0.06 keeps playing, and 0.05 ends
        // the game and stops time.
        PlayerController.playerHealtBarWidht = 0.06f;
        Run("wait 0.02");
        Assert.False(GameOver_Script.gameOver);
        PlayerController.playerHealtBarWidht = 0.05f;
        Run("wait 0.02");
        Assert.Equal((true, 0f), (GameOver_Script.gameOver, Time.timeScale));
        Assert.Contains("Box game_over_bg", Drawn);
        // Replay reloads Level1 (level 4) with health back at 200.
        Run("tap 545 550");
        Assert.Equal((4, 200f), (Application.loadedLevel, PlayerController.playerHealtBarWidht));
        Assert.Equal(2, Regex.Matches(printed.ToString(), "Loaded scene Level1").Count);
        // After G, the button at 545 420 returns to the main menu with health and time restored.
        Run("key G", "tap 545 420");
        Assert.Equal((1, 200f, 1f), (Application.loadedLevel, PlayerController.playerHealtBarWidht, Time.timeScale));
    }

    [Theory]
    [InlineData("660 408", 5)]
    [InlineData("310 408", 1)]
    [InlineData("485 408", 4)]
    public void GameCompletePanelNextExitAndRestart(string button, int level)
    {
        Game.Start("Level1");
        WinWave();
        Run("wait 0.5");
        // The complete panel's buttons work as follows: next (660) loads 5, exit (310) loads the
        // menu at 1, and restart (485) loads Level1 at 4. Lowering health to 100 first shows that
        // each one resets it to 200.
        PlayerController.playerHealtBarWidht = 100;
        Run("tap " + button);
        Assert.Equal((level, 200f), (Application.loadedLevel, PlayerController.playerHealtBarWidht));
    }

    [Fact]
    public void AHealthKitRestoresHealthAndDisappears()
    {
        Game.Start("Level1");
        PlayerController.playerHealtBarWidht = 100;
        // Moving the player to (5, 0, 3) and waiting two frames restores 200 health, and the kit
        // label drops from +2 to +1.
        Run("move Player 5 0 3", "wait 0.04");
        Assert.Equal(200, PlayerController.playerHealtBarWidht);
        Assert.Contains("Label \"+1\"", Drawn);
    }

    [Fact]
    public void TouchLookTurnsWithinItsLimitsAndNotOverButtonsOrWhilePaused()
    {
        Game.Start("Level1");
        var pivot = GameObject.Find("CameraPivot").transform;
        // At 0.1 degrees a pixel, 20 steps of 50 px would turn 100 degrees. The yaw stops at its
        // 89.9 limit and the pitch at 315.1, which is -44.9.
        Run("drag 500 300 50 0 20", "drag 500 300 0 -50 20");
        Assert.Equal((89.9f, 315.1f), (MathF.Round(pivot.eulerAngles.y, 1), MathF.Round(pivot.eulerAngles.x, 1)));
        // One 10 px step turns exactly 1 degree, from 315.1 to 316.1.
        Run("drag 500 300 0 10 1");
        Assert.Equal(316.1f, pivot.eulerAngles.x, 1);
        // Drags that start on the fire button or at 100 700, or that come while paused after P,
        // leave the pitch where it was.
        Run("drag 940 600 -1 10 5", "drag 100 700 1 10 5", "key P", "drag 500 300 0 10 5");
        Assert.Equal(316.1f, pivot.eulerAngles.x, 1);
    }

    [Fact]
    public void TouchLookInvertsEitherAxis()
    {
        Game.Start("Level1");
        var look = GameObject.Find("CameraPivot").GetComponent<TouchLook>();
        // Inverted, one 10 px step on each axis turns both by -1 degree, to 359.
        look.invertX = look.invertY = true;
        Run("drag 500 300 10 10 1");
        Assert.Equal((359f, 359f), (MathF.Round(look.transform.eulerAngles.y, 1), MathF.Round(look.transform.eulerAngles.x, 1)));
    }

    [Fact]
    public void MouseLookTurnsOnTheRightOfTheScreenInEachMode()
    {
        Game.Start("Level2");
        var pivot = GameObject.Find("CameraPivot");
        // A drag on the left half at x 300 does not turn the pivot. The pivot's rigidbody rotation
        // is frozen.
        Run("drag 300 400 10 0 5");
        Assert.Equal(0, pivot.transform.eulerAngles.y, 3);
        Assert.True(pivot.GetComponent<Rigidbody>().freezeRotation);
        var look = pivot.GetComponent<MouseLookNew>();
        // MouseX turns only the yaw, to 15. MouseXAndY below moves both axes, and MouseY moves
        // only the pitch, from 300 to 303.
        look.axes = RotationAxes.MouseX;
        Run("drag 600 400 1 5 1");
        Assert.Equal((15f, 0f), (MathF.Round(pivot.transform.eulerAngles.y, 2), MathF.Round(pivot.transform.eulerAngles.x, 2)));
        look.axes = RotationAxes.MouseXAndY;
        Run("drag 600 400 10 -100 5");
        Assert.Equal((30f, 300f), (MathF.Round(pivot.transform.eulerAngles.y, 2), MathF.Round(pivot.transform.eulerAngles.x, 2)));
        look.axes = RotationAxes.MouseY;
        Run("drag 600 400 1 10 1");
        Assert.Equal((30f, 303f), (MathF.Round(pivot.transform.eulerAngles.y, 2), MathF.Round(pivot.transform.eulerAngles.x, 2)));
    }

    [Fact]
    public void M16FiresOnTouchAndLeavesImpactsWhereTheAimMeetsATarget()
    {
        Game.Start("Range");
        // Two taps in a row spend one round, leaving 29.
        Run("tap 940 608", "tap 940 608");
        Assert.Equal(29, PlayerController_Script.currentMagzine_bulletsCount);
        var player = GameObject.Find("Player");
        Assert.True(player.animation["M16_fire"].enabled);
        Assert.Equal(("Player", "(0.2, 1.5, 1)"), (Parent("M16Flash(Clone)"), GameObject.Find("M16Flash(Clone)").transform.position.ToString()));
        Assert.Equal("Ground", Parent("GroundImpact(Clone)"));
        // Moving the camera to x -6, -3 and 3 aims at metal, glass and the enemy's body collider.
        // Each impact of the matching kind is parented to what it hit, and the 0.2 s wait lets the
        // gun fire again.
        foreach (var (x, impact, target) in new[] { (-6, "MetalImpact", "Metal"), (-3, "GlassImpact", "Glass"), (3, "EnemyImpact", "enemy_bodyCollider") })
        {
            Run($"move Main Camera {x} 1.6 0", "wait 0.2", "tap 940 608");
            Assert.Equal(target, Parent(impact + "(Clone)"));
        }
        // The enemy collider in this scene has no receiver for the body-hit message, so it is
        // reported on the console instead of delivered.
        Assert.Contains("SendMessage IncreaseEnemyBodyHealthCounter has no receiver", printed.ToString());
        Run("wait 0.2");
        PlayerController_Script.currentMagzine_bulletsCount = 0;
        // An empty magazine plays the empty-fire clip, and the text reads 0 || 90.
        Run("tap 940 608");
        Assert.True(player.animation["M16_fire(rifle_empty)"].enabled);
        Assert.Equal("0 || 90", All<GUIText>()[0].text);
    }

    [Fact]
    public void M16ReloadHidesAndShowsTheMagazineOnTime()
    {
        Game.Start("Range");
        Run("wait 0.02");
        var m16 = All<PlayerController_Script>()[0];
        PlayerController_Script.currentMagzine_bulletsCount = 12;
        Run("tap 930 458");
        // Reloading at 12 fills the magazine at once to (30, 72) and hides the magazine holder.
        Assert.Equal((30, 72, false), (PlayerController_Script.currentMagzine_bulletsCount, PlayerController_Script.totalBullets, m16.magzine_Holder.activeSelf));
        Run("wait 0.9");
        // At 0.9 s into the reload, the magazine has left the gun and shows in the holder.
        Assert.Equal((false, true), (m16.gun_Magzine.activeSelf, m16.magzine_Holder.activeSelf));
        Run("tap 940 608", "wait 1.25");
        // The fire tap during the reload spent nothing. About 2.15 s in, the magazine is back on
        // the gun.
        Assert.Equal((true, false, 30), (m16.gun_Magzine.activeSelf, m16.magzine_Holder.activeSelf, PlayerController_Script.currentMagzine_bulletsCount));
        Run("wait 1.3", "tap 940 608");
        // About 3.45 s after the reload, firing spends a round again.
        Assert.Equal(29, PlayerController_Script.currentMagzine_bulletsCount);
    }

    [Fact]
    public void M16KitsHealthBarAndPointer()
    {
        Game.Start("Range");
        Run("wait 0.02");
        // Full health is a 300 px bar in this scene.
        Assert.Contains("Texture health (15,100,300,27)", Drawn);
        PlayerController_Script.playerHealtBarWidht = 100;
        PlayerController_Script.totalBullets = 0;
        Run("move Player -5 1 -5", "wait 0.02", "move Player 5 1 -5", "wait 0.02");
        // With health at 100 and an empty reserve, visiting both pickups brings them to 300 and
        // 90. The pointer follows the player.
        Assert.Equal((300, 90), (PlayerController_Script.playerHealtBarWidht, PlayerController_Script.totalBullets));
        Assert.Equal("(5, 1, -5)", GameObject.Find("PlayerPointer").transform.position.ToString());
    }

    [Fact]
    public void AnimationOverlayShowsInTheEditorOnly()
    {
        Game.Start("Level1");
        Run("hold 940 608 0.02");
        // In the editor the overlay names the clip that is playing. Outside the editor, no
        // AnimationDebug is left after one frame.
        Assert.Contains("Animation: Fire_standing", Drawn);
        Application.isEditor = false;
        try
        {
            Game.Start("Level1");
            Run("wait 0.02");
            Assert.Empty(All<AnimationDebug>());
        }
        finally { Application.isEditor = true; }
    }

    [Fact]
    public void AnimationSpeedSetsTheDefaultClipsSpeed()
    {
        Game.Start("Level1");
        Run("wait 5.1");
        // After the wave arrives, each of the two AnimationSpeed components has set MRG_Run's
        // speed to 1.5.
        Assert.All(All<AnimationSpeed>(), s => Assert.Equal(1.5f, s.animationTarget["MRG_Run"].speed));
        Assert.Equal(2, All<AnimationSpeed>().Length);
    }

    [Fact]
    public void TheLevelRequestsAnInterstitialAndThePauseButtonAsksToShowOne()
    {
        Game.Start("Level1");
        Run("wait 0.02");
        // Loading the level requests an interstitial. Pressing pause asks to show one, and none is
        // shown.
        Assert.Contains("Ad: an interstitial was requested", printed.ToString());
        Run("tap 982 42");
        Assert.Contains("Ad: no interstitial is shown", printed.ToString());
    }
}
