// Stand-in for the part of the Unity engine that the scripts in src/ call, with the host side
// (Engine) that the start and the tests drive it by. It is not Unity: frames, Invoke, scene loads,
// the immediate-mode GUI's clicks, input and PlayerPrefs are done for real; what needs a device,
// browser or renderer (quit, URLs, screenshots, the activity indicator, muting, print) is reported
// as an event, and what is drawn is recorded instead of rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape, R, E, M, Z }

    public enum RuntimePlatform { Android, WindowsEditor }

    public enum AndroidActivityIndicatorStyle { Large }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        internal bool Holds((float x, float y) point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
    }

    public class Texture
    {
        public string name;
        public int width = 64, height = 64;
    }

    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle button = new GUIStyle { name = "button" };
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioSource : Component
    {
        public bool mute
        {
            set => Engine.Report(gameObject.name + (value ? " muted" : " unmuted"));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.Now + time));

        public static void print(object message) => Engine.Report("print: " + message);
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);

        public static bool GetKey(KeyCode key) => Engine.keysHeld.Contains(key);
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void Quit()
        {
            Engine.QuitAsked = true;
            Engine.Report("quit");
        }

        public static void OpenURL(string url) => Engine.Report("open URL " + url);

        public static void CaptureScreenshot(string filename, int superSize) => Engine.Report($"screenshot {filename} at {superSize}x");
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Engine.Report("activity indicator style " + style);

        public static void StartActivityIndicator() => Engine.Report("activity indicator started");
    }

    /// <summary>Keeps string and int values; Save writes them to a plain file in the working directory, the first use reads it.</summary>
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;
        static string saved;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (var line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
                    {
                        var part = line.Split('\t');
                        values[part[1]] = part[0] == "int" ? int.Parse(part[2]) : part[2];
                    }
                }
                return values;
            }
        }

        public static string GetString(string key) => Values.TryGetValue(key, out var value) && value is string text ? text : "";

        public static void SetString(string key, string value) => Values[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save()
        {
            var text = string.Concat(Values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value + "\n"));
            if (text != saved)
            {
                File.WriteAllText(FileName, saved = text);
            }
        }

        internal static void Forget()
        {
            values = null;
            saved = null;
        }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static void DrawTexture(Rect position, Texture image) => Engine.Draw("texture", image?.name, null, position);

        public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw("label", text, style, position);

        public static bool Button(Rect position, string text, GUIStyle style) => Engine.Draw("button", text, style, position);
    }

    public static class GUILayout
    {
        public static bool Button(Texture image) => Engine.Draw("button", image.name, GUI.skin.button, new Rect(0, 0, image.width, image.height));
    }

    /// <summary>One texture, label or button drawn in the last frame.</summary>
    public struct Drawn
    {
        public string Kind, Text;
        public GUIStyle Style;
        public Rect Rect;

        public override string ToString() => Kind + (Kind == "label" ? " \"" + Text + "\"" : Text != "" ? " " + Text : "") + (Style != null ? " [" + Style.name + "]" : "") + " at " + Rect;
    }

    /// <summary>The host side: scenes, frames, mouse, keys and clock in; events and the drawn screen out.</summary>
    public static class Engine
    {
        /// <summary>The build's scenes by index: each makes its objects, with their fields set.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<string> Events = new List<string>();
        public static readonly List<Drawn> Shown = new List<Drawn>();
        public static double Now;
        public static bool QuitAsked;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        internal static int? pendingLevel;
        static (float x, float y)? click, passClick;

        internal static void Report(string text) => Events.Add(text);

        /// <summary>Drops the scene's objects and their pending Invokes, builds scene n and wakes its scripts.</summary>
        public static void Load(int index)
        {
            if (!Scenes.TryGetValue(index, out var build))
            {
                Report($"scene {index} couldn't be loaded: it is not in the build");
                return;
            }
            objects.Clear();
            invokes.Clear();
            Shown.Clear();
            build();
            Application.loadedLevel = index;
            Report("loaded scene " + index);
            foreach (var script in Scripts())
            {
                Call(script, "Awake");
            }
        }

        public static void Click(float x, float y) => click = (x, y);

        public static void Key(KeyCode key, bool down)
        {
            if (!down)
            {
                keysHeld.Remove(key);
            }
            else if (keysHeld.Add(key))
            {
                keysDown.Add(key);
            }
        }

        /// <summary>
        /// One frame: Start for new scripts, Update, the Invokes that are due, then OnGUI, whose last pass
        /// is the screen. A frame with a click or a key press runs it three times, as the engine sends a
        /// Layout event, the input event and a Repaint event: the click counts only in the second.
        /// </summary>
        public static void Frame()
        {
            Now += Time.deltaTime;
            var scripts = Scripts();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts)
            {
                Call(script, "Update");
            }
            var due = invokes.Where(Due).ToList();
            invokes.RemoveAll(Due);
            foreach (var call in due)
            {
                Call(call.target, call.method);
            }
            if (click != null || keysDown.Count > 0)
            {
                GuiPass(scripts, null);
                GuiPass(scripts, click);
            }
            GuiPass(scripts, null);
            click = null;
            keysDown.Clear();
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>A new start of the program: no scene, clock at 0, PlayerPrefs read anew from the file.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            Events.Clear();
            Shown.Clear();
            keysHeld.Clear();
            keysDown.Clear();
            click = null;
            pendingLevel = null;
            Now = 0;
            QuitAsked = false;
            Application.loadedLevel = 0;
            Application.platform = RuntimePlatform.Android;
            AudioListener.volume = 1f;
            GUI.skin = new GUISkin();
            PlayerPrefs.Forget();
        }

        internal static bool Draw(string kind, string text, GUIStyle style, Rect rect)
        {
            Shown.Add(new Drawn { Kind = kind, Text = text, Style = style, Rect = rect });
            if (kind != "button" || passClick == null || !rect.Holds(passClick.Value))
            {
                return false;
            }
            passClick = null;
            return true;
        }

        static void GuiPass(List<MonoBehaviour> scripts, (float x, float y)? at)
        {
            Shown.Clear();
            passClick = at;
            foreach (var script in scripts)
            {
                Call(script, "OnGUI");
            }
        }

        // The clock adds up a float step, so a delay counts as passed within a tenth of a millisecond.
        static bool Due((MonoBehaviour, string, double due) call) => call.due <= Now + 1e-4;

        static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
