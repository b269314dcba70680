// Stand-in for Unity's Mathf.
namespace UnityEngine;

public static class Mathf
{
    public static float Round(float f)
    {
        return (float)System.Math.Round(f);
    }

    /// <summary>From a to b by t, with t clamped to 0..1.</summary>
    public static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * Clamp(t, 0, 1);
    }

    public static float Clamp(float value, float min, float max)
    {
        return value < min ? min : value > max ? max : value;
    }
}
