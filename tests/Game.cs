using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine and the scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the start's scenes on the stand-in as a user would, and reads what they show.</summary>
static class Game
{
    // The scripts' statics as a new start of the program has them, read before any scene runs.
    static readonly (FieldInfo field, object value)[] Initial = typeof(Score).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>A new start of the program on the scene, with nothing saved unless keepPrefs.</summary>
    public static void Start(int scene, bool keepPrefs = false)
    {
        if (!keepPrefs)
        {
            File.Delete(PlayerPrefs.FileName);
        }
        foreach (var (field, value) in Initial)
        {
            field.SetValue(null, value);
        }
        Engine.Reset();
        Program.Install();
        Engine.Load(scene);
        Engine.Frame();
    }

    public static string Do(string command) => Program.Run(command);

    public static IEnumerable<Drawn> Buttons(int style) => Engine.Shown.Where(d => d.Kind == "button" && d.Style?.name == style.ToString());

    public static void Click(int style, int nth = 0)
    {
        var r = Buttons(style).ElementAt(nth).Rect;
        Do(FormattableString.Invariant($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
    }

    public static bool Shows(string text) => Engine.Shown.Any(d => d.Text == text);

    public static int Count(string start) => Engine.Events.Count(e => e.StartsWith(start));

    public static string Readout() => Engine.Shown.Single(d => Regex.IsMatch(d.Text ?? "", @"^\d\d:\d\d:\d\d$")).Text;
}
