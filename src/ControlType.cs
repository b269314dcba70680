/// <summary>
/// How the player steers: on-screen arrows or the device's tilt.
/// </summary>
public enum ControlType
{
    Arrows,
    Tilt
}
