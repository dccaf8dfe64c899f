// The example plays the host's part: it registers the build's scenes, loads scene 0 and plays a
// script of commands, one a line, from a file named on the command line or from standard input;
// the pref lines that open the script are saved before scene 0 loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Scenes
{
    private static string Text(string name)
    {
        // Each scene's text is read from the Scenes folder beside the program only when that scene
        // is built, not at registration. A missing file therefore throws during the load command
        // that builds it.
        return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Scenes", name + ".txt"));
    }

    /// <summary>The build order: 0 the menu, 1 level select, 2..51 levels 1..50, 52 LoadingScene.</summary>
    public static void Register()
    {
        // Prefab.Read finds the game's components by name among the loaded assemblies.
        typeof(PlayerDate).Assembly.GetTypes();
        Host.RegisterScene(0, "Menu", () => Prefab.Read(Text("menu")));
        Host.RegisterScene(1, "LevelSelect", () => Prefab.Read(LevelSelect()));
        // Build index is level + 1, so level 1 is index 2 and level 50 is index 51. Every level
        // scene is built from the same level text.
        for (int level = 1; level <= 50; level++)
            Host.RegisterScene(level + 1, "Level" + level, () => Prefab.Read(Text("level")));
        Host.RegisterScene(52, "LoadingScene", () => Prefab.Read(Text("loading")));
    }

    /// <summary>Level select with its 50 entries: child 0 the lock, then the stars "1" "2" "3".</summary>
    private static string LevelSelect()
    {
        var levels = new StringBuilder();
        var entries = new List<string>();
        var stars = new List<string>();
        for (int i = 1; i <= 50; i++)
        {
            // Entry i is named by its number, so the paths collected below, such as Levels/7 and
            // Levels/7/2, point at the seventh entry and its second star.
            levels.AppendLine("    " + i + " ChooseCheckPoint UIButton BoxCollider\n      Lock BoxCollider\n      1 !\n      2 !\n      3 !");
            entries.Add("Levels/" + i);
            for (int star = 1; star <= 3; star++) stars.Add("Levels/" + i + "/" + star);
        }
        // The newline after {levels} is part of what is replaced, so that placeholder must end its
        // line in the template. {checkPoints} and {stars} become bracketed comma-joined path lists
        // of 50 and 150 entries.
        return Text("levelselect").Replace("{levels}\n", levels.ToString())
            .Replace("{checkPoints}", "[" + string.Join(",", entries) + "]")
            .Replace("{stars}", "[" + string.Join(",", stars) + "]");
    }
}

/// <summary>Plays the host's commands; each is echoed as "> command" before what it causes.</summary>
public static class Script
{
    public static void Run(string line)
    {
        // At most four words are split off, and the fourth keeps the rest of the line with its
        // spaces. That lets send pass an argument with spaces, and set a value with spaces.
        string[] w = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "load": Host.LoadScene(w[1]); break;
            case "wait": Host.Wait(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); break;
            case "send": Host.Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
            case "click": Host.Click(w[1]); break;
            // The command word is capitalised to form the trigger kind: stay becomes Stay, so the
            // objects get OnTriggerStay2D.
            case "enter": case "stay": case "exit": Host.Trigger(char.ToUpper(w[0][0]) + w[0].Substring(1), w[1], w[2]); break;
            case "tap": Host.Tap(); break;
            // The word must be a KeyCode member name. Enum.Parse throws on anything else, and Main
            // reports that as an error line.
            case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "set":
                // The second word is Component.member, e.g. set Hero PlayerController.froce 200. A
                // word without a dot throws at member[1].
                string[] member = w[2].Split('.');
                Prefab.Set(Host.Find(w[1]).GetComponent(member[0]), member[1], w[3]);
                break;
            case "pref":
                // The line is split again into only three parts so the value keeps every word
                // after the key. An integer value is saved as an int, anything else as a string:
                // pref lives 3 saves the number 3.
                string value = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries)[2];
                if (int.TryParse(value, out int number)) PlayerPrefs.SetInt(w[1], number);
                else PlayerPrefs.SetString(w[1], value);
                break;
            case "pause": case "resume": Host.Pause(w[0] == "pause"); break;
            case "show": Show(Host.Find(w[1])); break;
            case "prefs":
                foreach (var pref in Host.Prefs.OrderBy(p => p.Key)) Console.WriteLine("  " + pref.Key + " = " + pref.Value);
                break;
            case "tree":
                // With no name every root is walked. Tree prints only active objects, so an
                // inactive named object prints nothing.
                foreach (GameObject root in w.Length > 1 ? new[] { Host.Find(w[1]) } : Host.Roots()) Tree(root.transform, "  ");
                break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    private static void Show(GameObject go)
    {
        Console.WriteLine("  " + go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position);
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var values = new List<string>();
            // These are the public fields of the whole class chain plus the public, non-indexed
            // properties declared on the component's own type. So UIWidget.alpha is left out for a
            // UILabel. Only primitives, enums, strings, vectors and colours are printed.
            foreach (var member in c.GetType().GetFields()
                .Select(f => new { f.Name, Type = f.FieldType, Value = f.GetValue(c) })
                .Concat(c.GetType().GetProperties().Where(p => p.DeclaringType == c.GetType() && p.GetIndexParameters().Length == 0)
                .Select(p => new { p.Name, Type = p.PropertyType, Value = p.GetValue(c) })))
                if (member.Type.IsPrimitive || member.Type.IsEnum || member.Type == typeof(string) || member.Type == typeof(Vector3) || member.Type == typeof(Vector2) || member.Type == typeof(Color))
                    values.Add(member.Name + "=" + member.Value);
            Console.WriteLine("    " + c.GetType().Name + (values.Count > 0 ? " " + string.Join(" ", values) : ""));
        }
    }

    private static void Tree(Transform t, string indent)
    {
        // An inactive object hides its whole subtree, since its children are never visited.
        if (!t.gameObject.activeInHierarchy) return;
        Console.WriteLine(indent + t.name);
        foreach (Transform child in t) Tree(child, indent + "  ");
    }

    public static int Main(string[] args)
    {
        // A missing config.json ends the program with an exception before any command runs.
        AndroidActivity.config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.json"));
        Scenes.Register();
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        bool failed = false, started = false;
        // Reading stops at end of input or once the game has quit, so lines after a quit are never
        // run.
        for (string line = input.ReadLine(); line != null && !Host.Quit; line = input.ReadLine())
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            // A pref line that comes after the first other command runs after scene 0 has already
            // loaded, like any other command.
            if (!started && !line.StartsWith("pref ")) { started = true; Host.LoadScene("0"); }
            Console.WriteLine("> " + line);
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("[error] " + e.Message); failed = true; }
        }
        // A script with only pref lines, or with none at all, still loads scene 0 once, after
        // reading ends.
        if (!started) Host.LoadScene("0");
        // The exit code is 1 if any command threw or any [error] line was printed through
        // Host.Print, otherwise 0.
        return failed || Host.Lines.Any(l => l.StartsWith("[error]")) ? 1 : 0;
    }
}
