// Stand-in for the game engine, which is not here: time, input, resources, levels, the GUI, the log,
// and the host's calls that load a scene, register prefabs, feed input and step frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed sixtieth of a second, while Unity gives the last frame's
        /// measured length.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public enum KeyCode { Escape, Mouse0, Mouse1 }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            // The stub looks for a PNG beside the program, then a prefab the host registered,
            // unlike Unity, which loads assets built from Resources folders.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (File.Exists(file)) return Sprite.FromPng(file);
            return Host.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.levelToLoad = name;

        public static void Quit()
        {
            Debug.Flush();
            Host.Output("quit");
            Host.HasQuit = true;
        }
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        public static GUISkin skin { get; set; }
    }

    public static class GUILayout
    {
        internal const float rowHeight = 20;
        private static Rect area;
        private static float top;

        public static void BeginArea(Rect screenRect)
        {
            area = screenRect;
            top = screenRect.y;
        }

        public static void EndArea() { }

        public static void Label(string text) => top += rowHeight;

        public static bool Button(string text)
        {
            var rect = new Rect(area.x, top, area.width, rowHeight);
            top += rowHeight;
            Host.buttons[text] = rect;
            Vector3 mouse = Input.mousePosition;
            // This returns true in the frame the left button goes down over the row, while Unity's
            // button reports a click when the mouse is released. Every row here is 20 pixels high
            // and as wide as the area.
            return Input.GetKeyDown(KeyCode.Mouse0) && rect.Contains(mouse.x, Screen.height - mouse.y);
        }
    }

    public static class Debug
    {
        private static string last;
        private static int count;

        // Repeats of one line are counted, as the engine's console collapses them, and their count printed when the line changes.
        public static void Log(object message)
        {
            string line = message?.ToString();
            if (line == last)
            {
                count++;
                return;
            }
            Flush();
            last = line;
            count = 1;
            Host.Output("log: " + line);
        }

        internal static void Flush()
        {
            if (count > 1) Host.Output($"log: {last} (x{count})");
            last = null;
            count = 0;
        }
    }

    // The host's side of the engine: what the example program and the tests call.
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<string, Rect> buttons = new Dictionary<string, Rect>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        internal static string levelToLoad;

        public static Action<string> Output = Console.WriteLine;
        public static bool HasQuit;

        public static IEnumerable<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            foreach (GameObject o in prefab.Self()) objects.Remove(o);
            prefabs[path] = prefab;
        }

        // Every object goes and the scene's builder runs; a scene with no builder is empty.
        public static void Load(string name)
        {
            Output("load " + name);
            foreach (GameObject o in objects) o.MarkDestroyed();
            objects.Clear();
            toDestroy.Clear();
            buttons.Clear();
            levelToLoad = null;
            HasQuit = false;
            if (scenes.TryGetValue(name, out Action build)) build();
        }

        public static void SetMouse(Vector3 screenPoint) => Input.mousePosition = screenPoint;
        public static void Press(KeyCode key) => pressed.Add(key);
        public static void Release(KeyCode key) => released.Add(key);
        public static bool Button(string label, out Rect rect) => buttons.TryGetValue(label, out rect);

        internal static List<T> Live<T>() =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        internal static void Run(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException { InnerException: not null }) e = e.InnerException;
                Output($"exception: {e.GetType().Name}: {e.Message}");
            }
        }

        private static void Call(MonoBehaviour script, string method)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null) Run(() => found.Invoke(script, null));
        }

        // One frame: Start, Update, OnGUI, animators, destroys, then a level load.
        public static void Step()
        {
            Input.down = new HashSet<KeyCode>(pressed);
            Input.up = new HashSet<KeyCode>(released);
            pressed.Clear();
            released.Clear();
            List<MonoBehaviour> scripts = Live<MonoBehaviour>();
            bool Running(MonoBehaviour s) => !s.destroyed && s.gameObject.activeInHierarchy;
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            // OnGUI runs once a frame, after Update and before animators, while Unity calls it
            // several times a frame, once per GUI event.
            foreach (string method in new[] { "Update", "OnGUI" })
                foreach (MonoBehaviour s in scripts.Where(Running)) Call(s, method);
            foreach (Animator animator in Live<Animator>()) animator.Advance(Time.deltaTime);
            foreach (Object o in toDestroy.ToList()) Remove(o);
            toDestroy.Clear();
            Input.down.Clear();
            Input.up.Clear();
            if (levelToLoad != null) Load(levelToLoad);
        }

        private static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (o is GameObject g)
            {
                foreach (GameObject gone in g.Self().ToList())
                {
                    gone.MarkDestroyed();
                    objects.Remove(gone);
                }
                g.transform.parent = null;
            }
        }
    }
}
