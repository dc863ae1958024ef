// The example plays the engine's part on the stand-in in stubs/: it loads the scenes of the build
// list (Scenes.cs) and feeds the frames with typed touches and keys, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "MenuScene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
        }
    }

    public static void Start(string scene)
    {
        Screen.SetResolution(1024, 768, true);
        Host.buildList = Scenes.BuildList();
        Host.Boot(scene);
    }

    // X and Y in screen pixels from the top-left, as screen prints them.
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        int Frames(float seconds) => (int)Math.Round(seconds * 50);
        switch (w.FirstOrDefault())
        {
            case null: break;
            case "tap": Touch(F(1), F(2), 0, 0, 0); break;
            case "hold": Touch(F(1), F(2), 0, 0, Frames(F(3))); break;
            case "drag": Touch(F(1), F(2), F(3), F(4), (int)F(5)); break;
            case "key": Host.Frame(new Touch[0], Enum.Parse<KeyCode>(w[1])); break;
            case "wait": for (int i = Frames(F(1)); i > 0; i--) Host.Frame(new Touch[0]); break;
            case "screen": Show(); break;
            case "move":
                var name = string.Join(" ", w[1..^3]);
                var target = GameObject.Find(name) ?? throw new Exception("no object " + name);
                target.transform.position = new Vector3(F(w.Length - 3), F(w.Length - 2), F(w.Length - 1));
                break;
            default: throw new Exception("unknown command " + w[0]);
        }
    }

    // Begins, then stays or moves by dx, dy each frame, then ends.
    static void Touch(float x, float y, float dx, float dy, int frames)
    {
        var touch = new Touch { position = new Vector2(x, Screen.height - y), phase = TouchPhase.Began };
        Host.Frame(new[] { touch });
        touch.phase = dx == 0 && dy == 0 ? TouchPhase.Stationary : TouchPhase.Moved;
        touch.deltaPosition = new Vector2(dx, -dy);
        for (int i = 0; i < frames; i++)
        {
            touch.position = new Vector2(touch.position.x + dx, touch.position.y - dy);
            Host.Frame(new[] { touch });
        }
        touch.phase = TouchPhase.Ended;
        touch.deltaPosition = new Vector2(0, 0);
        Host.Frame(new[] { touch });
    }

    static void Show()
    {
        var camera = Camera.main;
        if (camera) Console.WriteLine($"Camera at {camera.transform.position} turned {camera.transform.eulerAngles} field of view {camera.fieldOfView}");
        foreach (var draw in Host.drawn) Console.WriteLine("GUI " + draw);
        foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
        {
            var r = t.pixelInset;
            Console.WriteLine($"GUITexture {t.gameObject.name} {t.texture?.name} {new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height)}");
        }
        foreach (GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
            Console.WriteLine($"GUIText {t.gameObject.name} \"{t.text}\"");
        foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
            if (r.enabled) Console.WriteLine($"Renderer {r.gameObject.name} at {r.transform.position} offset {r.material.GetTextureOffset("_MainTex")}");
    }
}

// Plays the part of Unity's UI on the game-complete panel: a tap that ends on the button calls its
// method on the panel.
public class UIButton : MonoBehaviour
{
    public string method;

    public void Update()
    {
        foreach (var touch in Input.touches)
            if (touch.phase == TouchPhase.Ended && GetComponent<GUITexture>().HitTest(touch.position)) transform.parent.SendMessage(method);
    }
}
