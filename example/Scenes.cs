// The build list: each scene creates its objects and sets the fields that Unity's scene files and
// inspector would hold. Textures, styles and sounds are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene method builds its objects through the helpers below, and the stub's GameObject
/// constructor adds every new object to the loaded scene, so no helper has to register what it
/// makes.
/// </summary>
public static class Scenes
{
    // The order matters: UIScript.Exitbtn loads level 1, the loading screen and nextbtn the next one,
    // and StartWaves unlocks loadedLevel - 3.
    public static List<KeyValuePair<string, Action>> BuildList() => new List<KeyValuePair<string, Action>>
    {
        new("Range", Range),
        new("MenuScene", MenuScene),
        new("settingsSoundMenu", SettingsSoundMenu),
        new("loadingScene", LoadingScene),
        new("Level1", () => Level(true)),
        new("Level2", () => Level(false)),
    };

    /// <summary>
    /// A placeholder texture carries only a name; Game.Show prints that name for each GUITexture,
    /// so the names are how a test tells textures apart.
    /// </summary>
    static Texture2D Tex(string name) => new Texture2D { name = name };

    static GUIStyle Style(string name) => new GUIStyle { name = name };

    /// <summary>
    /// The tag defaults to the same "Untagged" a new GameObject starts with. The parent is set
    /// before localPosition, so x, y and z count from the parent; with no parent the local position
    /// is the world position.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", Transform parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// centerY lifts the box inside its object: the level player's box at centerY 1.5 and height
    /// 3.4 spans local y from -0.2 to 3.2.
    /// </summary>
    static BoxCollider Box(GameObject g, float centerY, float x, float y, float z, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.center = new Vector3(0, centerY, 0);
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    // A square button at a pixel rect from the bottom-left, with its normal and pressed textures.
    static (GUITexture, Texture2D[]) Button(string name, float x, float y, float size)
    {
        // Index 0 is the normal texture and index 1 the pressed one, and the GUITexture starts on
        // index 0.
        var textures = new[] { Tex(name + "_normal"), Tex(name + "_pressed") };
        var button = Obj(name).AddComponent<GUITexture>();
        button.texture = textures[0];
        // The inset counts from the bottom-left, while Game.Show prints it from the top-left: at a
        // screen height of 768, Fire at (880, 100, 120) prints with y = 768 - 100 - 120 = 548.
        button.pixelInset = new Rect(x, y, size, size);
        return (button, textures);
    }

    /// <summary>
    /// Each name becomes a clip added under that same name; animation.clip gets a separate clip
    /// named after the first, so at least one name is needed.
    /// </summary>
    static Animation Clips(GameObject g, params string[] names)
    {
        var animation = g.AddComponent<Animation>();
        foreach (var name in names) animation.AddClip(new AnimationClip { name = name }, name);
        animation.clip = new AnimationClip { name = names[0] };
        return animation;
    }

    /// <summary>
    /// The Renderer lets copies of the prefab show in Game.Show's renderer list; the script fields
    /// keep what Host.Asset returns.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var g = Obj(name);
        g.AddComponent<Renderer>();
        return Host.Asset(g);
    }

    static void Range()
    {
        // The camera sits at eye height 1.6, the same height as the targets below, so its
        // straight-ahead view meets them.
        Obj("Main Camera", 0, 1.6f, 0, "MainCamera").AddComponent<Camera>();
        var player = Obj("Player", 0, 1, 0, "Player");
        Box(player, 0, 1, 2, 1);
        var m16 = player.AddComponent<PlayerController_Script>();
        Clips(player, "M16_fire", "M16_fire(rifle_empty)", "M16_reload");
        (m16.fireBtnTexture_Normal, m16.fireBtnTextures) = Button("Fire", 880, 100, 120);
        (m16.reloadBtnTexture_Normal, m16.reloadBtnTextures) = Button("Reload", 880, 260, 100);
        m16.metalPrefab = Prefab("MetalImpact");
        m16.groundPrefab = Prefab("GroundImpact");
        m16.glassPrefab = Prefab("GlassImpact");
        m16.enemyPrefab = Prefab("EnemyImpact");
        m16.gun_Magzine = Obj("GunMagazine", 0, 0.3f, 0.5f, parent: player.transform);
        m16.magzine_Holder = Obj("MagazineHolder", 0.2f, 0.3f, 0.3f, parent: player.transform);
        m16.muzzleFlashPrefab = Prefab("M16Flash");
        m16.muzzleSmokePrefab = Prefab("M16Smoke");
        m16.muzzleSpot = Obj("MuzzleSpot", 0.2f, 0.5f, 1, parent: player.transform);
        m16.bulletsCounterText = Obj("BulletsCounter").AddComponent<GUIText>();
        m16.playerPointer = Obj("PlayerPointer");
        m16.healthBarBGTexture1 = Tex("health_bg");
        m16.healthBarBGTexture2 = Tex("health");
        // Targets side by side in front of the camera: it meets the one at x = 0.
        string[] tags = { "Metal", "Glass", "Ground", "enemy_bodyCollider", "enemy_headColldier" };
        // x = 3i - 6 places the five targets at -6, -3, 0, 3 and 6, so the one ahead of the camera
        // is the "Ground" target.
        for (int i = 0; i < tags.Length; i++) Box(Obj(tags[i], 3 * i - 6, 1.6f, 10, tags[i]), 0, 2, 2, 0.5f);
        // Both kits are trigger boxes behind the player, at x = -5 and x = 5.
        Box(Obj("HealthKit", -5, 1, -5, "healthKit"), 0, 1, 1, 1, true);
        Box(Obj("BulletsKit", 5, 1, -5, "bulletsKit"), 0, 1, 1, 1, true);
    }

