// A plain stand-in for the Unity engine (4.x API): axis-aligned box colliders, raycasts, triggers,
// a straight-line NavMeshAgent and the legacy Animation component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    // Axis-aligned: the object's rotation does not turn it.
    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;

        internal bool Overlaps(BoxCollider o) =>
            min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
    }

    public class CharacterController : Collider
    {
        public Vector3 velocity;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
    }

    public static class Physics
    {
        // The nearest hit; a collider that the ray starts inside is skipped, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            direction = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            // Only BoxCollider is searched, so a CharacterController blocks nothing here. In Unity
            // a raycast also hits character controllers and other collider shapes. This stub also
            // takes no layer mask.
            foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int face = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); face = i; }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near < 0 || near > far || near >= distance) continue;
                distance = near;
                var normal = new float[3];
                normal[face] = -Math.Sign(d[face]);
                hitInfo = new RaycastHit { point = origin + direction * near, normal = new Vector3(normal[0], normal[1], normal[2]), transform = box.transform };
            }
            return hitInfo.transform != null;
        }
    }

    // Walks straight to its destination at its speed.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 velocity;
        Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            // This stub always returns true and plans no path, unlike Unity, which returns false
            // when the destination cannot be requested.
            return true;
        }

        internal void Move()
        {
            var way = destination - transform.position;
            float step = speed * Time.deltaTime;
            velocity = Vector3.zero;
            if (!enabled || !hasPath) return;
            if (way.magnitude <= step) transform.position = destination;
            else
            {
                velocity = way.normalized * speed;
                transform.position = transform.position + way.normalized * step;
            }
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1, weight, time, length;
        public bool enabled;

        public float normalizedTime => time / length;

        public static implicit operator bool(AnimationState state) => state != null;

        internal void Stop()
        {
            enabled = false;
            weight = 0;
            time = 0;
        }

        internal AnimationState Copy() => (AnimationState)MemberwiseClone();
    }

    public class Animation : Behaviour, IEnumerable
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;

        public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;

        public void AddClip(AnimationClip clip, string newName) =>
            states[newName] = new AnimationState { name = newName, length = clip.length };

        // Stops the other states; a state that is already playing goes on from where it is.
        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null) return false;
            foreach (var other in states.Values.Where(s => s != state)) other.Stop();
            state.enabled = true;
            state.weight = 1;
            return true;
        }

        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();

        internal void Sample()
        {
            // A state stops once its time reaches its length, whatever the clip's wrap mode. In
            // Unity a looping clip would start over.
            foreach (var state in states.Values.Where(s => s.enabled))
                if ((state.time += Time.deltaTime * state.speed) >= state.length) state.Stop();
        }

        internal override Component Clone()
        {
            var copy = (Animation)base.Clone();
            copy.states = states.Values.ToDictionary(s => s.name, s => s.Copy());
            return copy;
        }
    }
}
