/*
 * Tests game rules on a headless engine, one test at a time because all tests share
 * GameManager.Instance and PlayerPrefs. Each test resets the engine and static fields, seeds
 * PlayerPrefs, then deals damage or runs scripted clicks and waits, and checks the stored counters
 * and shown texts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    static GameManager Game => GameManager.Instance;

    /// <summary>
    /// The score is added before the damage, so end-of-run handling that the damage sets off sees
    /// the final score.
    /// </summary>
    static void Die(int score)
    {
        Game.AddScore(score);
        Game.HealthSystem.TakeDamage(5);
    }

    [Fact]
    public void ThreeHitsOfOneEndTheRunOnce()
    {
        Engine.Reset(null);
        SceneReset.Statics();
        int ended = 0;
        Game.GameEnded += () => ended++;
        Game.Timer = 42;
        // The fourth hit lands after game over, yet GameEnded and the death count rise only once.
        for (int i = 0; i < 4; i++) Game.HealthSystem.TakeDamage(1);
        Assert.Equal(1, ended);
        Assert.True(Game.GameOver);
        Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
        Assert.Equal(42f, PlayerPrefs.GetFloat("playtime"));
    }

    [Fact]
    public void MilestoneSkinsUnlockAtTheirThresholdsOnly()
    {
        string Unlocked(int deaths, int jumps, int score)
        {
            Engine.Reset(null);
            SceneReset.Statics();
            // Counters start one below the given values, so this death and its single jump bring
            // them to exactly deaths and jumps.
            PlayerPrefs.SetInt("deaths", deaths - 1);
            PlayerPrefs.SetInt("totalJumps", jumps - 1);
            PlayerPrefs.SetInt("Showed400PointUnlockScreen", 2);
            Game.jumps = 1;
            Die(score);
            return string.Concat(new[] { "Skinevilrobot", "Skintiredrobot", "Skintrol", "Skincrown", "Showed400PointUnlockScreen" }.Select(k => PlayerPrefs.GetInt(k).ToString()));
        }
        Assert.Equal("00002", Unlocked(99, 999, 199));
        // A row of 100 deaths, 1000 jumps and 399 points unlocks the first three skins; 99, 999
        // and 199 unlock none.
        Assert.Equal("11102", Unlocked(100, 1000, 399));
        // A score of 400 unlocks the Troll and Crown skins and sets the 400-point flag from 2 to
        // 0.
        Assert.Equal("00110", Unlocked(1, 1, 400));
    }

    [Fact]
    public void ABannerShownBeforeAResetShowsAgainWhenTheSkinIsWonBack()
    {
        var play = new Play("Skintrol", 1, "Showed200PointUnlockScreen", 1);
        Assert.Null(Find("UnlockBanner"));
        play.Run("click Settings", "click ResetButton", "click Yes", "wait 1.6");
        // After the reset the skin is lost and its banner flag is 2.
        Assert.Equal((0, 2), (PlayerPrefs.GetInt("Skintrol"), PlayerPrefs.GetInt("Showed200PointUnlockScreen")));
        play.StartRun();
        Die(200);
        play.Run("wait 0.5", "click Menu", "wait 0.1");
        Assert.Equal("You got 200 points in one run and unlocked the Troll skin!", Text("Message"));
    }

    [Fact]
    public void OwnedSkinsAreCountedWhenNothingListensForTheLoad()
    {
        Engine.Reset(null);
        SceneReset.Statics();
        PlayerPrefs.SetInt("Skinidle", 1);
        new GameObject("Skins").AddComponent<CosmeticManager>().typeOfCosmetic = "Skin";
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("totalPurchasedSkin"));
    }

    [Fact]
    public void DeathSummaryCountsCoinsAsATenthOfThePointsInTheRightNumber()
    {
        var play = new Play("hasPlayedTutorial", 1, "deaths", 1, "money", 7);
        play.StartRun();
        Die(1);
        play.Run("wait 0.5");
        Assert.Equal("You got 1 point and 0 coins!", Text("Summary"));
        play.Run("click PlayAgain", "wait 0.1");
        Die(19);
        play.Run("wait 0.5");
        // 19 points / 10 = 1 coin, so money goes from 7 to 8. The 1-point run gave 0 coins, so
        // totalMoney is 1.
        Assert.Equal(("You got 19 points and 1 coin!", 8, 1), (Text("Summary"), PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("totalMoney")));
    }
}
