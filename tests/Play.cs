/*
 * Resets the stubs' static state and loads a scene, then lets tests run frames until a condition
 * holds, find objects by name or scripts by type, and capture console output. Tests run one at a
 * time because that state is shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of the host's afresh and looks things up in it.</summary>
static class Play
{
    public static void Load(int scene, params (string key, int value)[] prefs)
    {
        // PlayerPrefs, timeScale and reachability are static, so each load clears whatever an
        // earlier test left.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Played.Clear();
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    /// <summary>Runs frames till done, failing after that many seconds.</summary>
    public static void Until(Func<bool> done, float seconds = 60)
    {
        // The frame budget counts down, and done is checked before each frame, so a condition that
        // already holds runs no frames.
        for (int n = (int)(seconds / Engine.FrameTime); !done(); n--)
        {
            Assert.True(n > 0, "timed out");
            Engine.Frame();
        }
    }

    public static GameObject Find(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);

    public static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>What the action prints.</summary>
    public static string Output(Action action)
    {
        // Console.Out is restored in finally even when the action throws.
        var old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }
}
