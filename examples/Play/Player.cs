// The host's input: the typed commands, fed to the engine stand-in as mouse and key presses and frames,
// and what changed on screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    /// <summary>
    /// Each object's fields as last described; Changes compares against it and then replaces it.
    /// </summary>
    static Dictionary<GameObject, string[]> shown = new Dictionary<GameObject, string[]>();

    // Loads a scene and runs its first frame.
    public static void Start(string scene)
    {
        // Load finds builders by name, so they must be registered first; Step then runs the first
        // frame.
        Scenes.Register();
        Host.Load(scene);
        Host.Step();
    }

    public static void Click(float x, float y)
    {
        Camera camera = Camera.main;
        // The camera's own z makes screen z 0. With the camera at x 0, y 0 on a 1280 by 720
        // screen, world (1, 0.5) maps to (840, 460). With no camera the press lands at (0, 0).
        Press(KeyCode.Mouse0, camera ? camera.WorldToScreenPoint(new Vector3(x, y, camera.transform.position.z)) : new Vector3());
    }

    // At the named active object, else at the GUI button with that label.
    public static bool Click(string name)
    {
        // Find skips inactive objects. Button rects are recorded by earlier GUI frames and count y
        // from the top, so a rect at y 20 with height 20 on a 720 screen is pressed at y 690.
        GameObject target = GameObject.Find(name);
        if (target) Click(target.transform.position.x, target.transform.position.y);
        else if (Host.Button(name, out Rect r)) Press(KeyCode.Mouse0, new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0));
        else return false;
        return true;
    }

    public static void Right() => Press(KeyCode.Mouse1, Input.mousePosition);

    public static void Esc()
    {
        Press(KeyCode.Escape, Input.mousePosition);
        Host.Step();
    }

    public static void Wait(float seconds)
    {
        // Sixty frames a second, rounded: wait 1.5 runs 90 frames, and quitting stops it early.
        for (int frame = 0; frame < Math.Round(seconds * 60) && !Host.HasQuit; frame++) Host.Step();
    }

    static void Press(KeyCode key, Vector3 mouse)
    {
        Host.SetMouse(mouse);
        Host.Press(key);
        // The key is down for this frame only; its release shows as key-up in the next Step.
        Host.Step();
        Host.Release(key);
    }

    public static void Run(string line)
    {
        // Two parts at most, so a name such as Page 201 stays whole.
        string[] words = line.Trim().Split(' ', 2);
        float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "click" when words.Length > 1:
                string[] xy = words[1].Split(' ');
                // The first word must parse as a number to count as coordinates, so click Page 201
                // is taken as a name.
                if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out _)) Click(Number(xy[0]), Number(xy[1]));
                else if (!Click(words[1])) Host.Output("nothing named " + words[1]);
                break;
            case "right": Right(); break;
            case "esc": Esc(); break;
            case "wait" when words.Length > 1: Wait(Number(words[1])); break;
            case "": break;
            default: Host.Output("commands: click X Y, click NAME, right, esc, wait S"); break;
        }
    }

    // The scene is forgotten at a level load, so the new scene's objects show as created.
    public static void Forget() => shown.Clear();

    public static IEnumerable<string> Changes()
    {
        var now = Host.Objects.ToDictionary(o => o, Describe);
        // This method is lazy: shown is replaced only once every line has been read.
        foreach (var (o, was) in shown.Where(p => !now.ContainsKey(p.Key))) yield return "- " + was[0];
        foreach (var (o, fields) in now)
        {
            if (!shown.TryGetValue(o, out string[] was)) yield return "+ " + string.Join(", ", fields.Where(f => f != null));
            else if (!fields.SequenceEqual(was))
            {
                // Index i here pairs with i + 1 in the old fields; a field that turned null is
                // left out.
                var changed = fields.Skip(1).Where((f, i) => f != was[i + 1] && f != null);
                if (fields[0] != was[0]) changed = changed.Prepend("renamed " + fields[0]);
                yield return was[0] + ": " + string.Join(", ", changed);
            }
        }
        shown = now;
    }

    static string[] Describe(GameObject o)
    {
        var text = o.GetComponent<TextMesh>();
        var sprite = o.GetComponent<SpriteRenderer>();
        Transform parent = o.transform.parent;
        // Position is relative to the parent's, to two decimals: (1.5, 0.8) under a parent at (1,
        // 0) gives (0.50, 0.80).
        Vector3 p = parent == null ? o.transform.position : o.transform.position - parent.position;
        return new[]
        {
            o.name,
            o.activeInHierarchy ? "shown" : "hidden",
            $"at ({p.x.ToString("0.00", CultureInfo.InvariantCulture)}, {p.y.ToString("0.00", CultureInfo.InvariantCulture)})" + (parent == null ? "" : " on " + parent.name),
            "tag " + o.tag,
            sprite ? "sprite " + (sprite.sprite ? sprite.sprite.name : "none") : null,
            text ? "text \"" + text.text.Replace("\n", "\\n") + "\"" : null,
        };
    }
}