    static void MenuScene()
    {
        var menu = Obj("Menu").AddComponent<Menu>();
        menu.bgTexture = Tex("menu_bg");
        menu.playTexture = Style("play");
        menu.settingTexture = Style("settings");
        menu.moreTexture = Style("more");
        // MenuScene and SettingsSoundMenu each build their own sound controller, which reads the
        // saved volumes again when it starts.
        Sound();
    }

    static void Sound()
    {
        var sound = Obj("StartUpSound").AddComponent<StartUpSoundController_Script>();
        sound.musicClip = new AudioClip { name = "music" };
        sound.buttonClip = new AudioClip { name = "button" };
    }

    static void SettingsSoundMenu()
    {
        var settings = Obj("Settings").AddComponent<settingSoundVolumeController_Script>();
        settings.progressBarTexture = Tex("bar");
        settings.progressBarBGTexture = Tex("bar_bg");
        settings.settingsTexture = Tex("settings");
        settings.bgLayerStyle = Style("settings_bg");
        settings.settingTitle = Style("title");
        settings.plusButtonStyle = Style("plus");
        settings.minusButtonStyle = Style("minus");
        settings.backButtonStyle = Style("back");
        settings.musicLabelStyle = Style("music_label");
        settings.fxLabelStyle = Style("fx_label");
        Sound();
    }

    static void LoadingScene()
    {
        var quad = Obj("LoadingQuad");
        quad.AddComponent<Renderer>();
        quad.AddComponent<AnimateLoadingSprite>();
        // LoadNextLevel loads loadedLevel + 1; the loading scene is index 3 in the build list, so
        // it loads Level1 at index 4.
        quad.AddComponent<LoadNextLevel>();
    }

    // Level1 looks around with TouchLook, Level2 with MouseLookNew.
    static void Level(bool touchLook)
    {
        // The camera is a child of the pivot at local zero, so the look script on the pivot turns
        // the camera with it.
        var pivot = Obj("CameraPivot", 0, 1.6f, 0);
        var camera = Obj("Main Camera", 0, 0, 0, "MainCamera", pivot.transform);
        camera.AddComponent<Camera>();
        // As a child of the camera, the flash stays ahead of the aim whichever way the pivot
        // turns.
        var flash = Obj("MuzzleFlash", 0.2f, -0.2f, 1, parent: camera.transform);
        flash.AddComponent<Renderer>();
        flash.AddComponent<MuzzulFlash>();

        // Its box is where the enemies' shots meet it; the camera inside it is not hit by its own aim.
        var player = Obj("Player", 0, 0, 0, "Player");
        player.AddComponent<CharacterController>();
        Box(player, 1.5f, 1, 3.4f, 1);
        var p = player.AddComponent<PlayerController>();
        p.animationTarget = Clips(player, "Fire_standing");
        player.AddComponent<AnimationDebug>();
        // The PlayerController and the AnimationController share the single Animation that Clips
        // made.
        player.GetComponent<AnimationController>().animationTarget = p.animationTarget;
        (p.fireBtnTexture_Normal, p.fireBtnTextures) = Button("Fire", 880, 100, 120);
        (p.zoomBtnTexture_Normal, p.zoomBtnTextures) = Button("Zoom", 740, 100, 100);
        (p.reloadBtnTexture_Normal, p.reloadBtnTextures) = Button("Reload", 880, 260, 100);
        (p.pauseBtnTexture_Normal, p.pauseBtnTextures) = Button("Pause", 950, 694, 64);
        p.healthBarBGTexture1 = Tex("health_bg");
        p.healthBarBGTexture2 = Tex("health");
        p.cureTexture = Tex("cure");
        p.bulletStyle = Style("bullets");
        p.cureStyle = Style("cures");
        p.groundPrefab = Prefab("BulletHole");
        p.explosion = Prefab("Explosion");

        Obj("admob").AddComponent<InterstitialAd>();
        var menus = Obj("Menus");
        // The pause and game-over scripts sit on one Menus object.
        var pause = menus.AddComponent<PauseController_Script>();
        pause.bgLayerStyle = Style("pause_bg");
        pause.pausetitle = Style("pause_title");
        pause.resumeButtonSyle = Style("resume");
        pause.replayGamesButtonSyle = Style("replay");
        pause.mainMenuButtonSyle = Style("main_menu");
        var over = menus.AddComponent<GameOver_Script>();
        over.bgLayerStyle = Style("game_over_bg");
        over.title = Style("game_over_title");
        over.replayGamesButtonSyle = Style("replay");
        over.mainMenuButtonSyle = Style("main_menu");

        // Four points on the player's straight-ahead aim, and a wave of two enemies beside them.
        var points = Enumerable.Range(0, 4).Select(i => Obj("Point" + i, 0, 0, 10 + 2 * i).transform).ToArray();
        var wave = Obj("wave01");
        // The enemies are made as children of the wave before the wave becomes an asset below, so
        // copies of the wave include both of them.
        Enemy("Enemy1", -3, 12, wave, points);
        Enemy("Enemy2", 3, 14, wave, points);
        var waves = Obj("Waves").AddComponent<StartWaves>();
        // Range(1, 5) yields the numbers 1 to 5, one picture per wave.
        waves.textureWaves = Enumerable.Range(1, 5).Select(WavePicture).ToArray();
        // All five waves use the same asset, and enemyCounted matches its two enemies.
        waves.wave01_prefab = waves.wave02_prefab = waves.wave03_prefab = waves.wave04_prefab = waves.wave05_prefab = Host.Asset(wave);
        waves.enemyCounted = 2;
        waves.gameComplete = GameComplete();

        // The box is 1 high and centred at y = -0.5, so its top is the floor at y = 0.
        Box(Obj("Ground", 0, -0.5f, 0, "Ground"), 0, 200, 1, 200);
        // The kits are trigger boxes tagged "Cure", at x = -5 and x = 5, three units ahead.
        foreach (var x in new[] { -5, 5 }) Box(Obj("HealthKit", x, 0.5f, 3, "Cure"), 0, 1, 1, 1, true).gameObject.AddComponent<Cure>();

        if (touchLook)
        {
            var look = pivot.AddComponent<TouchLook>();
            look.disable_shootButton = p.fireBtnTexture_Normal;
            look.disable_zoomButton = p.zoomBtnTexture_Normal;
            // Only the GUITexture is kept: a 200-pixel square in the bottom-left corner.
            look.disable_Touchlook_Rect = Button("LookExcluded", 0, 0, 200).Item1;
        }
        else
        {
            pivot.AddComponent<Rigidbody>();
            pivot.AddComponent<MouseLookNew>();
        }
    }

