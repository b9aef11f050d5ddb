/*
 * Drives the scene for tests. Start builds the scene and runs one frame, Frames and Click advance
 * it while capturing what it writes to the console, and the lookup helpers find objects and
 * components by name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene and plays it frame by frame, as the start does.
/// </summary>
public class Play {
    public static void Start() {
        Scene.Build();
        Host.Frame();
    }

    public static string Frames(int count) {
        return Output(() => {
            for (; count > 0; count--) {
                Host.Frame();
            }
        });
    }

    public static string Output(System.Action act) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Output is redirected only while the action runs. The finally block restores the previous
        // writer even when the action throws, so a failing test does not swallow later output.
        Console.SetOut(output);
        try {
            act();
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Click() {
        // Both the press and the release are set before the single frame runs.
        Input.SetMouseButton(true);
        Input.SetMouseButton(false);
        return Frames(1);
    }

    public static string Shown() {
        return string.Join("\n", GUI.drawn);
    }

    public static GameObject Find(string name) {
        return GameObject.Find(name);
    }

    public static T Get<T>(string name) where T : Component {
        return Find(name).GetComponent<T>();
    }

    public static MindMap Map() {
        return Get<ColdGUI>("Cold Blood GUI").GetMindMap();
    }

    public static void Put(string name, float x, float z) {
        Find(name).transform.position = new Vector3(x, 0, z);
    }

    public static void AssertAt(string waypoint, string character) {
        // Positions count as equal within 0.001 units.
        Assert.True(Vector3.Distance(Find("Waypoint: " + waypoint).transform.position, Find(character).transform.position) < 0.001f);
    }
}
