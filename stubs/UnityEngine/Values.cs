// Stand-in for the Unity engine's value types: only the members that the scripts, the example
// and the tests call. Rotation maths is handed on to System.Numerics.
using Num = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
        /// <summary>
        /// Tiny non-zero vectors are still divided here, while Unity returns a zero vector for
        /// vectors too small to normalize.
        /// </summary>
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : this; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
        }
        internal Num.Vector3 n { get { return new Num.Vector3(x, y, z); } }
        internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
    }

    public struct Vector4 { }

    public struct Quaternion
    {
        internal Num.Quaternion q;
        internal Quaternion(Num.Quaternion q) { this.q = q; }
        public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

        // Unity's order: z, then x, then y, in degrees.
        internal static Quaternion Euler(float x, float y, float z)
        {
            const float rad = (float)(System.Math.PI / 180);
            return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        /// <summary>The rotation whose forward (z) axis points along forward, keeping up above.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero vector gives identity without a message here; Unity also gives identity but
            // logs that the viewing vector is zero.
            if (forward.magnitude == 0) return identity;
            Num.Vector3 z = Num.Vector3.Normalize(forward.n);
            Num.Vector3 x = Num.Vector3.Normalize(Num.Vector3.Cross(Num.Vector3.UnitY, z));
            Num.Vector3 y = Num.Vector3.Cross(z, x);
            var m = new Num.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
            return new Quaternion(Num.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(Num.Quaternion.Slerp(a.q, b.q, System.Math.Clamp(t, 0f, 1f)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
        public static Vector3 operator *(Quaternion r, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.n, r.q)); }
        internal Quaternion Inverse() { return new Quaternion(Num.Quaternion.Inverse(q)); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32 { }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        /// <summary>
        /// This always gives the collider's transform, while Unity gives the rigidbody's transform
        /// when the hit collider has a rigidbody.
        /// </summary>
        public Transform transform { get { return collider.transform; } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)System.Math.Floor(f); }
        public static float Max(float a, float b) { return System.Math.Max(a, b); }
    }
}
