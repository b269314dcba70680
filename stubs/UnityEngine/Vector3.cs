// Stand-in for Unity's Vector3.
using System.Globalization;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero
    {
        get { return new Vector3(0, 0, 0); }
    }

    public static Vector3 up
    {
        get { return new Vector3(0, 1, 0); }
    }

    public float magnitude
    {
        get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
    }

    public Vector3 normalized
    {
        get { return magnitude > 1e-5f ? this / magnitude : zero; }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a)            { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d)   { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a)   { return a * d; }
    public static Vector3 operator /(Vector3 a, float d)   { return new Vector3(a.x / d, a.y / d, a.z / d); }

    /// <summary>Equal when closer than 1e-5, as Unity compares them.</summary>
    public static bool operator ==(Vector3 a, Vector3 b)   { return (a - b).magnitude < 1e-5f; }
    public static bool operator !=(Vector3 a, Vector3 b)   { return !(a == b); }

    public override bool Equals(object other)
    {
        return other is Vector3 vector && this == vector;
    }

    public override int GetHashCode()
    {
        return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
    }

    public static Vector3 Scale(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
        return (a - b).magnitude;
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b - a) * Mathf.Clamp(t, 0, 1);
    }

    /// <summary>
    /// Internal here, while Unity's Vector3.Cross is public.
    /// </summary>
    internal static Vector3 Cross(Vector3 a, Vector3 b)
    {
        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public override string ToString()
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
}
