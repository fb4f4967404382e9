// Builds the MainMenuScreen scene as ../shared/SCENES.md describes.
using System;
using Assets.Scripts.Cosmetics;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.Video;
using static Build;

static class MainMenuScene
{
    public static string LeaderboardUrl => Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://localhost:5080/";

    public static void Create()
    {
        Add<StartCounter>(Obj("StartCounter", tag: "StartCounter"));
        Add<AchievementManager>(Obj("AchievementManager", tag: "AchievementManager"));
        Add<SafeAreaDetection>(Obj("SafeAreaDetection"));
        Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
        var character = Obj("Character", y: -2);
        Add<Animator>(character);
        Add<SpriteRenderer>(character);
        var switcher = Add<CosmeticSwitcher>(character, "CosmeticType", "Skin");
        var background = Obj("Background");
        Add<VideoPlayer>(background);
        var bRoll = Add<PlayBRoll>(background);
        var decor1 = Add<SwitchToExtraSprite1>(Decor(1), "CosmeticType", "Background");
        var shower = Add<UnlockScreenShower>(Obj("UnlockScreenShower"), "unlockScreen", Banner());
        var (skins, backgrounds) = Managers();
        Set(switcher, "cosmeticManager", skins);
        Set(bRoll, "cosmeticManager", backgrounds);
        Set(decor1, "cosmeticManager", backgrounds);
        Set(shower, "cosmeticManager", skins);
        var sound = SoundObjects(backgrounds);
        Add<SwitchToExtraSprite2>(Decor(2), "cosmeticManager", backgrounds, "CosmeticType", "Background");
        Add<SwitchToExtraSprite3>(Decor(3), "cosmeticManager", backgrounds, "CosmeticType", "Background");

        var canvas = Ui("Canvas", null);
        Add<SafeAreaPanel>(canvas);
        var menu = Add<MainMenu>(canvas, "menuClick", Add<AudioSource>(canvas, "clip", Art<AudioClip>("ButtonClick")));
        var reset = Add<ResetPlayerPrefs>(canvas);
        ClickSound = Add<ClickedButtonSound>(canvas).PlaySound;

        var main = Ui("MainMenuScreen", canvas);
        Add<Money>(Text("Money", main).gameObject);
        Button("Play", main, menu.ClickEndless);
        var customize = Button("Customize", main, menu.OpenSkins);
        customize.interactable = false;
        Button("Settings", main, menu.Settings);
        Button("Statistics", main, menu.Statistics);
        var credits = Ui("Credits", canvas, false);
        Button("Credits", main, () => main.SetActive(false), () => credits.SetActive(true));
        Button("Quit", main, menu.QuitYes);

        var endless = Ui("Endless", canvas, false);
        Button("PlayEndless", endless, Add<PlayEndless>(endless).Play);
        Button("PlayPlatformer", endless, Add<PlayPlatformer>(endless).Play);
        Add<Highscore>(endless, "text", Text("Highscore", endless), "InGame", false);
        var username = Add<TMP_InputField>(Ui("Username", endless));
        var user = Add<Username>(username.gameObject);
        username.onEndEdit.AddListener(_ => user.SwitchedUsername());
        Leaderboard(endless);
        Button("Back", endless, menu.backToMainMenu);

        var stats = Ui("StatsScreen", canvas, false);
        Add<Statistics>(stats, "playtimeCounter", Text("Playtime", stats), "launchesCounter", Text("Launches", stats),
            "jumpCounter", Text("Jumps", stats), "deathCounter", Text("Deaths", stats), "earntCoinsCounter", Text("Coins", stats));
        Button("Back", stats, menu.backToMainMenu);

        var controls = Ui("Controls", canvas, false);
        var method = Add<SetControlsMethod>(controls, "buttonBg1", Image("ButtonControlsHighlight", controls, "highlight").gameObject,
            "buttonBg2", Image("TiltControlsHighlight", controls, "highlight").gameObject);
        Button("ButtonControls", controls, () => method.ChangeControls(1));
        Button("TiltControls", controls, () => method.ChangeControls(2));
        Button("Back", controls, menu.backToMainMenu);
        var (tilt, calibration) = TiltPanels(canvas, menu.PressedBack);
        var confirm = Ui("ResetConfirmation", canvas, false);
        Button("Yes", confirm, reset.Reset);
        Button("No", confirm, menu.PressedBack);
        Set(reset, "loadingScreen", Image("LoadingScreen", canvas, "loading_screen", false).gameObject);

        var options = Ui("Options", canvas, false);
        var sliders = SettingsSliders(options, sound.GetComponent<SoundManager>());
        Add<SliderRememberer>(options, "graphics", sliders[0], "music", sliders[1], "sfx", sliders[2], "renderScale", sliders[3], "opacity", sliders[4], "size", sliders[5]);
        Button("Save", options, menu.SettingsSave);
        Button("ControlsButton", options, () => controls.SetActive(true));
        Button("TiltButton", options, () => tilt.SetActive(true));
        Button("ResetButton", options, () => confirm.SetActive(true));
        Button("CoinsButton", options, reset.Money);
        Button("Back", options, menu.SettingsSave, menu.backToMainMenu);

        var shop = Ui("CustomizationScreen", canvas, false);
        var shopMoney = Add<Money>(Text("Money", shop).gameObject);
        var skinUI = Carousel(shop, "Skin", skins, customize, shopMoney, null);
        var bgUI = Carousel(shop, "Background", backgrounds, customize, shopMoney, bRoll);
        customize.onClick.AddListener(skinUI.UpdateUI);
        customize.onClick.AddListener(bgUI.UpdateUI);
        Button("Back", shop, menu.backToMainMenu, bRoll.GoBackFromCosmetics);

        var link = Add<LinkUrl>(credits);
        Button("Website", credits, () => link.OpenUrl("https://example.com/catchcandy"));
        Button("Store", credits, () => menu.OpenLink("https://example.com/catchcandy/store"));
        var code = Add<TMP_InputField>(Ui("Code", credits));
        var secret = Add<SecretSkin>(code.gameObject);
        code.onEndEdit.AddListener(_ => secret.SecretCode());
        Button("Back", credits, menu.backToMainMenu);

        Set(menu, "MainMenuScreen", main, "StatsScreen", stats, "Options", options, "Endless", endless, "Controls", controls,
            "TiltConfiguration", tilt, "TiltCalibration", calibration, "ResetConfirmation", confirm, "CustomizationScreen", shop,
            "creditsScreen", credits, "graphicsSlider", sliders[0], "musicSlider", sliders[1], "sfxSlider", sliders[2],
            "renderScaleSlider", sliders[3], "opacitySlider", sliders[4], "sizeSlider", sliders[5]);
        ClickSound = null;
    }

