// A plain stand-in for the Unity engine (4.x API): time, levels, saved settings, the log, the
// camera, renderers and sound, which is printed in place of the speaker.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        // True: the stand-in runs scripts as the editor does.
        public static bool isEditor = true;
        public static int loadedLevel { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Host.pending = index;
        public static void LoadLevel(string name) => Host.pending = Host.buildList.FindIndex(s => s.Key == name);

        public static void OpenURL(string url) => Console.WriteLine("Opened " + url);
    }

    // Kept for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// This stub draws nothing, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
        public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out var offset) ? offset : new Vector2(0, 0);
        public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;

        // Each renderer its own material.
        public Material material => own ?? (own = new Material());

        internal override Component Clone()
        {
            var copy = (Renderer)base.Clone();
            copy.own = null;
            return copy;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play() => Console.WriteLine($"Sound {clip?.name} at volume {volume:0.##}");
    }
}
