// Stand-in for Unity's Time: the engine stand-in advances it each frame.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; private set; }
    public static float time { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static float unscaledTime { get; private set; }
    public static float timeScale = 1;

    internal static void Advance(float length)
    {
        unscaledDeltaTime  = length;
        unscaledTime      += length;
        // No maximumDeltaTime cap here, unlike Unity.
        deltaTime          = length * timeScale;
        time              += deltaTime;
    }

    internal static void Reset()
    {
        deltaTime = time = unscaledDeltaTime = unscaledTime = 0;
        timeScale = 1;
    }
}