    /// <summary>A shop carousel; its CosmeticsUI sits outside the (inactive) shop panel so that it awakes with the scene.</summary>
    static CosmeticsUI Carousel(GameObject shop, string type, CosmeticManager manager, Button customize, Money money, PlayBRoll preview)
    {
        var equip = Button("Equip" + type, shop);
        Add<Animator>(equip.gameObject);
        Add<AudioSource>(equip.gameObject);
        var ui = Add<CosmeticsUI>(Ui(type + "Carousel", shop.transform.parent.gameObject), "UIForWhat", type, "cosmeticManager", manager,
            "preview", Image(type + "Preview", shop), "textPreview", Text(type + "Name", shop), "equipButton", equip,
            "equipButtonText", Text(type + "Label", equip.gameObject), "openCustomizationButton", customize,
            "purchase", Add<AudioSource>(Obj(type + "PurchaseSound", shop)), "purchaseClip", Art<AudioClip>("purchase"),
            "notEnoughMoneyClip", Art<AudioClip>("notenoughmoney"));
        equip.onClick.AddListener(ui.Equip);
        equip.onClick.AddListener(money.UpdateCoins);
        Button("Next" + type, shop, ui.Next, ui.UpdateUI, () => preview?.PreviewBGs());
        Button("Previous" + type, shop, ui.Previous, ui.UpdateUI, () => preview?.PreviewBGs());
        return ui;
    }

