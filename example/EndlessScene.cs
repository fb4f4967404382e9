// Builds the Endless scene as ../shared/SCENES.md describes.
using Assets.Scripts.Cosmetics;
using Scripts;
using Scripts.FallingObjects;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using static Build;

static class EndlessScene
{
    public static void Create()
    {
        Add<GameManager>(Obj("GameManager", tag: "GameManager"));
        Add<SafeAreaDetection>(Obj("SafeAreaDetection"));
        var camera = Obj("Main Camera", tag: "MainCamera");
        Add<Camera>(camera);
        Add<CameraScript>(camera, "arena", Add<SpriteRenderer>(Obj("Arena"), "sprite", Sprite("arena", 11, 10)));
        Add<shake>(camera, "camAnim", Add<Animator>(camera));
        var floor = Obj("Floor", tag: "Floor", y: -5);
        floor.layer = GroundLayer;
        Add<BoxCollider2D>(floor, "size", new Vector2(11, 1));
        foreach (var side in new[] { -6, 6 }) Add<BoxCollider2D>(Obj("Wall", x: side), "size", new Vector2(1, 20));

        var player = Obj("Player", tag: "Player", y: -4);
        var body = Add<Rigidbody2D>(player);
        Add<BoxCollider2D>(player);
        Add<SpriteRenderer>(player);
        Add<Animator>(player);
        Add<MovementScript>(player, "rb", body, "speed", 1.5f, "jumpHeight", 5f, "_groundCheckLayers", (LayerMask)(1 << GroundLayer));
        var switcher = Add<CosmeticSwitcher>(player, "CosmeticType", "Skin", "effects", true);
        Add<TiltInput>(player);
        Add<PlayerExplosion>(player, "explosion", Effect("PlayerExplosion"));
        var decor1 = Add<SwitchToExtraSprite1>(MainMenuScene.Decor(1), "CosmeticType", "Background");
        var (skins, backgrounds) = MainMenuScene.Managers();
        Set(switcher, "cosmeticManager", skins);
        Set(decor1, "cosmeticManager", backgrounds);
        var sound = MainMenuScene.SoundObjects(backgrounds).GetComponent<SoundManager>();
        Add<SwitchToExtraSprite2>(MainMenuScene.Decor(2), "cosmeticManager", backgrounds, "CosmeticType", "Background");
        Add<SwitchToExtraSprite3>(MainMenuScene.Decor(3), "cosmeticManager", backgrounds, "CosmeticType", "Background");

        var coin = Falling<Coin>("Coin", 1, "explosion", Effect("CoinExplosion"), "consumption", Effect("CoinPickup"), "scoreAddText", Effect("PlusOne"));
        var rgb = Obj("RGB", tag: "RGBEffect");
        Add<RGBEffect>(rgb, "coins", coin, "song", Art<AudioClip>("rgb_song"));
        Add<FoodSpawner>(Obj("FoodSpawner"),
            "Dodskalle", Falling<Battery>("Battery", 1, "consume", Effect("BatteryPickup"), "explode", Effect("BatteryExplosion")),
            "Lakrits", Falling<Meteor>("Meteor", 1.2f, "explode", Effect("MeteorExplosion")),
            "slowmo", Falling<SlowMoBattery>("SlowMoBattery", 1, "consume", Effect("SlowMoPickup"), "explode", Effect("SlowMoExplosion")),
            "heal", Falling<HealBattery>("HealBattery", 1, "consume", Effect("HealPickup"), "explode", Effect("HealExplosion")),
            "rgb", Prefab(rgb));
        var wipes = Add<WipeManager>(Obj("WipeManager"));
        Obj("WipeParent", tag: "WipeParent");
        var volume = Obj("Global Volume");
        var profile = new VolumeProfile();
        profile.Add<ChromaticAberration>();
        profile.Add<UnityEngine.Rendering.Universal.Vignette>();
        profile.Add<LensDistortion>();
        profile.Add<ColorAdjustments>();
        Add<Volume>(volume, "profile", profile);
        Add<SlowMotionEffect>(volume);

        var canvas = Ui("Canvas", null);
        Add<SafeAreaPanel>(canvas);
        var gui = Ui("GameGUI", canvas);
        Add<ScoreText>(Text("Score", gui).gameObject);
        var health = Text("Health", gui).gameObject;
        Add<HealthCounter>(health);
        Add<UIFollowPlayer>(health, "playerPivot", player.transform, "offset", new Vector2(0, 120));
        var hearts = new UnityEngine.UI.Image[5];
        for (int i = 0; i < 5; i++) hearts[i] = Image("Heart" + (i + 1), gui);
        Add<HeartDisplay>(Ui("Hearts", gui), "numOfHearts", 5, "hearts", hearts, "fullHeart", Sprite("heart_full"),
            "emptyHeart", Sprite("heart_empty"), "invisible", Sprite("heart_invisible"));
        Add<WipesText>(Text("Wipes", gui).gameObject);
        Add<Highscore>(gui, "text", Text("Highscore", gui));
        Add<FPS>(Text("FPS", gui).gameObject);
        var movement = player.GetComponent<MovementScript>();
        var jump = Button("Jump", gui, movement.Jump).gameObject;
        var wipe = Button("Wipe", gui, wipes.UserWipe).gameObject;
        var pauseButton = Button("Pause", gui).gameObject;
        Add<SlowMoVignette>(Image("SlowMoVignette", canvas, "slowmo_vignette").gameObject);
        var damage = Image("DamageVignette", null, "damage_vignette").gameObject;
        Add<RemoveObjectAfterTime>(damage);
        Add<global::Vignette>(Ui("Vignette", canvas), "vignette", Prefab(damage));

        var pause = Add<PauseMenu>(Ui("PauseMenus", canvas));
        pauseButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(pause.PauseGame);
        var background = Image("PauseBackground", canvas, "pause_background", false).gameObject;
        var menu = Ui("PauseMenu", canvas, false);
        var quit = Ui("QuitConfirm", canvas, false);
        var restart = Ui("RestartConfirm", canvas, false);
        var (tilt, calibration) = MainMenuScene.TiltPanels(canvas, pause.PauseGame);
        var settings = Ui("UISettings", canvas, false);
        Button("Resume", menu, pause.Resume);
        Button("PauseSettings", menu, () => menu.SetActive(false), () => settings.SetActive(true));
        Button("Restart", menu, () => menu.SetActive(false), () => restart.SetActive(true));
        Button("QuitGame", menu, () => menu.SetActive(false), () => quit.SetActive(true));
        Button("YesQuit", quit, pause.YesQuit);
        Button("NoQuit", quit, pause.PauseGame);
        Button("YesRestart", restart, pause.YesRestart);
        Button("NoRestart", restart, pause.PauseGame);
        var sliders = MainMenuScene.SettingsSliders(settings, sound);
        Button("SaveSettings", settings, pause.SaveSettings);
        Button("TiltButton", settings, () => tilt.SetActive(true));
        Button("BackToPause", settings, pause.PauseGame);

        var death = Ui("DeathScreen", canvas, false);
        var score = Add<ScoreScript>(death, "pauseMenu", pause, "gameGUI", gui);
        Add<DeathScoreShower>(Text("Summary", death).gameObject);
        Add<Highscore>(death, "text", Text("Highscore", death));
        var upload = Ui("Upload", death);
        Add<Highscores>(upload, "serverAddress", MainMenuScene.LeaderboardUrl);
        Add<UploadNewHighscore>(upload);
        Button("PlayAgain", death, score.RestartScene);
        Button("Menu", death, Add<QUIT>(death).Quit);

        var first = Ui("FirstTime", canvas);
        var page1 = Ui("FirstTimeScreen", first, false);
        Add<Animator>(page1);
        var page2 = Ui("FirstTimeScreenP2", first, false);
        Button("Next", page1, () => page2.SetActive(true));
        Button("Close", page2, Add<FirstTime>(first, "FirstTimeScreen", page1, "FirstTimeScreenP2", page2).Close);

        var tutorial = Ui("Tutorial", canvas);
        Add<Tutorial>(tutorial, "TiltAnimation", Image("TiltAnimation", tutorial, "tilt_animation", false).gameObject,
            "tutorialText1", Text("TutorialText1", tutorial, "Collect the green batteries!", false).gameObject,
            "tutorialText2", Text("TutorialText2", tutorial, "Avoid the meteors!", false).gameObject,
            "tutorialText3", Text("TutorialText3", tutorial, "Press Wipe to clear the screen!", false).gameObject,
            "haveFunText", Text("HaveFunText", tutorial, "Have fun!", false).gameObject,
            "jumpButton", jump, "wipeButton", wipe, "pauseButton", pauseButton);

        Set(pause, "pauseMenuUI", menu, "pauseBackground", background, "quitConfirm", quit, "restartConfirm", restart,
            "UISettings", settings, "deathScreen", death, "player", player, "TiltConfiguration", tilt, "TiltCalibration", calibration,
            "graphicsSlider", sliders[0], "musicSlider", sliders[1], "sfxSlider", sliders[2], "renderScaleSlider", sliders[3],
            "UIOpacity", sliders[4], "UIScale", sliders[5], "gameGUI", gui);
    }

    static GameObject Falling<T>(string name, float fallSpeed, params object[] effects) where T : Component
    {
        var g = Obj(name, y: 5);
        Add<Rigidbody2D>(g, "gravityScale", 0f);
        Add<BoxCollider2D>(g, "isTrigger", true, "size", new Vector2(0.6f, 0.6f));
        Add<SpriteRenderer>(g, "sprite", Sprite(name));
        Set(Add<T>(g, effects), "_fallSpeed", fallSpeed);
        return Prefab(g);
    }
}
