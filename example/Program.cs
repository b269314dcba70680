using UnityEngine;

/// <summary>
/// Plays the host's part: loads the Game scene and plays frames as the player would, printing one
/// line a step.
/// </summary>
public static class Program
{
    static GameScene _scene;

    public static void Main()
    {
        _scene = GameScene.Build();
        _scene.Thief.rigidbody.velocity = new Vector3(0, 0, 10);

        Play(0.5f, 1);
        Show("intro");
        Play(0.5f, 3);
        Show("intro");
        Engine.Frame(0.1f, true);
        Show("tap");

        _scene.Press("Gas", true);
        _scene.Press("RightArrow", true);
        _scene.Police.aCar.WheelRl.rpm = 200;
        _scene.Police.rigidbody.velocity = new Vector3(0, 0, 12);
        Play(0.05f, 10);
        Show("gas and right arrow");
        _scene.Press("RightArrow", false);

        for (int ram = 1; _scene.GameUi.WonWindow.activeSelf == false; ram++)
        {
            _scene.Police.transform.position = _scene.Thief.transform.position - new Vector3(0, 0, 4);
            _scene.Police.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = _scene.Thief.gameObject });
            Play(0.05f, 60);
            Show("ram " + ram);
        }
        _scene.Click("Next Level");
        System.Console.WriteLine("Next Level:          level {0}, loading screen loads {1}", _scene.Manager.LevelIndex, Application.loadedLevelName);
    }

    /// <summary>Plays frames; as the physics would, the two cars move by their velocity.</summary>
    static void Play(float length, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            foreach (Rigidbody body in new[] { _scene.Thief.rigidbody, _scene.Police.rigidbody })
                body.transform.position += body.velocity * length * Time.timeScale;
            Engine.Frame(length);
        }
    }

    static void Show(string step)
    {
        PoliceCar car = _scene.Police;
        System.Console.WriteLine("{0,-20} camera on {1}, clip {2}, steer {3:F2}, torque {4}, {5}, win bar {6:F2}, shown: {7}",
            step + ":", SmoothFollow.Instance.target.name, car.audio.clip.name, car.aCar.WheelFl.steerAngle, car.aCar.WheelRl.motorTorque,
            _scene.GameUi.DistanceFromThiefLabel.text, _scene.GameUi.WinSprite.fillAmount,
            _scene.GameUi.WonWindow.activeSelf ? "Won window" : _scene.GameUi.GameUi.activeSelf ? "game UI" : "-");
    }
}
