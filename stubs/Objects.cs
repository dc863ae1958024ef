// A plain stand-in for the Unity engine (4.x API), which cannot run here: objects, components,
// scripts and transforms, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool alive => !destroyed;

        // False for null and for a destroyed object, as in Unity.
        public static implicit operator bool(Object o) => o != null && o.alive;

        // Copies the whole hierarchy with its components; references that pointed inside it point
        // at the copies.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            // The original is cast to GameObject, so passing a component throws here, unlike
            // Unity, which copies the component's object and returns the copied component.
            var copy = ((GameObject)original).Copy(map, null);
            foreach (var c in map.Values.OfType<Component>()) c.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Takes effect at the end of the frame, or t seconds of game time later.
        public static void Destroy(Object obj, float t = 0) => Host.doomed.Add((obj, Time.now + t));

        /// <summary>
        /// Only components are searched, so typeof(GameObject) finds nothing here, unlike Unity,
        /// which returns the active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        // The objects of the loaded scene, in the order they were made; assets are not in it.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            scene.Add(this);
        }

        public bool active { get => activeInHierarchy; set => activeSelf = value; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();

        internal static List<GameObject> Live() => scene.Where(g => g.activeInHierarchy).ToList();

        /// <summary>
        /// Only whole names are compared; Unity also accepts a parent/child path joined by "/",
        /// which finds nothing here.
        /// </summary>
        public static GameObject Find(string name) => Live().FirstOrDefault(g => g.name == name);

        /// <summary>
        /// Any tag string is accepted here; Unity throws a UnityException for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live().Where(g => g.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        // Calls the method on each script of the object, public or not; an error when none has it.
        public void SendMessage(string methodName, object value = null)
        {
            if (!Call(methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Call(string method, object value = null)
        {
            bool received = false;
            foreach (var s in components.OfType<MonoBehaviour>().ToList()) received |= s.Call(method, value);
            return received;
        }

        internal GameObject Copy(Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var c in components.Where(c => c != transform))
            {
                var n = c.Clone();
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (var child in transform.children) child.gameObject.Copy(map, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;

        internal override bool alive => !destroyed && gameObject.alive;

        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        // The message goes to this object's scripts and then to those of each parent in turn.
        public void SendMessageUpwards(string methodName, object value = null)
        {
            bool received = false;
            for (var t = transform; t != null; t = t.parent) received |= t.gameObject.Call(methodName, value);
            if (!received) Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        internal virtual Component Clone()
        {
            // MemberwiseClone also copies private, non-serialized fields and leaves lists and
            // non-Object arrays shared with the original; Unity's Instantiate copies only
            // serialized fields, into fresh collections.
            var c = (Component)MemberwiseClone();
            c.started = false;
            return c;
        }

        // Points each reference (or array of them) that the copy map holds at its copy.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (var t = GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(this);
                    if (value is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
                    if (value is Object[] array)
                    {
                        var items = (Object[])array.Clone();
                        for (int i = 0; i < items.Length; i++)
                            if (items[i] != null && map.TryGetValue(items[i], out var item)) items[i] = item;
                        f.SetValue(this, items);
                    }
                }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool live => alive && enabled && gameObject.activeInHierarchy;

        // Runs the routine at once up to its first yield, as Unity does; Host resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing is returned here, while Unity's StartCoroutine returns a Coroutine that
            // another routine can yield to wait until it ends.
            var r = new Routine { owner = this, body = routine };
            if (r.Step()) Routine.all.Add(r);
        }

        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    class Routine
    {
        internal static readonly List<Routine> all = new List<Routine>();
        public MonoBehaviour owner;
        public IEnumerator body;
        public double at;

        // WaitForSeconds counts game time; anything else waits for the next frame.
        public bool Step()
        {
            if (!body.MoveNext()) return false;
            at = Time.now + (body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        // Keeps the world position and rotation, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }
}
