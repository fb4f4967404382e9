using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>Starts the example as a player would, with a PlayerPrefs file of its own, and plays typed commands.</summary>
public sealed class Play
{
    public readonly StringWriter Out = new StringWriter();
    public readonly string Prefs = Path.GetTempFileName();
    public Game Game;

    /// <summary>Launches the game; prefs are key, value pairs saved before the launch.</summary>
    public Play(params object[] prefs)
    {
        File.WriteAllLines(Prefs, prefs.Chunk(2).Select(p => (p[1] is int ? "int" : p[1] is float ? "float" : "string") + "\t" + p[0] + "\t" + Convert.ToString(p[1], CultureInfo.InvariantCulture)));
        Launch();
    }

    /// <summary>Closes the program and starts it again with the same PlayerPrefs file.</summary>
    public void Launch()
    {
        SceneReset.Statics();
        UnityEngine.Random.InitState(7);
        Game = new Game(Prefs, Out);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int start = Out.GetStringBuilder().Length;
        foreach (var c in commands) Game.Execute(c);
        return Out.ToString().Substring(start);
    }

    public string Show() => Run("show");

    /// <summary>Opens the Endless run from the menu and closes the first-time screen if it shows.</summary>
    public void StartRun()
    {
        Run("click Play", "click PlayEndless", "wait 0.1");
        if (Find("FirstTimeScreen")) Run("click Next", "click Close", "wait 1");
    }

    /// <summary>Steers with the tilt under the lowest falling object of that name until the condition holds.</summary>
    public bool Chase(string item, Func<bool> until, float seconds = 60)
    {
        for (int frame = 0; frame < seconds * 60 && !until(); frame++)
        {
            var player = Find("Player");
            var target = Engine.Roots.Where(g => g.name == item && g.activeInHierarchy).OrderBy(g => g.transform.position.y).FirstOrDefault();
            float dx = player && target ? target.transform.position.x - player.transform.position.x : 0;
            Game.Execute(FormattableString.Invariant($"tilt {Math.Clamp(dx, -1, 1):0.###}"));
        }
        return until();
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;
    public static int Count(string name) => Engine.Roots.Count(g => g.name == name);
}
