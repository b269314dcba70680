using UnityEngine;

/// <summary>
/// The loading screen: shown, it loads LevelName.
/// </summary>
public class LoadingScript : MonoBehaviour {
    public static string LevelName;

    void OnEnable()
    {
        Application.LoadLevel(LevelName);
    }
}
