// Stands in for the game's online leaderboard service. It keeps each username's best score in
// memory and answers the two calls the game's Highscores makes: GET add/NAME/SCORE stores a score,
// GET list returns one "username|score" line per name, best first. It listens on LEADERBOARD_URL
// (default http://localhost:5080/).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public sealed class LeaderboardServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, int> best = new Dictionary<string, int>();
    readonly string root;

    public LeaderboardServer(string prefix)
    {
        listener.Prefixes.Add(prefix);
        root = new Uri(prefix).AbsolutePath;
        listener.Start();
        Task.Run(Serve);
    }

    static void Main()
    {
        var url = Environment.GetEnvironmentVariable("LEADERBOARD_URL") ?? "http://localhost:5080/";
        using var server = new LeaderboardServer(url);
        Console.WriteLine("Leaderboard listening on " + url);
        Thread.Sleep(Timeout.Infinite);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            var parts = context.Request.Url.AbsolutePath.Substring(root.Length).Split('/').Select(Uri.UnescapeDataString).ToArray();
            var (status, body) = Answer(parts);
            context.Response.StatusCode = status;
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    (int, string) Answer(string[] parts)
    {
        lock (best)
        {
            if (parts.Length == 3 && parts[0] == "add" && int.TryParse(parts[2], out int score))
            {
                if (!best.TryGetValue(parts[1], out int old) || score > old) best[parts[1]] = score;
                return (200, "OK");
            }
            if (parts.Length == 1 && parts[0] == "list")
                return (200, string.Concat(best.OrderByDescending(e => e.Value).ThenBy(e => e.Key, StringComparer.Ordinal).Select(e => e.Key + "|" + e.Value + "\n")));
            return (404, "Unknown call");
        }
    }

    public void Dispose() => listener.Close();
}
