// The start: plays the engine's part for the game's scripts on the stand-in in stubs/. It starts
// on level 0 and reads commands, one a line, from standard input until its end or Application.Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The command language the tests drive: Main feeds it standard input, and PlayerTest calls Start
/// and Command directly, reading what they print through Console.Out.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        // The loop below stops at the end of input or once a script calls Application.Quit;
        // Host.Frame also runs no frame after that.
        string line;
        while (!Host.Quitting && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start() => Host.Start(Levels.Build);

    public static void Command(string line)
    {
        // Blank entries are dropped, so an empty or all-space line yields no words and lands on
        // the null case, doing nothing.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject target, release;
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            // A press over the first name's world position in one frame, then a release over the
            // second name (or the same one) in the next. Levels sets buttons two units apart and
            // the stub's colliders are one unit wide, so each press hits only its own button.
            case "tap" when w.Length > 1 && (target = Find(w[1])) != null && (release = Find(w.Length > 2 ? w[2] : w[1])) != null:
                Input.mousePosition = target.transform.position;
                Host.Frame(mouseDown: true);
                Input.mousePosition = release.transform.position;
                Host.Frame(mouseUp: true);
                break;
            // The key goes down in one frame and up in the next, so scripts see GetKeyDown and
            // GetKeyUp in separate frames.
            case "key" when w.Length > 1 && Enum.TryParse(w[1], out KeyCode key):
                Host.Frame(keyDown: key);
                Host.Frame(keyUp: key);
                break;
            case "wait" when w.Length > 1 && double.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
                // Seconds become whole frames of FrameTime: "wait 1.9" runs 95 frames and "wait
                // 0.2" runs 10. Each frame advances game time by FrameTime times Time.timeScale,
                // so a paused scale moves coroutines much less.
                for (int i = 0; i < Math.Round(seconds / Host.FrameTime); i++) Host.Frame();
                break;
            case "send" when w.Length > 2 && (target = Find(w[1])) != null:
                // Only a fourth word that parses as an int is passed: "send SkriptaZaScore Linija
                // 2" calls Linija(2). Any other fourth word is dropped and the method is looked up
                // with no arguments.
                target.SendMessage(w[2], w.Length > 3 && int.TryParse(w[3], out int n) ? n : null);
                break;
            // Through the stub's SetActive this sends Awake (the first time) and OnEnable to the
            // scripts beneath, without running a frame.
            case "activate" when w.Length > 1 && (target = Find(w[1])) != null:
                target.SetActive(true);
                break;
            case "suspend":
            case "resume":
                // This only sends OnApplicationPause(true or false) to active scripts; no frame
                // runs.
                Host.Pause(w[0] == "suspend");
                break;
            case "show":
                Console.WriteLine("level " + Host.Level + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
                // Roots are printed in creation order, each followed by its subtree.
                foreach (var o in Host.Objects.Where(o => o.transform.parent == null)) Show(o.transform, 0);
                break;
            // This is also reached when a known command's guard fails, such as a name that matches
            // no object or a number that does not parse.
            default:
                Console.WriteLine("unknown command or name: " + line);
                break;
        }
    }

    /// <summary>The object of that name, an active one first.</summary>
    public static GameObject Find(string name) => Host.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

    static void Show(Transform t, int depth)
    {
        // An inactive object hides its whole subtree, even children that are active themselves.
        if (!t.gameObject.activeSelf) return;
        var line = new string(' ', 2 * depth) + t.gameObject.name;
        var text = t.gameObject.GetComponent<TextMesh>();
        var audio = t.gameObject.GetComponent<AudioSource>();
        var renderer = t.gameObject.GetComponent<Renderer>();
        if (text != null) line += " text \"" + text.text + "\"";
        if (audio != null) line += " volume " + audio.volume + (audio.isPlaying ? " playing" : " stopped");
        if (renderer != null) line += " layer " + renderer.sortingLayerName + " order " + renderer.sortingOrder;
        Console.WriteLine(line);
        // Depth-first in child order, with two more spaces of indent per level.
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
