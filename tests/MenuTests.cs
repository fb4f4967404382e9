/*
 * Drives the main menu and its panels through the Play host: launch bookkeeping, navigation with
 * Back and escape, statistics, the skin and background shops, settings, controls, tilt
 * calibration, username, reset, mode switching, credits, milestone banners and the safe area.
 * Tests seed PlayerPrefs through the Play constructor, then check PlayerPrefs, panel objects by
 * name and the host's printed view. Launch restarts with the same prefs file to test what
 * persists.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void M1_LaunchCountsStartsSetsDefaultsAndKeepsOneCounter()
    {
        // The launch counts one start, fills defaults for unset keys and stores the username in
        // lower case.
        var play = new Play("username", "BoB");
        Assert.Equal(1, PlayerPrefs.GetInt("starts"));
        Assert.Equal(-15f, PlayerPrefs.GetFloat("MusicVolume"));
        Assert.Equal(1, PlayerPrefs.GetInt("Skinidle"));
        Assert.Equal(1, PlayerPrefs.GetInt("Backgroundbg"));
        Assert.Equal("bob", PlayerPrefs.GetString("username"));
        play.Run("click Play", "click PlayPlatformer", "wait 0.1", "click Quit", "wait 0.1");
        Assert.Equal("MainMenuScreen", play.Show().Split('\n')[0]);
        // Returning reloads the menu, yet only one start counter and one achievement manager exist
        // and starts is not counted again.
        Assert.Single(GameObject.FindGameObjectsWithTag("StartCounter"));
        Assert.Single(GameObject.FindGameObjectsWithTag("AchievementManager"));
        Assert.Equal(1, PlayerPrefs.GetInt("starts"));
        PlayerPrefs.SetFloat("MusicVolume", -5);
        play.Run("wait 0.1");
        play.Launch();
        Assert.Equal(2, PlayerPrefs.GetInt("starts"));
        // A relaunch counts a second start but keeps the saved volume over the default.
        Assert.Equal(-5f, PlayerPrefs.GetFloat("MusicVolume"));
    }

    [Fact]
    public void M2_PanelsOpenAndBackAndEscapeReturnWithAClick()
    {
        var play = new Play();
        foreach (var (button, panel) in new[] { ("Play", "Endless"), ("Customize", "CustomizationScreen"), ("Settings", "Options"), ("Statistics", "StatsScreen"), ("Credits", "Credits") })
        {
            play.Run("click " + button);
            Assert.True(Find(panel).activeSelf, panel);
            Assert.Null(Find("MainMenuScreen"));
            play.Run("click Back");
            Assert.NotNull(Find("MainMenuScreen"));
        }
        Assert.Contains("Canvas: last one-shot ButtonClick", play.Show());
        // Escape during calibration leaves it open; seven seconds later escape closes the whole
        // tilt configuration and leaves Options.
        play.Run("click Settings", "click TiltButton", "click Calibrate", "key escape");
        Assert.NotNull(Find("TiltCalibration"));
        play.Run("wait 7", "key escape");
        Assert.Null(Find("TiltConfiguration"));
        Assert.NotNull(Find("Options"));
        play.Run("click ResetButton", "click No");
        Assert.Null(Find("ResetConfirmation"));
        Assert.NotNull(Find("Options"));
        play.Run("key escape");
        Assert.NotNull(Find("MainMenuScreen"));
        Assert.Null(Find("Options"));
    }

    [Fact]
    public void M3_StatisticsShowWhatRunsSaved()
    {
        // 90061 s is 25 h 1 m 1 s and shows as 25h; 1500 s is under an hour and shows as 25m.
        var play = new Play("playtime", 90061f, "totalJumps", 12, "deaths", 3, "totalMoney", 40);
        play.Run("click Statistics");
        Assert.Equal(new[] { "25h", "1", "12", "3", "40" }, new[] { "Playtime", "Launches", "Jumps", "Deaths", "Coins" }.Select(Text));
        PlayerPrefs.SetFloat("playtime", 1500);
        play.Run("click Back", "click Statistics");
        Assert.Equal("25m", Text("Playtime"));
    }

    [Fact]
    public void M4_SkinShopBrowsesBuysInTwoPressesAndEquips()
    {
        var play = new Play("money", 120);
        play.Run("click Customize");
        Assert.Equal("Equipped", Text("SkinLabel"));
        Assert.False(Find("EquipSkin").GetComponent<UnityEngine.UI.Button>().interactable);
        play.Run("click NextSkin");
        Assert.Equal(("Golden robot", "100 coins"), (Text("SkinName"), Text("SkinLabel")));
        Assert.Contains("SkinPreview: image gold_icon", play.Show());
        // The next skin costs 100 coins; the first Equip press only asks for confirmation and
        // spends nothing.
        play.Run("click EquipSkin");
        Assert.Equal("Are you sure?", Text("SkinLabel"));
        Assert.Equal(120, PlayerPrefs.GetInt("money"));
        // The second press buys: 120 - 100 leaves 20 coins and marks Skingold owned; a third press
        // equips it as skin 1.
        play.Run("click EquipSkin");
        Assert.Equal(("Equip", 20, 1), (Text("SkinLabel"), PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("Skingold")));
        Assert.Equal("20", Text("Money"));
        play.Run("click EquipSkin");
        Assert.Equal(("Equipped", 1), (Text("SkinLabel"), PlayerPrefs.GetInt("equippedSkin")));
        // The next skin needs a score; pressing Equip shows the requirement for about two seconds
        // before Locked returns.
        play.Run("click NextSkin", "click EquipSkin");
        Assert.Equal("Get 200 points", Text("SkinLabel"));
        play.Run("wait 2.1");
        Assert.Equal("Locked", Text("SkinLabel"));
        // Browsing wraps both ways: three steps back from skin 2 pass skin 0 and land on the last,
        // Tired robot, and one step forward wraps to Robot.
        play.Run("click PreviousSkin", "click PreviousSkin", "click PreviousSkin");
        Assert.Equal("Tired robot", Text("SkinName"));
        play.Run("click NextSkin");
        Assert.Equal("Robot", Text("SkinName"));
    }

    [Fact]
    public void M5_BackgroundShopPreviewsAndTheEquippedOneDressesTheMenu()
    {
        var play = new Play("money", 160);
        play.Run("click Customize", "click NextBackground");
        Assert.Contains("Background: video space_video", play.Show());
        // Confirm, buy and equip take 160 coins down to 10, so this background costs 150.
        play.Run("click EquipBackground", "click EquipBackground", "click EquipBackground", "click Back");
        Assert.Equal((10, 1), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("equippedBackground")));
        // Reloading the menu dresses it in the equipped background's video, music, ambience and
        // decor.
        play.Run("click Play", "click PlayPlatformer", "wait 0.1", "click Quit", "wait 0.1");
        var view = play.Show();
        foreach (var part in new[] { "Background: video space_video", "SoundManager: playing space_music", "Ambience: playing space_ambience", "Decor 1: sprite space_decor1", "Decor 2: sprite space_decor2", "Decor 3: sprite space_decor3" })
            Assert.Contains(part, view);
        PlayerPrefs.SetInt("money", 10);
        // Previewing another background and leaving without equipping puts the equipped one back
        // on the menu.
        play.Run("click Customize", "click PreviousBackground", "click Back");
        Assert.Contains("Background: video space_video", play.Show());
    }

    [Fact]
    public void M6_EquippedSkinShowsItsAnimationOrItsIconAndEffects()
    {
        var play = new Play();
        Assert.Contains("Character: sprite none at (0, -2); animator idle", play.Show());
        PlayerPrefs.SetInt("Skingold", 1);
        PlayerPrefs.SetInt("equippedSkin", 1);
        play.Run("wait 0.1");
        // After a relaunch an icon-only skin shows its sprite with the animator off.
        play.Launch();
        Assert.Contains("Character: sprite gold_icon", play.Show());
        Assert.False(Find("Character").GetComponent<Animator>().enabled);
        PlayerPrefs.SetInt("Skincrown", 1);
        PlayerPrefs.SetInt("equippedSkin", 3);
        // In a run, the crown skin plays its own animator state and adds crown_effects as the
        // player's first child.
        play.StartRun();
        Assert.Equal("crown", Find("Player").GetComponent<Animator>().state);
        Assert.Equal("crown_effects", Find("Player").transform.GetChild(0).name);
    }

    [Fact]
    public void M7_SettingsSlidersShowSaveAndSetTheMixer()
    {
        var play = new Play("SFXVolume", -10f, "UISize", 1.2f);
        play.Run("click Settings");
        // Sliders load saved values, and music falls back to its -15 default.
        Assert.Equal((-15f, -10f, 1.2f), (Find("MusicSlider").GetComponent<UnityEngine.UI.Slider>().value, Find("SFXSlider").GetComponent<UnityEngine.UI.Slider>().value, Find("SizeSlider").GetComponent<UnityEngine.UI.Slider>().value));
        play.Run("slide MusicSlider -40", "slide SFXSlider -3", "slide GraphicsSlider 0.5", "slide OpacitySlider 0.9");
        // The mixer takes slider values at once, with a music setting of -40 reaching it as -80,
        // while opacity is not saved until Back.
        Assert.Contains("mixer musicvolume=-80 pitch=1 reverb=-1050 sfxvolume=-3", play.Show());
        Assert.Equal(0f, PlayerPrefs.GetFloat("UIOpacity"));
        play.Run("click Back");
        Assert.Equal((-80f, -3f, 0.5f, 0.9f), (PlayerPrefs.GetFloat("MusicVolume"), PlayerPrefs.GetFloat("SFXVolume"), PlayerPrefs.GetFloat("PostProcessing"), PlayerPrefs.GetFloat("UIOpacity")));
        play.StartRun();
        // A graphics value of 0.5 gives chromatic aberration 0 in the run.
        Assert.Contains("chromatic aberration 0,", play.Show());
    }

    [Fact]
    public void M8_ControlsChoiceIsHighlightedAndStored()
    {
        var play = new Play();
        play.Run("click Settings", "click ControlsButton");
        Assert.NotNull(Find("ButtonControlsHighlight"));
        // Choosing tilt stores 2 and moves the highlight, and the choice survives a relaunch.
        play.Run("click TiltControls");
        Assert.Equal(2, PlayerPrefs.GetInt("controls"));
        Assert.NotNull(Find("TiltControlsHighlight"));
        Assert.Null(Find("ButtonControlsHighlight"));
        play.Run("wait 0.1");
        play.Launch();
        Assert.Equal(2, PlayerPrefs.GetInt("controls"));
    }

    [Fact]
    public void M9_TiltSettingsSaveAndCalibrationStoresTheOffset()
    {
        var play = new Play();
        play.Run("click Settings", "click TiltButton", "slide SensitivitySlider 5", "slide DeadzoneSlider 0.2");
        // Sensitivity and deadzone are saved as they slide; with no calibration stored the reset
        // button is hidden.
        Assert.Null(Find("ResetCalibration"));
        Assert.Equal((5f, 0.2f), (PlayerPrefs.GetFloat("tiltSensitivity"), PlayerPrefs.GetFloat("tiltDeadzone")));
        play.Run("click Calibrate", "tilt 0.25", "wait 2");
        // Two seconds in, the countdown reads 3; by 5.5 s it shows the offset, equal to the held
        // tilt, and by 7.5 s the panel has closed.
        Assert.Equal("3", Text("Timer"));
        play.Run("wait 3.5");
        Assert.Equal("Done! (offset: 0.25)", Text("Timer"));
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("CalibratedTilt"));
        play.Run("wait 2");
        Assert.Null(Find("TiltCalibration"));
        play.Launch();
        play.Run("click Settings", "click TiltButton");
        Assert.Equal((5f, 0.2f), (Find("SensitivitySlider").GetComponent<UnityEngine.UI.Slider>().value, PlayerPrefs.GetFloat("tiltDeadzone")));
        // After a relaunch with a stored offset the reset button appears and deletes the key.
        play.Run("click ResetCalibration");
        Assert.False(PlayerPrefs.HasKey("CalibratedTilt"));
    }

    [Fact]
    public void M10_UsernameIsSavedLowerCase()
    {
        var play = new Play();
        play.Run("click Play", "type Username Robo Fan");
        Assert.Equal("robo fan", PlayerPrefs.GetString("username"));
    }

    [Fact]
    public void M11_ResetKeepsSettingsAndClearsProgress()
    {
        var play = new Play("money", 500, "Skingold", 1, "deaths", 4, "HighScore", 77f, "username", "bob", "Showed200PointUnlockScreen", 1, "tiltSensitivity", 6f);
        play.Run("click Settings", "click ResetButton", "click Yes");
        Assert.Contains("LoadingScreen: image loading_screen", play.Show());
        // Reset shows a loading screen for less than 1.6 s.
        play.Run("wait 1.6");
        Assert.Null(Find("LoadingScreen"));
        // Money, owned skins and deaths are cleared while high score, username and tilt settings
        // stay; Showed200PointUnlockScreen ends at 2.
        Assert.Equal((0, 0, 0, 77f, "bob", 2, 6f), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("Skingold"), PlayerPrefs.GetInt("deaths"),
            PlayerPrefs.GetFloat("HighScore"), PlayerPrefs.GetString("username"), PlayerPrefs.GetInt("Showed200PointUnlockScreen"), PlayerPrefs.GetFloat("tiltSensitivity")));
        play.Run("click Settings", "click CoinsButton");
        Assert.Equal(99999999, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void M13_PlayModesLoadAndQuitReturnsOrEnds()
    {
        var play = new Play("hasPlayedTutorial", 1, "deaths", 1);
        play.Run("click Play", "click PlayEndless", "wait 0.1");
        Assert.Equal("Endless", play.Show().Split('\n')[0]);
        play.Run("click Pause", "wait 1", "click QuitGame", "click YesQuit", "wait 0.1");
        Assert.Equal("MainMenuScreen", play.Show().Split('\n')[0]);
        play.Run("click Play", "click PlayPlatformer", "wait 0.1", "click Quit", "wait 0.1");
        Assert.Equal("MainMenuScreen", play.Show().Split('\n')[0]);
        // On the main menu, Quit asks the application to quit and Execute returns false.
        Assert.False(play.Game.Execute("click Quit"));
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void M14_CreditLinksOpenTheirAddresses()
    {
        var play = new Play();
        Assert.Equal("Opened https://example.com/catchcandy\nOpened https://example.com/catchcandy/store\n",
            play.Run("click Credits", "click Website", "click Store"));
    }

    [Fact]
    public void M15_AnUnlockedMilestoneSkinGetsOneBanner()
    {
        // Two milestone skins are owned, but the evil robot banner is marked as shown, so only the
        // troll banner appears and its flag is then set.
        var play = new Play("Skintrol", 1, "Skinevilrobot", 1, "ShowedEvilRobotUnlockScreen", 1);
        Assert.Equal(1, Find("UnlockScreenShower").transform.childCount);
        Assert.Equal("You got 200 points in one run and unlocked the Troll skin!", Text("Message"));
        Assert.Contains("Icon: image trol_icon", play.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("Showed200PointUnlockScreen"));
        // The banner is gone after 4.1 s, and the set flag keeps it from showing on the next
        // launch.
        play.Run("wait 4.1");
        Assert.Null(Find("UnlockBanner"));
        play.Launch();
        Assert.Null(Find("UnlockBanner"));
    }

    [Fact]
    public void M16_SafeAreaPanelFitsAndRefits()
    {
        var play = new Play();
        Assert.Contains("Canvas: anchors (0, 0) to (1, 1)", play.Show());
        // The safe area is given as x, y, width and height in pixels: 117 / 2340 = 0.05 and (117 +
        // 2106) / 2340 = 0.95, matching a 2340-pixel-high screen.
        play.Run("safearea 0 117 1080 2106");
        Assert.Contains("Canvas: anchors (0, 0.05) to (1, 0.95)", play.Show());
    }
}
