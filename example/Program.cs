// The start: plays the game's scenes on the stand-in engine from stubs/, doing the engine's part
// (the build's scenes, the fields a scene file would set, the screen, frames, mouse, keys and
// clock) and no more. Commands come on standard input, one a line: click X Y, key NAME, wait S,
// set Class.field value.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
    public const float Step = 0.02f;
    static readonly GUISkin Skin = new GUISkin { customStyles = Enumerable.Range(0, 32).Select(i => new GUIStyle { name = i.ToString() }).ToArray() };

    /// <summary>The build's scenes, as the scripts load them by index, on a 1000 x 600 screen.</summary>
    public static void Install()
    {
        Screen.width = 1000;
        Screen.height = 600;
        Time.deltaTime = Step;
        Engine.Scenes[0] = () => Build(new[] { new GameObject("music").AddComponent(typeof(AudioSource)) }, typeof(Menucomplete));
        for (int n = 1; n <= 9; n++)
        {
            var timer = typeof(Score).Assembly.GetType("TimerClass" + (n - 1));
            Engine.Scenes[n] = () => Level(timer);
        }
        Engine.Scenes[11] = () => Level(typeof(TimerClass10));
    }

    static void Level(Type timer)
    {
        new GameObject("player");
        new GameObject("cam");
        var ads = new[]
        {
            new GameObject("AdmobVNTISInterstitialObject").AddComponent(typeof(AdmobVNTIS_Interstitial)),
            new GameObject("AdmobMIRETRAInterstitialObject").AddComponent(typeof(AdmobMIRETRA_Interstitial)),
        };
        Build(ads, typeof(Score), timer);
    }

    /// <summary>Adds each script on its own object, in order, and sets its public fields by their type.</summary>
    static void Build(Component[] parts, params Type[] scripts)
    {
        foreach (var script in scripts.Select(t => new GameObject(t.Name).AddComponent(t)).ToList())
        {
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType;
                if (type == typeof(Texture))
                {
                    field.SetValue(script, new Texture { name = field.Name });
                }
                else if (type == typeof(GUISkin))
                {
                    field.SetValue(script, Skin);
                }
                else if (type == typeof(GameObject))
                {
                    field.SetValue(script, GameObject.Find(field.Name));
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    field.SetValue(script, parts.FirstOrDefault(type.IsInstanceOfType));
                }
            }
        }
    }

    /// <summary>Runs one command and returns what a user sees: the events of its frames, then the last frame's screen.</summary>
    public static string Run(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int from = Engine.Events.Count, frames = 0;
        KeyCode? key = null;
        switch (word[0])
        {
            case "click":
                Engine.Click(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
                frames = 1;
                break;
            case "key":
                key = Enum.Parse<KeyCode>(word[1]);
                Engine.Key(key.Value, true);
                frames = 1;
                break;
            case "wait":
                frames = (int)Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) / Step);
                break;
            case "set":
                var name = word[1].Split('.');
                var field = typeof(Score).Assembly.GetType(name[0]).GetField(name[1]);
                field.SetValue(null, Convert.ChangeType(word[2], field.FieldType, CultureInfo.InvariantCulture));
                break;
            default:
                return "commands: click X Y, key NAME, wait S, set Class.field value\n";
        }
        for (int i = 0; i < frames && !Engine.QuitAsked; i++)
        {
            Engine.Frame();
        }
        if (key != null)
        {
            Engine.Key(key.Value, false);
        }
        return Print(from);
    }

    static string Print(int from)
    {
        var text = new StringBuilder();
        var events = Engine.Events.Skip(from).ToList();
        for (int i = 0, n; i < events.Count; i += n)
        {
            for (n = 1; i + n < events.Count && events[i + n] == events[i]; n++)
            {
            }
            text.AppendLine("> " + events[i] + (n > 1 ? $" (x{n})" : ""));
        }
        text.AppendLine(FormattableString.Invariant($"scene {Application.loadedLevel}, time {Engine.Now:0.00} s, volume {AudioListener.volume}"));
        foreach (var drawn in Engine.Shown)
        {
            text.AppendLine("  " + drawn);
        }
        return text.ToString();
    }

    static void Main(string[] args)
    {
        Install();
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        Engine.Frame();
        Console.Write(Print(0));
        string line;
        while (!Engine.QuitAsked && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.Write(Run(line));
            }
        }
    }
}
