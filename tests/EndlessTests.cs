/*
 * Plays the Endless mode through the Play host and checks its rules from the player's side. Each
 * test launches with seeded PlayerPrefs, types clicks, waits, tilts and keys, then reads the
 * scene, PlayerPrefs and the host's printed view. StartRun enters a run from the menu. Chase
 * re-aims the tilt every frame under the lowest object of a name until a condition holds, and "-"
 * is used to wait with the tilt level. Several tests set invicibilityFrame so the run lasts long
 * enough for late spawns.
 */
using System;
using System.Linq;
using Scripts.FallingObjects;
using UnityEngine;
using Xunit;
using static Play;

public class EndlessTests
{
    /// <summary>
    /// Key, value pairs for a returning player who has played the tutorial and died once.
    /// </summary>
    static readonly object[] Veteran = { "hasPlayedTutorial", 1, "deaths", 1 };
    static GameManager Game => GameManager.Instance;
    static int HP => Game.HealthSystem.GetHP();

    /// <summary>A run in which the 1-in-100 draw brings the RGB event at 60 s (seed found by trying).</summary>
    static Play RgbRun()
    {
        var play = new Play(Veteran);
        // Reseeding after the constructor, whose Launch seeds 7, lets seed 112 drive this run's
        // draws.
        UnityEngine.Random.InitState(112);
        play.Run("click Play", "click PlayEndless", "wait 0.1");
        Game.invicibilityFrame = true;
        // One second past the 60 s mark, so the event is under way when the caller takes over.
        play.Run("wait 61");
        return play;
    }

