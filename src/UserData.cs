using UnityEngine;

/// <summary>
/// The player's settings and progress, kept in PlayerPrefs.
/// </summary>
public static class UserData
{
    /// <summary>
    /// 1 plays the music, 0 mutes it.
    /// </summary>
    public static int Music
    {
        get { return PlayerPrefs.GetInt("Music", 1); }
        set { PlayerPrefs.SetInt("Music", value); }
    }

    /// <summary>
    /// 1 plays the sounds, 0 mutes them.
    /// </summary>
    public static int Sound
    {
        get { return PlayerPrefs.GetInt("Sound", 1); }
        set { PlayerPrefs.SetInt("Sound", value); }
    }

    public static ControlType Control
    {
        get { return (ControlType)PlayerPrefs.GetInt("Control", (int)ControlType.Arrows); }
        set { PlayerPrefs.SetInt("Control", (int)value); }
    }

    /// <summary>
    /// The newest level won; level UnlockedLevel + 1 is the newest that can be played.
    /// </summary>
    public static int UnlockedLevel
    {
        get { return PlayerPrefs.GetInt("UnlockedLevel", 0); }
        set { PlayerPrefs.SetInt("UnlockedLevel", value); }
    }

    /// <summary>
    /// Records the car that the level has unlocked: one car more at every fifth level.
    /// </summary>
    public static void CheckFOrUnlockedCar(int level)
    {
        PlayerPrefs.SetInt("UnlockedCar", level / 5);
    }
}
