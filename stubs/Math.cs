// A plain stand-in for the Unity engine (4.x API): vectors, rotations and the rest of its maths,
// with Unity's conventions (rotations apply z, then x, then y; angles in degrees).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        /// <summary>
        /// Up to two decimals are printed, with trailing zeros dropped, unlike Unity, which prints
        /// one fixed decimal, as (1.0, 0.5).
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        /// <summary>
        /// Like Vector2, this prints up to two decimals instead of Unity's one fixed decimal.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360;
            var a = axis.normalized * (float)Math.Sin(half);
            return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
        }

        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        // Each angle within 0..360, as Unity reads them back.
        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
                return new Vector3(Degrees(Math.Asin(Math.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
            }
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        // With the world's up: the pitch and yaw that look along forward.
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.normalized;
            return Euler((float)(-Math.Asin(f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            var axis = Vector3.Cross(fromDirection, toDirection);
            double cos = Vector3.Dot(fromDirection.normalized, toDirection.normalized);
            if (axis.magnitude < 1e-5f) axis = Vector3.Cross(fromDirection, Math.Abs(fromDirection.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.up);
            return AngleAxis((float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI), axis);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
            double angle = Math.Acos(Math.Min(1, dot * sign)), sin = Math.Sin(angle);
            float wa = sin < 1e-4 ? 1 - t : (float)(Math.Sin((1 - t) * angle) / sin);
            float wb = (sin < 1e-4 ? t : (float)(Math.Sin(t * angle) / sin)) * sign;
            return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
        }
    }

    // Only the translate-rotate-scale matrices that GUI.matrix takes.
    public struct Matrix4x4
    {
        Vector3 translation, scale;
        Quaternion rotation;

        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, rotation = q, scale = s };

        public Vector3 MultiplyPoint(Vector3 p) => translation + rotation * new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        public override string ToString() => $"({x:0.##},{y:0.##},{width:0.##},{height:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
        public static Color blue => new Color { b = 1, a = 1 };
        public static Color red => new Color { r = 1, a = 1 };
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
