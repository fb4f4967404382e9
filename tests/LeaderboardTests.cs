/*
 * Tests the online leaderboard against a LeaderboardServer on a free local port: the menu's
 * Endless panel lists best scores and refreshes, a run's new best is uploaded, and a failed fetch
 * leaves the rows blank. The constructor gives each test a fresh address in LEADERBOARD_URL, Serve
 * starts the server there, and Call drives its add and list paths directly over HTTP.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Play;

public sealed class LeaderboardTests : IDisposable
{
    static readonly HttpClient client = new HttpClient();
    readonly string url;
    LeaderboardServer server;

    public LeaderboardTests()
    {
        // Port 0 lets the system pick a free port; the listener is stopped at once so the server
        // can bind that port.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        url = $"http://localhost:{((IPEndPoint)free.LocalEndpoint).Port}/";
        free.Stop();
        Environment.SetEnvironmentVariable("LEADERBOARD_URL", url);
    }

    public void Dispose()
    {
        server?.Dispose();
        // Cleared because environment variables are process-wide and would reach later tests.
        Environment.SetEnvironmentVariable("LEADERBOARD_URL", null);
    }

    void Serve() => server = new LeaderboardServer(url);
    string Call(string path) => client.GetStringAsync(url + path).Result;
    static string Row(int rank) => Text("Name" + rank) + " " + Text("Score" + rank);

    [Fact]
    public void M12_EndlessPanelListsTheBestScoresAndRefreshes()
    {
        Serve();
        Call("add/ann/40");
        Call("add/bob/90");
        Call("add/ann/20");
        var play = new Play();
        play.Run("click Play");
        // Ann's 20 is below her 40 and adds no row, so the third row still reads Fetching... with
        // an empty score.
        Assert.Equal(new[] { "1. bob 90", "2. ann 40", "3. Fetching... " }, new[] { 1, 2, 3 }.Select(Row));
        Call("add/cy/95");
        // New entries show at 1.6 s, are not picked up at 30.6 s and show by 31.8 s after the
        // panel opened.
        play.Run("wait 1.6");
        Assert.Equal("1. cy 95", Row(1));
        Call("add/dee/99");
        play.Run("wait 29");
        Assert.Equal("1. cy 95", Row(1));
        play.Run("wait 1.2");
        Assert.Equal("1. dee 99", Row(1));
    }

    [Fact]
    public void E11_ANewBestIsUploadedWithTheUsernameAndALowerScoreIsNot()
    {
        Serve();
        var play = new Play("hasPlayedTutorial", 1, "deaths", 1, "username", "Robo", "HighScore", 1f);
        play.StartRun();
        Assert.True(play.Chase("Battery", () => GameManager.Instance.Score == 2, 30));
        Assert.True(play.Chase("Meteor", () => GameManager.Instance.GameOver, 60));
        play.Run("wait 0.5");
        int best = GameManager.Instance.Score;
        // The username is sent in lower case.
        Assert.Equal($"robo|{best}\n", Call("list"));
        PlayerPrefs.SetString("username", "other");
        play.Run("click PlayAgain", "wait 0.1");
        Assert.True(play.Chase("Meteor", () => GameManager.Instance.GameOver, 60));
        play.Run("wait 0.5");
        Assert.True(GameManager.Instance.Score < best);
        // A lower score is not sent, even under another username.
        Assert.Equal($"robo|{best}\n", Call("list"));
    }

    [Fact]
    public void AFailedRequestChangesNothingOnScreen()
    {
        var play = new Play();
        Assert.Contains("Error downloading", play.Run("click Play", "wait 2"));
        Assert.Equal(new[] { "1 ", "2 " }, new[] { 1, 2 }.Select(Row));
    }
}
