// A plain stand-in for the Unity engine: the engine's own side, for the host alone (the example and
// the tests). It holds the build list, loads scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        // Each scene's name and the code that creates its objects, in build order.
        public static List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();

        // What the last frame's OnGUI drew.
        public static readonly List<string> drawn = new List<string>();

        internal static int? pending;
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // Starts a run: time from 0 and nothing saved.
        public static void Boot(string scene)
        {
            Time.now = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Application.LoadLevel(scene);
            Load();
        }

        // Takes a prefab out of the scene: only its copies live.
        public static GameObject Asset(GameObject prefab)
        {
            GameObject.scene.Remove(prefab);
            foreach (var child in prefab.transform.children) Asset(child.gameObject);
            return prefab;
        }

        // One frame of 1/50 s of game time.
        public static void Frame(Touch[] touches, params KeyCode[] keys)
        {
            // Each frame advances a fixed 0.02 s scaled by timeScale, whereas Unity's deltaTime
            // follows the real frame time.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.now += 0.02 * Time.timeScale;
            Input.touches = touches;
            Input.keys = keys;

            var scripts = Scripts();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                // A new script receives only Start here, whereas Unity calls Awake and OnEnable
                // before it.
                s.Call("Start");
            }
            foreach (var s in scripts.Where(s => s.live)) s.Call("Update");
            foreach (var r in Routine.all.ToList())
                if (!r.owner.live || Time.now >= r.at - 1e-9 && !r.Step()) Routine.all.Remove(r);
            foreach (NavMeshAgent agent in Object.FindObjectsOfType(typeof(NavMeshAgent))) agent.Move();
            Triggers();
            foreach (Animation animation in Object.FindObjectsOfType(typeof(Animation))) animation.Sample();

            drawn.Clear();
            foreach (var s in Scripts().Where(s => s.started))
            {
                GUI.matrix = Matrix4x4.identity;
                GUI.skin = null;
                s.Call("OnGUI");
            }

            foreach (var d in doomed.Where(d => d.at <= Time.now + 1e-9).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (pending != null) Load();
        }

        static List<MonoBehaviour> Scripts() =>
            Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(s => s.enabled).ToList();

        // A collider that newly overlaps a trigger: OnTriggerEnter on the scripts of both objects.
        static void Triggers()
        {
            var boxes = Object.FindObjectsOfType(typeof(BoxCollider)).Cast<BoxCollider>().ToList();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    // Box colliders are paired with no Rigidbody needed, whereas Unity sends
                    // OnTriggerEnter only when one of the pair has a Rigidbody.
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
                    // A pair that separates is dropped without a call, whereas Unity sends
                    // OnTriggerExit.
                    if (!a.Overlaps(b)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.Call("OnTriggerEnter", b);
                        b.gameObject.Call("OnTriggerEnter", a);
                    }
                }
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj is GameObject g)
            {
                GameObject.scene.Remove(g);
                g.transform.parent?.children.Remove(g.transform);
                foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
            }
        }

        static void Load()
        {
            int index = pending.Value;
            pending = null;
            if (index < 0 || index >= buildList.Count)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it is not in the build list");
                return;
            }
            foreach (var g in GameObject.scene.Where(g => g.transform.parent == null).ToList()) Kill(g);
            Routine.all.Clear();
            doomed.Clear();
            touching.Clear();
            Application.loadedLevel = index;
            Console.WriteLine("Loaded scene " + buildList[index].Key);
            buildList[index].Value();
        }
    }
}