    static void Enemy(string name, float x, float z, GameObject wave, Transform[] points)
    {
        // Each enemy's body box has centre y 1 and height 2, so it spans y 0 to 2.
        var enemy = Obj(name, x, 0, z, "EnemyBody", wave.transform);
        Box(enemy, 1, 1, 2, 1);
        enemy.AddComponent<Renderer>();
        enemy.AddComponent<NavMeshAgent>();
        var speed = enemy.AddComponent<AnimationSpeed>();
        speed.animationTarget = Clips(enemy, "MRG_Run", "Fire_standing", "MG_Die_on_belt");
        speed.speed = 1.5f;
        var ai = enemy.AddComponent<EnemyAI>();
        ai.target = points;
        ai.playerHealthDecreaseValue = 0.5f;
        var flash = Obj("EnemyFlash", 0.2f, 1.2f, 0.6f, parent: enemy.transform);
        flash.AddComponent<Renderer>();
        ai.other = flash.AddComponent<EnemyMuzzulFlash>();
        // The head box at y 2.25 with size 0.5 spans 2.0 to 2.5, just above the body box.
        Box(Obj("Head", 0, 2.25f, 0, "EnemyHead", enemy.transform), 0, 0.5f, 0.5f, 0.5f).gameObject.AddComponent<HeadShot>();
    }

    static GameObject WavePicture(int number)
    {
        var picture = Obj("Wave" + number);
        var texture = picture.AddComponent<GUITexture>();
        texture.texture = Tex("wave" + number);
        // (1024 - 400) / 2 = 312 and (768 - 100) / 2 = 334 centre the 400 by 100 picture on a 1024
        // by 768 screen.
        texture.pixelInset = new Rect(312, 334, 400, 100);
        // It stays inactive, so Find and FindObjectsOfType skip it until something activates it.
        picture.SetActive(false);
        return picture;
    }

    // Inactive until the wave is won; its buttons call UIScript as Unity's UI would.
    static GameObject GameComplete()
    {
        var panel = Obj("GameComplete");
        panel.AddComponent<UIScript>();
        string[] buttons = { "Exitbtn", "restart", "nextbtn" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // The three buttons sit 175 pixels apart, at x = 250, 425 and 600.
            var (texture, _) = Button(buttons[i], 250 + 175 * i, 300, 120);
            // UIButton sends its method to transform.parent, so each button must be a child of the
            // panel that carries UIScript.
            texture.transform.parent = panel.transform;
            // The method name equals the button's own name, so each button calls the UIScript
            // method it is named after.
            texture.gameObject.AddComponent<UIButton>().method = buttons[i];
        }
        // While the panel is inactive, its children are not activeInHierarchy either, so their
        // UIButtons are not found.
        panel.SetActive(false);
        return panel;
    }
}
