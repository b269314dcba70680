using UnityEngine;

/// <summary>
/// The game UI's label, win bar and windows. Instance is the last one awakened.
/// </summary>
public class GameUiElements : MonoBehaviour {
    public UILabel DistanceFromThiefLabel;
    public UI2DSprite WinSprite;

    public GameObject GameUi;
    public GameObject GameOverWindow;
    public GameObject WonWindow;
    public GameObject WonGameWindow;

    public static GameUiElements Instance;

    void Awake()
    {
        Instance = this;
    }
}