    [Fact]
    public void E1_FirstPlayPausesUntilCloseThenCountsAndSpeedsUp()
    {
        var play = new Play();
        // Without prefs the first-time screen appears: four seconds on, time is still frozen and
        // no play is counted.
        play.Run("click Play", "click PlayEndless", "wait 0.1", "wait 4");
        Assert.Equal((0f, 0), (Time.timeScale, PlayerPrefs.GetInt("plays")));
        Assert.True(Game.tutorial);
        play.Run("click Next", "click Close", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("FirstTimeScreenP2"));
        play.Run("wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("plays"));
        // Speed starts at 1.75 and gains one unit per 15 s of Timer, so a Timer of 3 gives 1.95;
        // precision 1 compares after rounding to one decimal.
        Assert.Equal(1.75f + Game.Timer / 15, Game.gameSpeed, 1);
    }

    [Fact]
    public void E2_TiltMovesAndFlipsOutsideTheDeadZoneAndJumpNeedsGround()
    {
        // Tilt is read against the calibrated 0.2: 0.28 is 0.08 away, inside the 0.1 deadzone, so
        // the player stays put, while 0.6 and -0.2 are 0.4 either side and move it.
        var play = new Play("hasPlayedTutorial", 1, "deaths", 1, "tiltDeadzone", 0.1f, "CalibratedTilt", 0.2f);
        play.StartRun();
        var player = Find("Player").transform;
        play.Run("tilt 0.28", "wait 0.1");
        float x = player.position.x;
        play.Run("wait 1");
        Assert.Equal(x, player.position.x);
        play.Run("tilt 0.6", "wait 0.5");
        Assert.InRange(player.position.x, x + 1, x + 3);
        Assert.Equal(1f, player.localScale.x);
        play.Run("tilt -0.2", "wait 0.5");
        Assert.InRange(player.position.x, x - 1, x + 1);
        Assert.Equal(-1f, player.localScale.x);
        // A tilt of 0.2 equals the offset and stops sideways motion; the second Jump click and the
        // space key come while airborne, so one jump is counted.
        play.Run("tilt 0.2", "click Jump", "wait 0.2", "click Jump", "key space");
        Assert.True(player.position.y > -3.5f);
        Assert.Equal(1, Game.jumps);
        play.Run("wait 1.5", "click Jump");
        Assert.Equal(2, Game.jumps);
    }

    [Fact]
    public void E3_SpawnerDropsEachItemWhenItsTimeComes()
    {
        var play = new Play(Veteran);
        play.StartRun();
        Game.invicibilityFrame = true;
        Assert.True(play.Chase("-", () => Count("Meteor") > 0, 15));
        var meteor = Find("Meteor").transform.position.x;
        // The highest battery is paired with the meteor, which lands three units from it toward x
        // 0: a battery at x 2 puts the meteor at -1; precision 2 compares after rounding to two
        // decimals.
        var battery = Engine.Roots.Where(g => g.name == "Battery").OrderBy(g => g.transform.position.y).Last().transform.position.x;
        Assert.Equal(3, Math.Abs(meteor - battery), 2);
        Assert.Equal(battery > 0 ? -1 : 1, Math.Sign(meteor - battery));
        // With speed 1.75 + Timer / 15, a speed of 6 to 6.5 means the slow-motion battery first
        // appears between about 63.75 and 71.25 s of Timer.
        Assert.True(play.Chase("-", () => Count("SlowMoBattery") > 0, 80));
        Assert.InRange(Game.gameSpeed, 6, 6.5f);
        Assert.True(play.Chase("-", () => Count("HealBattery") > 0, 30));
        Assert.True(Game.gameSpeed >= 6.5f);
    }

    [Fact]
    public void E4_CaughtBatteryScoresAndAMissedOneExplodes()
    {
        var play = new Play(Veteran);
        play.StartRun();
        Assert.True(play.Chase("Battery", () => Game.Score == 1, 20));
        Assert.Equal("Score: 1", Text("Score"));
        Assert.True(play.Chase("-", () => Count("BatteryExplosion") > 0, 20));
    }

    [Fact]
    public void E5_MeteorHitCostsAHeartShakesAndFlashes()
    {
        var play = new Play(Veteran);
        play.StartRun();
        // One meteor hit takes the three starting hearts down to two.
        Assert.True(play.Chase("Meteor", () => HP == 2, 30));
        Assert.Equal("Health: 2", Text("Health"));
        var view = play.Show();
        Assert.Contains("Heart2: image heart_full", view);
        Assert.Contains("Heart3: image heart_empty", view);
        Assert.Contains("Main Camera: animator trigger shake", view);
        Assert.Equal(1, Find("Vignette").transform.childCount);
        Assert.True(play.Chase("-", () => Find("Main Camera").GetComponent<Animator>().lastTrigger == "lesser_shake", 20));
    }

    [Fact]
    public void E6_HealBatteryAddsAHeartAndACoinAddsACoin()
    {
        var play = RgbRun();
        // Coins fall during the RGB event, and each one caught adds one to money.
        Assert.True(play.Chase("Coin", () => PlayerPrefs.GetInt("money") == 1, 12));
        Assert.True(play.Chase("HealBattery", () => HP == 4, 40));
        Assert.Contains("Heart4: image heart_full", play.Show());
    }

    [Fact]
    public void E7_SlowMotionBatterySlowsTimeAndItRecovers()
    {
        var play = new Play(Veteran);
        play.StartRun();
        Game.invicibilityFrame = true;
        Assert.True(play.Chase("SlowMoBattery", () => Time.timeScale <= 0.65f, 100));
        var view = play.Show();
        Assert.Contains("pitch=0.65", view);
        Assert.Contains("SlowMoVignette: image slowmo_vignette rgba(0, 0, 0, 0.35)", view);
        Assert.Contains("chromatic aberration 0.55, vignette 0.1, lens distortion -0.35", view);
        Assert.True(play.Chase("-", () => Time.timeScale == 1, 8));
        // The trailing space keeps a value such as 1.05 from matching, so the pitch must be back
        // to exactly 1.
        Assert.Contains("pitch=1 ", play.Show());
    }

    [Fact]
    public void E8_WipeSpendsOneAndClearsTheScreen()
    {
        var play = new Play(Veteran);
        play.StartRun();
        Game.invicibilityFrame = true;
        play.Run("wait 11");
        int score = Game.Score, batteries = Count("Battery");
        Assert.True(batteries > 0 && Count("Meteor") > 0);
        play.Run("click Wipe", "wait 0.1");
        // One wipe removes every battery and meteor and leaves two wipes.
        Assert.Equal((0, 0, 2), (Count("Battery"), Count("Meteor"), Game.wipes));
        // Each wiped battery scores at least one point, so the score rises by at least the battery
        // count.
        Assert.True(Game.Score >= score + batteries);
        Assert.True(Count("MeteorExplosion") > 0);
        // Three presses of w against two remaining wipes show the count stops at zero.
        play.Run("wait 1", "key w", "key w", "key w", "wait 0.1");
        Assert.Equal("Wipes: 0", Text("Wipes"));
    }

    [Fact]
    public void E9_RgbEventCyclesHuePlaysItsSongRainsCoinsAndEnds()
    {
        var play = RgbRun();
        Assert.True(Game.DoubleRGB);
        var view = play.Show();
        Assert.Contains("SoundManager: playing rgb_song", view);
        // The newline makes the match exact, so any hue shift other than 0 passes.
        Assert.DoesNotContain("hue shift 0\n", view);
        play.Run("wait 2");
        Assert.True(Count("Coin") > 0);
        int score = Game.Score;
        Assert.True(play.Chase("Battery", () => Game.Score > score, 6));
        // During the event a battery is worth two points.
        Assert.Equal(score + 2, Game.Score);
        // Eleven seconds on, the event is over: the RGB effect object is gone, scoring is single
        // again and the normal music and hue return.
        play.Run("wait 10");
        Assert.Null(GameObject.FindGameObjectWithTag("RGBEffect"));
        Assert.False(Game.DoubleRGB);
        Assert.Contains("SoundManager: playing bg_music", play.Show());
        Assert.Contains("hue shift 0\n", play.Show());
    }

    [Fact]
    public void E10_PauseStopsTimeAndItsMenusWork()
    {
        var play = new Play(Veteran);
        play.StartRun();
        play.Run("click Pause", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Find("GameGUI"));
        Assert.Contains("SoundManager: paused bg_music", play.Show());
        play.Run("click PauseSettings", "slide MusicSlider -20", "click SaveSettings", "wait 0.1");
        Assert.Equal(-20f, PlayerPrefs.GetFloat("MusicVolume"));
        play.Run("click TiltButton", "key escape");
        Assert.Null(Find("TiltConfiguration"));
        play.Run("click BackToPause", "click Restart");
        Assert.NotNull(Find("RestartConfirm"));
        play.Run("click NoRestart", "click Resume", "wait 5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("SoundManager: playing bg_music", play.Show());
        // Escape during play must not throw, so the printed output is checked for exception text.
        Assert.DoesNotContain("Exception", play.Run("key escape", "wait 1"));
        float timer = Game.Timer;
        play.Run("click QuitGame", "click YesQuit", "wait 0.1");
        Assert.Equal(timer, PlayerPrefs.GetFloat("playtime"), 1);
        Assert.NotNull(Find("MainMenuScreen"));
    }

    [Fact]
    public void E11_DeathSavesTheRunUnlocksMilestonesAndRestarts()
    {
        // Counts sit one short of their milestones: one jump brings totalJumps to 1000 and the
        // death brings deaths to 100, and together they unlock Skintiredrobot and Skinevilrobot.
        var play = new Play("hasPlayedTutorial", 1, "deaths", 99, "totalJumps", 999, "money", 5);
        play.StartRun();
        play.Run("click Jump", "wait 1");
        Assert.True(play.Chase("Battery", () => Game.Score == 3, 30));
        Assert.True(play.Chase("Meteor", () => Game.GameOver, 60));
        play.Run("wait 1");
        int score = Game.Score;
        // Coins are the score divided by ten with integer division, so a score of 37 gives 3 coins
        // on top of the 5 already held.
        Assert.Equal($"You got {score} points and {score / 10} coins!", Text("Summary"));
        Assert.Equal((100, 1000, 1, 1, (float)score, 5 + score / 10), (PlayerPrefs.GetInt("deaths"), PlayerPrefs.GetInt("totalJumps"), PlayerPrefs.GetInt("Skinevilrobot"),
            PlayerPrefs.GetInt("Skintiredrobot"), PlayerPrefs.GetFloat("HighScore"), PlayerPrefs.GetInt("money")));
        Assert.True(PlayerPrefs.GetFloat("playtime") > 0);
        Assert.Equal("Highscore:" + score, Text("Highscore"));
        Assert.Null(Find("Score") ?? Find("Health") ?? Find("Player"));
        play.Run("click PlayAgain", "wait 0.1");
        Assert.Equal("Score: 0", Text("Score"));
    }

    [Fact]
    public void E12_HudCountsFramesFollowsThePlayerAndShowsANewBest()
    {
        var play = new Play(Veteran);
        play.StartRun();
        var best = Find("Highscore").GetComponent<TMPro.TMP_Text>();
        var label = Find("Health").transform;
        float x = label.position.x;
        play.Run("tilt 0.5", "wait 1");
        Assert.True(label.position.x > x);
        Assert.Equal("60", Text("FPS"));
        Assert.True(play.Chase("Battery", () => Game.Score == 1, 30));
        // Three damage ends the run at once; the one point scored beats the stored best, so the
        // label shows it, with no space after the colon.
        Game.HealthSystem.TakeDamage(3);
        play.Run("wait 0.1");
        Assert.Equal("Highscore:1", best.text);
    }

    [Fact]
    public void E13_TutorialShowsItsHintsInTurnAndReturnsTheButtons()
    {
        var play = new Play();
        play.Run("click Play", "click PlayEndless", "wait 0.1", "click Next", "click Close");
        Game.invicibilityFrame = true;
        Assert.Null(Find("Jump") ?? Find("Wipe") ?? Find("Pause"));
        play.Run("key escape", "wait 0.5");
        Assert.Null(Find("PauseMenu"));
        // Counting the 0.5 s after escape, the hints are checked at 2, 5, 12, 18 and 26 s after
        // closing, each absent before its wait and present after it.
        foreach (var (wait, shown) in new[] { (1.5f, "TiltAnimation"), (3, "TutorialText1"), (7, "TutorialText2"), (6, "TutorialText3"), (8, "HaveFunText") })
        {
            Assert.Null(Find(shown));
            // Invariant formatting writes 1.5 with a dot whatever the culture.
            play.Run(FormattableString.Invariant($"wait {wait}"));
            Assert.NotNull(Find(shown));
        }
        Assert.NotNull(Find("Jump") ?? Find("Pause"));
        Assert.False(Game.tutorial);
        play.Run("click Pause", "wait 1");
        Assert.NotNull(Find("PauseMenu"));
    }

    [Fact]
    public void E14_CameraFitsTheArenaToTheScreen()
    {
        var play = new Play(Veteran);
        play.StartRun();
        Assert.Contains("Main Camera: camera size 11.92", play.Show());
    }
}
