// Stand-in for Unity's Quaternion: a rotation. Euler angles turn about z, then x, then y, as in Unity.
namespace UnityEngine;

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

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        Vector3 n  = axis.normalized;
        double half = angle * System.Math.PI / 360;
        float sin  = (float)System.Math.Sin(half);
        return new Quaternion(n.x * sin, n.y * sin, n.z * sin, (float)System.Math.Cos(half));
    }

    public static Quaternion Euler(float x, float y, float z)
    {
        return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                              a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                              a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                              a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 axis = new Vector3(q.x, q.y, q.z);
        Vector3 t    = 2 * Vector3.Cross(axis, v);
        return v + q.w * t + Vector3.Cross(axis, t);
    }

    /// <summary>
    /// Internal and an instance method here, where Unity offers the static Quaternion.Inverse. As a
    /// conjugate, it inverts only unit quaternions.
    /// </summary>
    internal Quaternion Inverse()
    {
        return new Quaternion(-x, -y, -z, w);
    }

    /// <summary>The angles about x, y and z, each from 0 to 360.</summary>
    public Vector3 eulerAngles
    {
        // Read-only here, while Unity's eulerAngles can also be set.
        get
        {
            double sinX = System.Math.Max(-1, System.Math.Min(1, -2 * (y * z - w * x)));
            return new Vector3(Degrees(System.Math.Asin(sinX)),
                               Degrees(System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
                               Degrees(System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
        }
    }

    static float Degrees(double radians)
    {
        float degrees = (float)(radians * 180 / System.Math.PI);
        return degrees < -1e-4f ? degrees + 360 : System.Math.Max(degrees, 0);
    }
}
