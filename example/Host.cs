// The host's part: where the engine's player would start the game, it registers the scenes that Scenes
// builds in code, loads the first, and runs typed commands (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            var size = args[0].Split('x');
            (Screen.width, Screen.height) = (int.Parse(size[0]), int.Parse(size[1]));
        }
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
        Engine.Send("OnApplicationQuit");
    }

    public static void Start()
    {
        Scenes.Register();
        Engine.LoadScene(0);
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case "wait":
                Engine.Run(Number(1));
                break;
            case "click":
                var script = Engine.Objects().FirstOrDefault(g => g.name == words[1])?.GetComponent<MonoBehaviour>();
                var method = script?.GetType().GetMethod(words[2], Type.EmptyTypes);
                if (method == null) Console.WriteLine($"no active {words[1]} with {words[2]}");
                else method.Invoke(script, null);
                break;
            case "drag":
                Input.SetMouse(Number(1), Number(2), true);
                Engine.Frame();
                Input.SetMouse(Number(3), Number(4), true);
                Engine.Frame();
                Input.SetMouse(Number(3), Number(4), false);
                Engine.Frame();
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        return true;
    }

    /// <summary>Prints what the screen shows, and the sounds played since the last show.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (var go in Engine.Objects())
        {
            var parts = new List<string>();
            if (go.GetComponent<Camera>() is Camera camera)
                parts.Add(FormattableString.Invariant($"rect x {camera.rect.x:0.###} y {camera.rect.y:0.###} width {camera.rect.width:0.###} height {camera.rect.height:0.###}"));
            if (go.GetComponent<UnityEngine.UI.Text>() is { } text) parts.Add($"\"{text.text}\"");
            var mesh = go.GetComponent<TextMesh>();
            if (mesh is not null) parts.Add($"\"{mesh.text}\"");
            if (go.GetComponent<UnityEngine.UI.Image>() is { } image) parts.Add(Rgba(image.color));
            var sprite = go.GetComponent<SpriteRenderer>();
            if (sprite is not null) parts.Add(Rgba(sprite.color) + (sprite.sprite is null ? "" : " sprite " + sprite.sprite.name));
            if (sprite is not null || mesh is not null)
                parts.Add(FormattableString.Invariant($"at ({go.transform.position.x:0.00}, {go.transform.position.y:0.00})"));
            if (parts.Count > 0) Console.WriteLine($"  {Path(go)}: {string.Join(", ", parts)}");
        }
        Console.WriteLine("  sounds: " + string.Join(", ", Engine.Played));
        Engine.Played.Clear();
    }

    static string Path(GameObject go) => go.transform.parent is null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    static string Rgba(Color c)
    {
        string F(float v) => Math.Clamp(v, 0, 1).ToString("0.##", CultureInfo.InvariantCulture);
        return $"colour ({F(c.r)}, {F(c.g)}, {F(c.b)}, {F(c.a)})";
    }
}
