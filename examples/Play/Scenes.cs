// The host's scenes, as the engine's scene files would hold them: only the objects that the scripts
// find by name, hold in a public field, hit with a raycast or need as a parent, with their public fields
// wired, the two prefabs, and the animator states with their behaviours.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Builders are only stored here; Host.Load runs one on each load, so every load builds
        // fresh objects.
        Host.AddScene("menu", Menu);
        Host.AddScene("intro", Intro);
        Host.AddScene("nightmare", Nightmare);

        // The prefab is built among live objects, then RegisterPrefab takes it and its children
        // out. After that, frames, Find, Changes and Host.Load's clearing never reach it, so the
        // call must follow the children's Adds.
        GameObject runner = Add("HH-Run", 0, 0, 16, w: 0.4f, h: 1);
        // The text and four shadows 0.01 apart in x are placed in world values while the runner is
        // at the origin, so they ride on it.
        Add("HHTalkText", 0, 0.8f, 15, runner.transform, text: "");
        for (int i = 1; i <= 4; i++) Add("HShadow" + i, 0.01f * i, 0.79f, 15.1f, runner.transform, text: "");
        Host.RegisterPrefab("Prefab/HH-Run", runner);

        GameObject paper = Add("PaperBlack", 0, 0, 4, w: 6.4f, h: 3.6f);
        // The page sits at z 3.9, just nearer the camera than the black paper at 4.
        Add("paper1", 0, 0, 3.9f, paper.transform, w: 2, h: 3);
        Host.RegisterPrefab("Prefab/PaperBlack", paper);
    }

    // One object: a sprite of size w x h (or a text), a box when asked, at world x, y, z under parent.
    static GameObject Add(string name, float x, float y, float z, Transform parent = null, float w = 0, float h = 0,
        string tag = "Untagged", bool box = false, string text = null)
    {
        // Position is set before the parent, so x, y, z are world values rather than offsets.
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        o.transform.parent = parent;
        // The box follows the sprite so BoxCollider sizes itself to it: w 1, h 0.4 gives 1 by 0.4
        // by 0.2.
        if (text != null) o.AddComponent<TextMesh>().text = text;
        if (w > 0) o.AddComponent<SpriteRenderer>().sprite = new Sprite(name, w, h);
        if (box) o.AddComponent<BoxCollider>();
        return o;
    }

    static GameObject AddCamera(float x)
    {
        // Camera.main looks for this tag. Its rays start at z 0 and run along +z, so of the boxes
        // under a point, the one with the smallest z is hit.
        GameObject cam = Add("MainCamera", x, 0, 0, tag: "MainCamera");
        cam.AddComponent<Camera>();
        return cam;
    }

    static void Menu()
    {
        AddCamera(0);
        GameObject menu = Add("Menu", 0, 0, 10);
        menu.AddComponent<Main_menu>();
        menu.AddComponent<MenuClick>();
        // NG and Quit are the scene's only boxes, so a click hits one or nothing; click NG lands
        // at screen (240, 460).
        Add("NG", -2, 0.5f, 10, w: 1, h: 0.4f, box: true);
        Add("Quit", -2, -0.5f, 10, w: 1, h: 0.4f, box: true);
    }

    static void Intro()
    {
        AddCamera(0);
        GameObject hitchhiker = Add("Hitchiker", 2.6f, -0.45f, 14, w: 0.3f, h: 0.8f);
        // The hitchhiker is inactive from the start: Find and the frames skip it, and Changes
        // lists it as hidden.
        hitchhiker.active = false;
        GameObject car = Add("Car", -4.35f, -0.6f, 15, w: 1.5f, h: 0.6f);
        car.AddComponent<Animator>();
        CarMoving driving = car.AddComponent<CarMoving>();
        driving.Car = car;
        driving.Hitchiker = hitchhiker;
        driving.HittchikeFall = new Sprite("HitchikerFall", 0.8f, 0.3f);
        foreach (float x in new[] { -3f, 1f, 5f }) Add("Tree", x, 0.9f, 19, w: 1, h: 1.5f).AddComponent<TreesMoving>();
        GameObject text = Add("IntroText", -2.74f, -2.25f, 11, text: "");
        text.AddComponent<OpeningTextRoll>().introText = text;
    }

    /// <summary>
    /// The verbs are laid out three to a row: index i goes to column i % 3 and row i / 3, so Talk
    /// to, index 8, stands at x -0.9, y -1.6.
    /// </summary>
    static readonly string[] Verbs = { "Look at", "Pick up", "Use", "Open", "Close", "Write", "Pull", "Push", "Talk to" };
    static readonly string[] Twitching = { "Page 201", "Saw", "Sign", "Coffee Pot", "Page 203", "Coffee grounds", "Flashlight", "Thermos", "Page 210", "Gun", "216" };

    // Ground, and the items by the spots of Pickable_item's walk table: no box holds a spot where Alan stands.
    static readonly (string name, float x, float y, float z, float w, float h, string tag, bool box)[] World =
    {
        ("Ground", -0.875f, -0.2f, 20, 4.65f, 1.6f, "Walkable1", true),
        ("Gap", 2.25f, -0.2f, 18, 1.5f, 1.6f, "UseWith", true),
        ("Area2", 2.25f, -0.2f, 18.5f, 1.5f, 1.6f, "BridgeRtL", false),
        ("Ground3", 8.475f, -0.2f, 20, 10.85f, 1.6f, "Walkable3", true),
        ("Road", 20.75f, -0.2f, 20, 4.1f, 1.6f, "Walkable5", true),
        ("Road4", 24, -0.2f, 20, 2.4f, 1.6f, "Walkable4", true),
        ("LHouse", 27.6f, -0.2f, 20, 4.8f, 1.6f, "Untagged", false),
        ("LHouse2", 32, -0.2f, 20, 4, 1.6f, "Untagged", true),
        ("LHouse3", 35.8f, -0.2f, 20, 3.6f, 1.6f, "Untagged", true),
        ("Books", -2.6f, 0.4f, 18, 0.3f, 0.3f, "UseWith", true),
        ("Car", -2, 0.9f, 18.5f, 2, 0.8f, "UseWith", true),
        ("Trunk", -1.3f, 0.9f, 18, 0.4f, 0.4f, "Close", true),
        ("Saw", -1.3f, 0.75f, 17.5f, 0.3f, 0.1f, "Untagged", false),
        ("Sign", 1, 0.9f, 18, 0.4f, 0.4f, "UseWith", true),
        ("Page 201", 0.3f, -0.7f, 17.5f, 0.2f, 0.2f, "Pick up", true),
        ("Gun", 21, 0.3f, 18, 0.25f, 0.15f, "Pick up", true),
        ("Page 210", 21.5f, 0.35f, 17.5f, 0.2f, 0.2f, "Pick up", true),
        ("Tape", 22.3f, 0.3f, 18, 0.2f, 0.2f, "UseWith", true),
        ("Rock", 24.2f, 0.2f, 18, 0.2f, 0.2f, "UseWith", true),
        ("216", 27.6f, 0.3f, 18, 0.2f, 0.2f, "Pick up", true),
        ("The Iron Bay Lighthouse", 35, 0.8f, 18.5f, 1.2f, 1.6f, "UseWith", true),
        ("Door???", 36.3f, -0.2f, 18, 0.35f, 0.6f, "Untagged", false),
        ("Alice", 36.9f, -0.3f, 18.5f, 0.3f, 0.7f, "Untagged", false),
        ("Nope", 36.6f, 0.4f, 18.5f, 0.3f, 0.5f, "Untagged", false),
    };

    /// <summary>
    /// These are built under HouseIN, with x, y as world values; HouseIN is made inactive last, so
    /// they stay hidden until it is shown.
    /// </summary>
    static readonly (string name, float x, float y, float z, float w, float h, string tag, bool box)[] InTheHouse =
    {
        ("Window", 16.6f, 0.6f, 18, 0.5f, 0.5f, "Close", true),
        ("Page 203", 16.6f, 0.6f, 17.5f, 0.2f, 0.2f, "Untagged", false),
        ("Thermos", 15.2f, 0.45f, 18, 0.15f, 0.3f, "Pick up", true),
        ("Coffee Maker", 14.95f, 0.45f, 18, 0.3f, 0.4f, "UseWith", true),
        ("Dripping water", 14.232f, 0.1f, 18, 0.2f, 0.3f, "UseWith", true),
        ("Hatch", 15.3f, -0.75f, 18, 0.4f, 0.15f, "UseWith", true),
        ("Coffee Pot", 14.1f, 0.5f, 18, 0.15f, 0.15f, "Pick up", true),
        ("Coffee grounds", 14.5f, 0.5f, 18, 0.15f, 0.15f, "Pick up", true),
        ("Flashlight", 15.7f, 0.3f, 18, 0.2f, 0.1f, "Pick up", true),
        ("Wall", 15.5f, 1, 18.5f, 0.6f, 0.4f, "UseWith", true),
        ("darkness", 15.2f, 0.278f, 16, 1, 2, "Untagged", false),
        ("Darkness", 15.9f, 0.278f, 16, 1, 2, "UseWith", false),
    };

    static void Nightmare()
    {
        // The camera starts at Alan's x; the panel, sentence and backgrounds are its children, so
        // they follow it.
        GameObject cam = AddCamera(0.5f);
        GameObject verbs = Add("Verbs", -1.7f, -1.35f, 5, cam.transform);
        for (int i = 0; i < Verbs.Length; i++)
        {
            GameObject verb = Add(Verbs[i], -2.5f + i % 3 * 0.8f, -1.1f - i / 3 * 0.25f, 5, verbs.transform, tag: "Menu", text: Verbs[i]);
            // Text has no sprite, so the box is sized by hand, a little smaller than its 0.8 by
            // 0.25 grid cell. At z 5 a verb is hit before any world box behind it.
            verb.AddComponent<BoxCollider>().size = new Vector3(0.75f, 0.22f, 0.2f);
        }
        GameObject sentence = Add("SentanceText", 0.5f, -0.85f, 5, cam.transform, text: "");
        Add("VerbBG", -1.7f, -1.35f, 6, cam.transform, w: 2.6f, h: 0.8f);
        Add("blackbottom", 0.5f, -1.45f, 7, cam.transform, w: 6.4f, h: 0.7f);

        GameObject talk = Add("AlanTalkText", 0.5f, 1, 15, text: "");
        // Array order hands the shadows to alanSpeakSentenceS1 to S4 below.
        GameObject[] shadows = Enumerable.Range(1, 4).Select(i => Add("AlanShadow" + i, 0.5f + 0.01f * i, 0.99f, 15.1f, text: "")).ToArray();

        GameObject alan = Add("Alan", 0.5f, -0.25f, 16, w: 0.3f, h: 0.7f, tag: "Player", box: true);
        Animator animator = alan.AddComponent<Animator>();
        var stand = new AlanStandRightBoolBehaviour();
        // States 101 to 109 and 1001 share one behaviour object. State 107 also gets
        // Puzzle3Transfer, and both exits run in that order when 107 ends.
        foreach (int state in Enumerable.Range(101, 9).Append(1001)) animator.AddState(state, stand);
        animator.AddState(107, new Puzzle3Transfer());
        Alan_Walking walking = alan.AddComponent<Alan_Walking>();
        walking.cam = cam;

        GameObject puzzle2 = Add("Puzzle 2", 15.45f, 0, 20);
        // House is the only box of the Puzzle 2 group; HouseOUT and HouseIN have none, so raycasts
        // pass through them.
        Add("House", 15.45f, -0.2f, 20, puzzle2.transform, 3.1f, 1.6f, "Walkable5", true);
        walking.HouseOUT = Add("HouseOUT", 15.45f, 0.4f, 19, puzzle2.transform, 3.1f, 1.8f);
        walking.HouseIN = Add("HouseIN", 15.45f, 0.4f, 19.5f, puzzle2.transform, 3.1f, 1.8f);
        foreach (var o in World) Item(o, null);
        foreach (var o in InTheHouse) Item(o, walking.HouseIN.transform);

        GameObject hitchhiker = Add("Hitchiker", 25, 0.3f, 18, w: 0.4f, h: 1, tag: "UseWith", box: true);
        // The hitchhiker has one state, 3, of length 2: at speed 1 and 1/60 s a frame, it exits
        // about 120 frames after SetInteger picks it.
        hitchhiker.AddComponent<Animator>().AddState(3, new HHAnimation(), 2);
        // EndT stands at y -5.18, below the 3.6-unit-high view of a camera at y 0.
        Add("EndT", 35.44f, -5.18f, 10, text: "");

        Pickable_item items = cam.AddComponent<Pickable_item>();
        items.verbSentence = sentence;
        items.alanSpeakSentence = talk;
        items.alanSpeakSentenceS1 = shadows[0];
        items.alanSpeakSentenceS2 = shadows[1];
        items.alanSpeakSentenceS3 = shadows[2];
        items.alanSpeakSentenceS4 = shadows[3];
        items.Verbs = verbs;
        // Both darkness objects are found while HouseIN is still active, since Find skips inactive
        // objects; their names differ only in case.
        items.darkness = GameObject.Find("darkness");
        items.darkness2 = GameObject.Find("Darkness");
        items.darkness.active = false;
        items.darkness2.active = false;
        // This comes last, because the Finds above would miss the darkness objects under an
        // inactive HouseIN.
        walking.HouseIN.active = false;
    }

    static void Item((string name, float x, float y, float z, float w, float h, string tag, bool box) o, Transform parent)
    {
        GameObject item = Add(o.name, o.x, o.y, o.z, parent, o.w, o.h, o.tag, o.box);
        if (Twitching.Contains(o.name)) item.AddComponent<Item_Taken_Texture_Twitch>();
    }
}
