/*
 * Plays one platformer session from the menu: keyboard movement and jumping, left-moving
 * platforms, the loss message and quitting back to the menu.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PlatformerTests
{
    [Fact]
    public void P1_MoveJumpPlatformsBarrierAndQuit()
    {
        var play = new Play();
        play.Run("click Play", "click PlayPlatformer", "wait 0.5");
        // The platformer runs at half speed with a 0.01 s physics step.
        Assert.Equal((0.5f, 0.01f), (Time.timeScale, Time.fixedDeltaTime));
        var player = Find("Player").transform;
        Assert.Contains("Ground: sprite ground at (0, -5)", play.Show());
        play.Run("hold rightArrow", "wait 1", "release rightArrow");
        Assert.InRange(player.position.x, 1, 3);
        play.Run("hold a", "wait 2", "release a");
        Assert.True(player.position.x < 0);
        play.Run("key space", "wait 0.4");
        Assert.True(player.position.y > -3.5f);
        var platform = Find("PlatformMoveLeft") ?? Find("PlatformVelocityLeft");
        float x = platform.transform.position.x;
        // Within twelve more seconds the run is lost, platforms have moved left and at least two
        // exist.
        Assert.Contains("You lost!", play.Run("wait 12"));
        Assert.True(platform.transform.position.x < x);
        Assert.True(Count("PlatformMoveLeft") + Count("PlatformVelocityLeft") >= 2);
        play.Run("click Quit", "wait 0.1");
        Assert.NotNull(Find("MainMenuScreen"));
    }
}
