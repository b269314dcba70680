// Stand-in for Unity's Input: the host sets the device's tilt and taps during a frame.
namespace UnityEngine;

public static class Input
{
    /// <summary>The device's tilt, set by the host.</summary>
    public static Vector3 acceleration;
    internal static bool tapped;

    /// <summary>True during the frame of a tap, for button 0.</summary>
    public static bool GetMouseButtonDown(int button)
    {
        return button == 0 && tapped;
    }
}
