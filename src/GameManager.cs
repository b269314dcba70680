using UnityEngine;

/// <summary>
/// Keeps the level being played and the store id, and the scale of the UI for this screen.
/// </summary>
public class GameManager : MonoBehaviour {
    /// <summary>
    /// Level being played, 1 to 20.
    /// </summary>
    public int LevelIndex           = 1;
    public string BundleId;
    public float ButtonScaleValue   = 0;

    // The resolution that the UI was laid out for.
    const float ReferenceWidth      = 1280;
    const float ReferenceHeight     = 720;

    /// <summary>
    /// Scales by the screen's size against the reference resolution, by the side that fits least.
    /// </summary>
    public void GetScale()
    {
        ButtonScaleValue = System.Math.Min(Screen.width / ReferenceWidth, Screen.height / ReferenceHeight);
    }
}
