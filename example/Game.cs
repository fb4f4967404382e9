// The engine's part: registers the three scenes and the resources, loads the first scene, runs
// the typed commands one frame each, and prints the text view that stands in for the renderer.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class Game
{
    readonly TextWriter output;

    public Game(string prefsPath, TextWriter output)
    {
        this.output = output;
        Engine.Reset(prefsPath);
        Debug.Output = output.WriteLine;
        Application.URLOpened = url => output.WriteLine("Opened " + url);
        foreach (var (name, create) in new (string, Action)[] { ("MainMenuScreen", MainMenuScene.Create), ("Endless", EndlessScene.Create), ("Platformer", PlatformerScene.Create) })
            Engine.AddScene(name, () => { Build.Released.Clear(); create(); });
        Resources.Register("ButtonClick", Build.Art<AudioClip>("ButtonClick"));
        var wipe = new GameObject("Wipe") { tag = "wipe" };
        wipe.AddComponent<Wipe>();
        Resources.Register("Wipe", Engine.Prefab(wipe));
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    public bool Ended => Application.QuitRequested;

    /// <summary>Runs one command, then one frame (or the frames that wait asks for). False at quit.</summary>
    public bool Execute(string line)
    {
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string arg = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
        int frames = 1;
        switch (words[0])
        {
            case "quit": return false;
            case "click":
                var button = Find<Button>(arg);
                if (button && !button.interactable) output.WriteLine(arg + " is not interactable");
                else if (button) Engine.Guard(button.onClick.Invoke);
                break;
            case "slide":
                var slider = Find<Slider>(arg);
                if (slider) Engine.Guard(() =>
                {
                    slider.value = float.Parse(rest, CultureInfo.InvariantCulture);
                    if (Build.Released.TryGetValue(slider, out var release)) release();
                });
                break;
            case "type":
                var input = Find<TMP_InputField>(arg);
                if (input) Engine.Guard(() => { input.text = rest; input.onEndEdit.Invoke(rest); });
                break;
            case "key": Engine.PressKey(arg); Engine.ReleaseKey(arg); break;
            case "hold": Engine.PressKey(arg); break;
            case "release": Engine.ReleaseKey(arg); break;
            case "tilt": Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0); break;
            case "safearea":
                var area = (arg + " " + rest).Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Screen.safeArea = new Rect(area[0], area[1], area[2], area[3]);
                break;
            case "wait": frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60); break;
            case "show": output.Write(Show()); break;
            default: output.WriteLine("Unknown command: " + words[0]); break;
        }
        for (int i = 0; i < frames && !Ended; i++) Engine.Frame();
        return !Ended;
    }

    T Find<T>(string name) where T : Component
    {
        var found = GameObject.Find(name)?.GetComponent<T>();
        if (!found) output.WriteLine("No active " + typeof(T).Name + " named " + name);
        return found;
    }

    /// <summary>The scene's name, then each active object that shows something, indented by depth.</summary>
    public static string Show()
    {
        var text = new StringWriter();
        text.WriteLine(SceneManager.GetActiveScene().name);
        foreach (var root in Engine.Roots) Show(root, 1, text);
        return text.ToString();
    }

    static void Show(GameObject g, int depth, TextWriter text)
    {
        if (!g.activeInHierarchy) return;
        var parts = new[]
        {
            g.GetComponent<TMP_Text>() is TMP_Text t && t.enabled ? "\"" + t.text + "\"" : null,
            g.GetComponent<TMP_InputField>() is TMP_InputField i ? "input \"" + i.text + "\"" : null,
            g.GetComponent<Button>() is Button b ? (b.interactable ? "button" : "button (not interactable)") : null,
            g.GetComponent<Slider>() is Slider s ? "slider " + s.value.ToString("0.##") : null,
            g.GetComponent<Image>() is Image im && im.enabled ? "image " + Name(im.sprite) + (im.color.a != 1 ? " " + im.color : "") + " at " + g.transform.position : null,
            g.GetComponent<SpriteRenderer>() is SpriteRenderer sr ? "sprite " + Name(sr.sprite) + " at " + g.transform.position : null,
            g.GetComponent<Animator>() is Animator a && a.enabled && (a.state ?? a.lastTrigger) != null ? "animator" + (a.state != null ? " " + a.state : "") + (a.lastTrigger != null ? " trigger " + a.lastTrigger : "") : null,
            g.GetComponent<AudioSource>() ? string.Join("; ", g.GetComponents<AudioSource>().Select(Audio).Where(p => p != null)) : null,
            g.GetComponent<SoundManager>() is SoundManager m && m.audioMixer.values.Count > 0 ? "mixer " + string.Join(" ", m.audioMixer.values.Select(v => v.Key + "=" + v.Value.ToString("0.##"))) : null,
            g.GetComponent<VideoPlayer>() is VideoPlayer v && v.isPlaying ? "video " + Name(v.clip) : null,
            g.GetComponent<Camera>() is Camera c ? "camera size " + c.orthographicSize.ToString("0.##") : null,
            g.GetComponent<Volume>() is Volume vol ? PostProcessing(vol.profile) : null,
            g.GetComponent<SafeAreaPanel>() && g.GetComponent<RectTransform>() is RectTransform r ? "anchors " + r.anchorMin + " to " + r.anchorMax : null,
        }.Where(p => !string.IsNullOrEmpty(p)).ToArray();
        if (parts.Length > 0) text.WriteLine(new string(' ', depth * 2) + g.name + ": " + string.Join("; ", parts));
        for (int k = 0; k < g.transform.childCount; k++) Show(g.transform.GetChild(k).gameObject, depth + 1, text);
    }

    static string Name(UnityEngine.Object o) => o ? o.name : "none";

    static string Audio(AudioSource a)
    {
        var state = a.isPlaying ? "playing " + Name(a.clip) : a.paused ? "paused " + Name(a.clip) : null;
        var shot = a.lastOneShot ? "last one-shot " + a.lastOneShot.name : null;
        return state == null && shot == null ? null : string.Join(", ", new[] { state, shot }.Where(p => p != null));
    }

    static string PostProcessing(VolumeProfile p)
    {
        p.TryGet(out ChromaticAberration ca);
        p.TryGet(out UnityEngine.Rendering.Universal.Vignette vg);
        p.TryGet(out LensDistortion ld);
        p.TryGet(out ColorAdjustments cl);
        return FormattableString.Invariant($"chromatic aberration {ca.intensity.value:0.##}, vignette {vg.intensity.value:0.##}, lens distortion {ld.intensity.value:0.##}, hue shift {cl.hueShift.value:0.##}");
    }
}
