using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RunTests
{
    [Fact]
    public void ThreeHitsOfOneEndTheRunOnce()
    {
        Engine.Reset(null);
        SceneReset.Statics();
        var game = GameManager.Instance;
        int ended = 0;
        game.GameEnded += () => ended++;
        game.Timer = 42;
        for (int i = 0; i < 4; i++) game.HealthSystem.TakeDamage(1);
        Assert.Equal(1, ended);
        Assert.True(game.GameOver);
        Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
        Assert.Equal(42f, PlayerPrefs.GetFloat("playtime"));
    }
}
