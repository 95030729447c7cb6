// Stand-in for the game engine, not the engine itself: vectors, rotations and the few constants
// that the scripts use, with real arithmetic.
using System;

namespace UnityEngine
{
    /// <summary>
    /// This Vector3 has no == operator, unlike Unity's, which compares approximately.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        /// <summary>
        /// A zero vector stays zero.
        /// </summary>
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Turns about z, then x, then y, in degrees.
        /// </summary>
        internal static Quaternion Euler(Vector3 degrees)
        {
            float half = MathF.PI / 360;
            float cx = MathF.Cos(degrees.x * half), sx = MathF.Sin(degrees.x * half);
            float cy = MathF.Cos(degrees.y * half), sy = MathF.Sin(degrees.y * half);
            float cz = MathF.Cos(degrees.z * half), sz = MathF.Sin(degrees.z * half);
            return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
        }

        /// <summary>
        /// Faces forward with the world's up kept up; a zero vector gives identity.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            // This returns identity silently, whereas Unity also logs a message for a zero viewing
            // vector.
            if (f.magnitude == 0) return identity;
            float degrees = 180 / MathF.PI;
            return Euler(new Vector3(-MathF.Asin(Math.Clamp(f.y, -1, 1)) * degrees, MathF.Atan2(f.x, f.z) * degrees, 0));
        }

        /// <summary>
        /// The shortest turn from one direction to the other; a zero vector gives identity.
        /// </summary>
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 from = fromDirection.normalized, to = toDirection.normalized;
            if (from.magnitude == 0 || to.magnitude == 0) return identity;
            Vector3 axis = Vector3.Cross(from, to);
            float w = 1 + Vector3.Dot(from, to);
            if (w < 1e-6f)
            {
                axis = Vector3.Cross(from, MathF.Abs(from.x) < 0.9f ? Vector3.right : Vector3.up);
                w = 0;
            }
            float length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z + w * w);
            return new Quaternion(axis.x / length, axis.y / length, axis.z / length, w / length);
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// Infinity is the only member here, while Unity's Mathf holds many more.
        /// </summary>
        public const float Infinity = float.PositiveInfinity;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color blue => new Color { b = 1, a = 1 };
    }
}
