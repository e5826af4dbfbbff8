// Stand-in for the Unity engine (UnityEngine): the math types Vector2, Vector3, Quaternion, Mathf,
// Bounds, Color, Rect, LayerMask and Random.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 one => new Vector3(1f, 1f, 1f);
    public static Vector3 up => new Vector3(0f, 1f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public static Vector3 right => new Vector3(1f, 0f, 0f);

    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector3 normalized => magnitude > 1E-05f ? this / magnitude : zero;

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static float Dot(Vector3 lhs, Vector3 rhs) => lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0f, 1f);
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) => Distance(current, target) <= maxDistanceDelta ? target : current + (target - current).normalized * maxDistanceDelta;
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    // Approximate, as Unity's: equal when the difference is shorter than about 1e-5.
    public static bool operator ==(Vector3 lhs, Vector3 rhs) => (lhs - rhs).sqrMagnitude < 9.99999944E-11f;
    public static bool operator !=(Vector3 lhs, Vector3 rhs) => !(lhs == rhs);
    public override bool Equals(object other) => other is Vector3 v && (x, y, z) == (v.x, v.y, v.z);
    public override int GetHashCode() => (x, y, z).GetHashCode();
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

    public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(u, v) * 2f;
        return v + t * q.w + Vector3.Cross(u, t);
    }

    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

    // A turn of the given degrees about a unit axis.
    static Quaternion Axis(double degrees, Vector3 a)
    {
        double h = degrees * Math.PI / 360.0;
        float s = (float)Math.Sin(h);
        return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(h));
    }

    // Unity's order: about z first, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => Axis(y, Vector3.up) * Axis(x, Vector3.right) * Axis(z, Vector3.forward);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

    // Read back from where the rotation takes the axes; degrees in [0, 360).
    public Vector3 eulerAngles
    {
        get
        {
            Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
            double h = Math.Sqrt(f.x * f.x + f.z * f.z);
            return h < 1e-4 ? new Vector3(Degrees(Math.Atan2(-f.y, h)), Degrees(Math.Atan2(-r.z, r.x)), 0f)
                : new Vector3(Degrees(Math.Atan2(-f.y, h)), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
        }
    }

    static float Degrees(double radians)
    {
        float d = Mathf.Repeat((float)(radians * 180.0 / Math.PI), 360f);
        return d >= 360f ? 0f : d;
    }

    public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
    {
        var f = forward.normalized;
        // A zero forward vector gives identity silently here, while Unity also logs a message that
        // the viewing vector is zero.
        if (f == Vector3.zero) return identity;
        var q = Euler(Degrees(Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z))), Degrees(Math.Atan2(f.x, f.z)), 0f);
        var r = Vector3.Cross(upwards, f);
        if (r.sqrMagnitude < 1e-10f) return q;
        // Roll about forward until the up axis lies in the plane of forward and upwards.
        Vector3 u = Vector3.Cross(f, r.normalized), u0 = q * Vector3.up;
        return Axis(Math.Atan2(Vector3.Dot(Vector3.Cross(u0, u), f), Vector3.Dot(u0, u)) * 180.0 / Math.PI, f) * q;
    }

    /// <summary>
    /// Public in Unity, but internal in this stub.
    /// </summary>
    internal static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        Vector3 a = from.normalized, b = to.normalized, c = Vector3.Cross(a, b);
        if (c.sqrMagnitude > 1e-12f || Vector3.Dot(a, b) > 0f)
            return Axis(Math.Atan2(c.magnitude, Vector3.Dot(a, b)) * 180.0 / Math.PI, c.normalized);
        var axis = Vector3.Cross(Vector3.right, a);
        return Axis(180.0, (axis.sqrMagnitude < 1e-6f ? Vector3.Cross(Vector3.up, a) : axis).normalized);
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp(t, 0f, 1f);
        float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -t : t, k = 1f - t;
        var q = new Quaternion(a.x * k + b.x * s, a.y * k + b.y * s, a.z * k + b.z * s, a.w * k + b.w * s);
        float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
        return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }
}

