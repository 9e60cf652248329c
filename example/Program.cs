// The text host: it does the engine's part for the scripts. It registers the scenes (Scenes.cs) on
// the engine stand-in, starts at scene 0 and runs the frames, and takes one command a line on
// standard input in place of a player's taps and keys:
//   Target.Member [value]   Target is the type of an active component or the name of an object;
//                           a method is called with the value, a field or property is set to it,
//                           or printed when no value is given
//   key NAME                presses that key for one frame
//   show                    prints what a player would see of each active object
// After each line it runs frames until nothing waits and nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Registers the scenes, loads scene 0 and runs until the menu is up.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.SceneLoaded += (index, name) => Console.WriteLine($"scene {index} {name}");
        Engine.Load(0);
        Engine.RunUntilIdle();
    }

    /// <summary>Takes one command, then runs frames until nothing waits and nothing moves.</summary>
    public static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        Console.WriteLine("> " + line);
        var words = line.Split(' ', 2);
        string value = words.Length > 1 ? words[1] : null;
        try
        {
            if (words[0] == "show") { Show(); return; }
            if (words[0] == "key") Engine.Press(Enum.Parse<KeyCode>(value, true));
            else Call(words[0], value);
        }
        catch (ArgumentException e)
        {
            Console.WriteLine("error: " + e.Message);
            return;
        }
        Engine.RunUntilIdle();
    }

    static void Call(string command, string value)
    {
        int dot = command.IndexOf('.');
        if (dot < 0) throw new ArgumentException("commands are Target.Member [value], key NAME and show");
        string target = command.Substring(0, dot), member = command.Substring(dot + 1);
        const BindingFlags Public = BindingFlags.Instance | BindingFlags.Public;
        foreach (var o in Targets(target))
        {
            var type = o.GetType();
            var method = type.GetMethods(Public).FirstOrDefault(m => m.Name == member && m.GetParameters().Length == (value == null ? 0 : 1));
            if (method != null)
            {
                var args = value == null ? null : new[] { Convert(value, method.GetParameters()[0].ParameterType) };
                try { method.Invoke(o, args); }
                catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
                return;
            }
            var field = type.GetField(member, Public);
            var property = type.GetProperty(member, Public);
            if (field == null && property == null) continue;
            if (value == null) Console.WriteLine($"{command} = {Describe(field != null ? field.GetValue(o) : property.GetValue(o))}");
            else if (field != null) field.SetValue(o, Convert(value, field.FieldType));
            else property.SetValue(o, Convert(value, property.PropertyType));
            return;
        }
        throw new ArgumentException($"{target} has no public {member}" + (value == null ? "" : " that takes one value"));
    }

    /// <summary>The active component of that type, else the object of that name (open or not)
    /// and its components.</summary>
    static IEnumerable<object> Targets(string name)
    {
        var all = Engine.AllObjects.ToList();
        var component = all.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
            .FirstOrDefault(c => c.GetType().Name == name && (!(c is Behaviour b) || b.enabled));
        if (component != null) return new object[] { component };
        var go = all.FirstOrDefault(o => o.name == name);
        if (go == null) throw new ArgumentException($"no active {name} component and no object named {name}");
        return new object[] { go }.Concat(go.components);
    }

    static object Convert(string value, Type type)
    {
        try
        {
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value, true);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
        catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
        {
            throw new ArgumentException($"'{value}' is not a {type.Name}");
        }
    }

    static string Describe(object value) => value switch
    {
        null => "null",
        string s => s,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]",
        _ => value.ToString(),
    };

    /// <summary>Prints each active object, indented under its parent, with what a player would see
    /// of it.</summary>
    public static void Show()
    {
        foreach (var go in Engine.AllObjects.Where(o => o.transform.parent == null && o.activeSelf)) Show(go, "");
    }

    static void Show(GameObject go, string indent)
    {
        Console.WriteLine(indent + go.name + string.Concat(go.components.Select(See).Where(s => s != null).Select(s => " " + s)));
        foreach (var child in go.transform.children)
            if (child.gameObject.activeSelf) Show(child.gameObject, indent + "  ");
    }

    static string See(Component c) => c switch
    {
        Text t => $"\"{t.text}\"",
        InputField f => $"[{f.text}]",
        Image i => (i.sprite?.name ?? "image") + Alpha(i.color.a * i.canvasRenderer.GetAlpha()),
        Button b => b.interactable ? "(tap)" : "(off)",
        SpriteRenderer s => s.sprite?.name + (s.transform.localScale.x != 1 ? $" x{s.transform.localScale.x} at {s.transform.localPosition}" : ""),
        PlayerMovement p => $"square {p.count} at {p.transform.position}",
        Dice d => $"face {d.selectedResult}",
        AudioSource a => (a.enabled ? "on" : "muted") + $" {a.clip} volume {a.volume}",
        _ => null,
    };

    static string Alpha(float alpha) => alpha < 1 ? $" alpha {alpha:0.##}" : "";
}