    static void Leaderboard(GameObject parent)
    {
        var board = Ui("Leaderboard", parent);
        Add<Highscores>(board, "serverAddress", LeaderboardUrl);
        var names = new TextMeshProUGUI[10];
        var scores = new TextMeshProUGUI[10];
        for (int i = 0; i < 10; i++)
        {
            names[i] = Text("Name" + (i + 1), board);
            scores[i] = Text("Score" + (i + 1), board);
        }
        Add<DisplayHighscores>(board, "highscoreUserText", names, "highscoreText", scores);
    }

    static GameObject Banner()
    {
        var banner = Ui("UnlockBanner", null);
        Add<UnlockedCosmeticScreen>(banner, "messageText", Text("Message", banner), "image", Image("Icon", banner));
        return Prefab(banner);
    }

    public static GameObject Decor(int n)
    {
        var d = Obj("Decor " + n, x: n * 3 - 6, y: 3);
        Add<SpriteRenderer>(d);
        return d;
    }

    /// <summary>The Skins and Backgrounds managers.</summary>
    public static (CosmeticManager, CosmeticManager) Managers() =>
        (Add<CosmeticManager>(Obj("Skins"), "typeOfCosmetic", "Skin"), Add<CosmeticManager>(Obj("Backgrounds"), "typeOfCosmetic", "Background"));

    /// <summary>The SoundManager object (music, mixer, pitch) and the ambience.</summary>
    public static GameObject SoundObjects(CosmeticManager backgrounds)
    {
        var sound = Obj("SoundManager", tag: "SoundManager");
        Add<AudioSource>(sound);
        Add<SoundManager>(sound, "audioMixer", Art<AudioMixer>("AudioMixer"));
        Add<PlayBGMusic>(sound, "cosmeticManager", backgrounds);
        Add<PitchMatchSpeed>(sound);
        var ambience = Obj("Ambience");
        Add<AudioSource>(ambience);
        Add<PlayEnvironmentEffect>(ambience, "cosmeticManager", backgrounds);
        return sound;
    }

    /// <summary>Graphics, music, effects, render scale, opacity and size sliders.</summary>
    public static Slider[] SettingsSliders(GameObject parent, SoundManager sound)
    {
        var s = new[]
        {
            Slider("GraphicsSlider", parent, 0, 1, 1), Slider("MusicSlider", parent, -40, 0, 0, sound.SetMusicVolume),
            Slider("SFXSlider", parent, -40, 1, 1, sound.SetSFXVolume), Slider("RenderScaleSlider", parent, 0.1f, 1, 0.5f),
            Slider("OpacitySlider", parent, 0, 1, 0.5f), Slider("SizeSlider", parent, 0.5f, 1.5f, 1),
        };
        Add<PostProcessingSlider>(s[0].gameObject, "slider", s[0]);
        Add<MusicSlider>(s[1].gameObject, "slider", s[1]);
        Add<SFXSlider>(s[2].gameObject, "slider", s[2]);
        return s;
    }

    /// <summary>The tilt configuration panel with the calibration panel inside it.</summary>
    public static (GameObject, GameObject) TiltPanels(GameObject canvas, UnityEngine.Events.UnityAction back)
    {
        var tilt = Ui("TiltConfiguration", canvas, false);
        var config = Add<TiltConfiguration>(tilt, "sensitivity", Slider("SensitivitySlider", tilt, 0.5f, 10, 3),
            "deadzone", Slider("DeadzoneSlider", tilt, 0, 0.5f, 0));
        config.resetCalibration = Button("ResetCalibration", tilt, config.ResetCalibration);
        config.resetCalibration.gameObject.SetActive(false);
        Released[config.sensitivity] = config.SaveSliders;
        Released[config.deadzone] = config.SaveSliders;
        var calibration = Ui("TiltCalibration", tilt, false);
        Add<TiltCalibration>(calibration, "timerText", Text("Timer", calibration));
        Button("Calibrate", tilt, () => calibration.SetActive(true));
        Button("Back", tilt, back);
        return (tilt, calibration);
    }
}