public static class Mathf
{
    public const float PI = (float)Math.PI;
    public const float Infinity = float.PositiveInfinity;
    public const float Deg2Rad = PI / 180f;
    public const float Rad2Deg = 57.29578f;

    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    public static int Max(int a, int b) => a > b ? a : b;
    public static float Max(float a, float b) => a > b ? a : b;
    public static int Min(int a, int b) => a < b ? a : b;
    public static float Min(float a, float b) => a < b ? a : b;
    public static int Abs(int value) => Math.Abs(value);
    public static float Abs(float f) => Math.Abs(f);
    public static float Repeat(float t, float length) => Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);

    public static float DeltaAngle(float current, float target)
    {
        float d = Repeat(target - current, 360f);
        return d > 180f ? d - 360f : d;
    }

    public static float MoveTowards(float current, float target, float maxDelta)
        => Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;

    public static float MoveTowardsAngle(float current, float target, float maxDelta)
    {
        float d = DeltaAngle(current, target);
        return -maxDelta < d && d < maxDelta ? target : MoveTowards(current, current + d, maxDelta);
    }
}

public struct Bounds
{
    public Bounds(Vector3 center, Vector3 size) => (this.center, this.size) = (center, size);
    public Vector3 center { get; set; }
    public Vector3 size { get; set; }
    public Vector3 extents => size * 0.5f;
    public Vector3 min => center - extents;
    public Vector3 max => center + extents;

    // Touching counts.
    public bool Intersects(Bounds bounds)
    {
        Vector3 a = min, b = max, c = bounds.min, d = bounds.max;
        return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
    }

    public bool Contains(Vector3 point)
    {
        Vector3 a = min, b = max;
        return point.x >= a.x && point.x <= b.x && point.y >= a.y && point.y <= b.y && point.z >= a.z && point.z <= b.z;
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    public Color(float r, float g, float b) : this(r, g, b, 1f) { }

    public static Color white => new Color(1f, 1f, 1f);
    public static Color black => new Color(0f, 0f, 0f);
    public static Color red => new Color(1f, 0f, 0f);
    public static Color green => new Color(0f, 1f, 0f);
    public static Color blue => new Color(0f, 0f, 1f);
    public static Color clear => new Color(0f, 0f, 0f, 0f);

    public static bool operator ==(Color x, Color y)
        => (x.r - y.r) * (x.r - y.r) + (x.g - y.g) * (x.g - y.g) + (x.b - y.b) * (x.b - y.b) + (x.a - y.a) * (x.a - y.a) < 9.99999944E-11f;
    public static bool operator !=(Color x, Color y) => !(x == y);
    public override bool Equals(object other) => other is Color c && (r, g, b, a) == (c.r, c.g, c.b, c.a);
    public override int GetHashCode() => (r, g, b, a).GetHashCode();
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public struct LayerMask
{
    /// <summary>
    /// Only Unity's built-in layer names are known here. A layer defined in the project gives -1,
    /// while Unity returns its index.
    /// </summary>
    public static int NameToLayer(string layerName) => layerName switch
    {
        "Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5, _ => -1,
    };
}

public static class Random
{
    static System.Random rng = new System.Random();

    /// <summary>
    /// The seed goes to System.Random, so a given seed yields a different sequence than Unity's
    /// generator gives.
    /// </summary>
    public static void InitState(int seed) => rng = new System.Random(seed);
    /// <summary>
    /// NextDouble stays below 1, so value never reaches 1 here, while Unity's value can be exactly
    /// 1.
    /// </summary>
    public static float value => (float)rng.NextDouble();
    /// <summary>
    /// Because value is below 1, the result stays below maxInclusive (barring float rounding),
    /// while Unity's float Range can return the maximum itself.
    /// </summary>
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
    public static int Range(int minInclusive, int maxExclusive) => maxExclusive > minInclusive ? rng.Next(minInclusive, maxExclusive) : minInclusive;

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 v;
            do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
            while (v.sqrMagnitude > 1f);
            return v;
        }
    }
}
