/*
 * Drives a session from standard input: after Scene.Build, each line is split into words, echoed
 * and passed to Run. Run either runs frames, changes Input state, or finds scene objects by name
 * to call methods, set members or print them through reflection. A failing command is reported and
 * reading goes on with the next line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then plays the engine's part, running frames from the commands
/// read one a line on standard input (see the README).
/// </summary>
public class Program {
    public static void Main() {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null) {
            // A word is a double-quoted run with its quotes trimmed, or a run of non-spaces, so
            // send Ivan Say "hello there" gives four words.
            string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
            // Blank lines and lines starting with # are skipped before the echo, so they never
            // show in the output.
            if (words.Length == 0 || words[0].StartsWith("#")) {
                continue;
            }
            Console.WriteLine("> " + line);
            try {
                Run(words);
            } catch (Exception e) {
                Console.WriteLine("Cannot run that: " + e.Message);
            }
        }
    }

    static void Run(string[] words) {
        switch (words[0]) {
            case "run":
                // A count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--) {
                    Host.Frame();
                }
                break;
            case "axis":
                Input.SetAxis(words[1], Number(words[2]));
                break;
            case "key":
                Input.ReleaseKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "mouse":
                // The y given counts down from the top, as GUI rectangles do, and is flipped for
                // Input: on a screen 600 high, mouse 100 50 sets y to 550.
                Input.mousePosition = new Vector3(Number(words[1]), Screen.height - Number(words[2]), 0);
                break;
            case "down":
            case "up":
                Input.SetMouseButton(words[0] == "down");
                break;
            case "send":
                // The method is called on each MonoBehaviour of the object, with the remaining
                // words as string arguments; only non-null results are printed.
                foreach (Component script in GameObject.Find(words[1]).GetComponents(typeof(MonoBehaviour))) {
                    object result = Host.Call((MonoBehaviour)script, words[2], words.Skip(3).ToArray<object>());
                    if (result != null) {
                        Console.WriteLine(words[2] + ": " + Show(result));
                    }
                }
                break;
            case "set":
                Component target = GameObject.Find(words[1]).GetComponent(words[2]);
                FieldInfo field = target.GetType().GetField(words[3]);
                PropertyInfo property = target.GetType().GetProperty(words[3]);
                // A field of that name wins over a property; with neither, property is null and
                // the command fails. The invariant culture makes 1.5 parse the same on any
                // machine.
                object value = Convert.ChangeType(words[4], field != null ? field.FieldType : property.PropertyType, CultureInfo.InvariantCulture);
                if (field != null) {
                    field.SetValue(target, value);
                } else {
                    property.SetValue(target, value);
                }
                break;
            case "screen":
                GUI.drawn.ForEach(label => Console.WriteLine("screen: " + label));
                break;
            case "inspect":
                Inspect(GameObject.Find(words[1]));
                break;
            case "mindmap":
                MindMap map = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap();
                Console.WriteLine("intuitionLeft " + Show(map.intuitionLeft) + ", solved " + map.solvedClues + ", unsolved " + map.unSolvedClues);
                map.collectedClues.ForEach(c => Console.WriteLine("clue " + c.ID + " at " + c.Position + (c.currentSlot != null ? " in slot " + c.currentSlot.ID : "")));
                map.slots.ForEach(s => Console.WriteLine("slot " + s.ID + " at " + s.position + " shows " + s.currentTex));
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string text) {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Inspect(GameObject go) {
        Console.WriteLine(go.name + ": position " + go.transform.position + ", rotation " + go.transform.eulerAngles + ", active " + go.active);
        foreach (Component component in go.GetComponents(typeof(Component)).Where(c => !(c is Transform))) {
            Console.WriteLine("  " + component.GetType().Name);
            // Walks from the component's own type up to, but not including, Component;
            // DeclaredOnly makes each member print once, at the type that declares it.
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
                BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
                foreach (FieldInfo field in type.GetFields(flags)) {
                    Console.WriteLine("    " + field.Name + " = " + Show(field.GetValue(component)));
                }
                // Indexers are skipped, since GetValue without index arguments cannot read them.
                foreach (PropertyInfo property in type.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0)) {
                    Console.WriteLine("    " + property.Name + " = " + Show(property.GetValue(component)));
                }
            }
        }
    }

    static string Show(object value) {
        // Strings are enumerable too, so they are excluded; any other collection prints as a
        // bracketed list, recursively, e.g. [a, [b, c]]. Null comes out as an empty string.
        if (value is IEnumerable list && !(value is string)) {
            return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
