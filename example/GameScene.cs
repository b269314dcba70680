using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the Game scene as Unity loads it (scenes are not written as files): every object with its
/// components and inspector values, joined as the scripts expect. Plays the host's part for it too:
/// clicks and presses on its widgets.
/// </summary>
public class GameScene
{
    public GameManager Manager;
    public PathScript ThiefPath, TrafficPath;
    public AICarScript Thief;
    public AIWheelScript ThiefWheel;
    public SecondaryCars Traffic;
    public GameObject[] Obstacles;
    public Collider BreakingSector, Tormuz;
    public PoliceCar Police;
    public UIButtons Ui;
    public GameUiElements GameUi;
    public SmoothFollow Camera;
    public SmoothLookAt Spotlight;
    public GoogleAnalytics Analytics;
    public AdMob_Manager Ads;
    public Dictionary<string, GameObject> Widgets = new Dictionary<string, GameObject>();

    public static GameScene Build()
    {
        GameScene scene = new GameScene();
        Engine.Load(scene.Load);
        return scene;
    }

    /// <summary>NGUI's click on the button of that name.</summary>
    public void Click(string button)
    {
        Widgets[button].SendMessage("OnClick");
    }

    /// <summary>NGUI's press (true) or release (false) on the widget of that name.</summary>
    public void Press(string widget, bool isPressed)
    {
        Widgets[widget].SendMessage("OnPress", isPressed);
    }

    void Load()
    {
        Manager             = Make("GameManager").AddComponent<GameManager>();
        Manager.BundleId    = "com.example.policechase";
        Analytics           = Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
        Ads                 = Make("AdMob_Manager").AddComponent<AdMob_Manager>();

        // The thief's path is made last: AICarScript takes the last PathScript awakened.
        TrafficPath         = MakePath("TrafficPath", new Vector3(60, 0, 20), new Vector3(60, 0, 80), new Vector3(100, 0, 80), new Vector3(100, 0, 20));
        ThiefPath           = MakePath("ThiefPath", new Vector3(0, 0, 40), new Vector3(30, 0, 80), new Vector3(0, 0, 120), new Vector3(-30, 0, 80));

        GameObject thief    = MakeCar("Thief", "AI", Vector3.zero);
        WheelCollider[] w   = MakeWheels(thief);
        Thief               = thief.AddComponent<AICarScript>();
        Thief.ACar          = new AiCar { WheelFl = w[0], WheelFr = w[1], WheelRl = w[2], WheelRr = w[3], CenterOfMass = new Vector3(0, -0.5f, 0),
                                          TopSpeed = 120, MaxTorque = 50, MaxSteer = 15, DeccelerationSpeed = 30, Distance = 10 };
        Thief.sensorLength          = 8;
        Thief.frontSensorStartPoint = 2;
        Thief.frontSensorAngle      = 30;
        Thief.frontSensorSideDist   = 1;
        Thief.sideSensorStartPoint  = 1.1f;
        Thief.sidewaySensorLength   = 3;
        Thief.redSensorLength       = 4;
        Thief.sLength               = 8;
        ThiefWheel                  = Make("WheelMeshFL", new Vector3(-1, -0.5f, 1.5f), thief.transform).AddComponent<AIWheelScript>();
        ThiefWheel.myWheelCollider  = w[0];

        GameObject traffic  = MakeCar("Traffic", "Untagged", new Vector3(60, 0, 0));
        w                   = MakeWheels(traffic);
        Traffic             = traffic.AddComponent<SecondaryCars>();
        Traffic.wheelFL     = w[0];
        Traffic.wheelFR     = w[1];
        Traffic.wheelRL     = w[2];
        Traffic.wheelRR     = w[3];
        Traffic.pathGroup   = TrafficPath;
        Traffic.topSpeed    = 60;

        Obstacles           = new[] { MakeBox("Obstacle", "obstacle", new Vector3(-20, 0, 60), new Vector3(4, 2, 4)),
                                          MakeBox("Obstacle", "obstacle", new Vector3(20, 0, 20), new Vector3(4, 2, 4)) };
        BreakingSector      = MakeBox("BreakingSector", "Untagged", new Vector3(0, 0, 120), new Vector3(20, 4, 20)).GetComponent<Collider>();
        BreakingSector.gameObject.AddComponent<BreakingSectorScript>();
        Tormuz              = MakeBox("Tormuz", "Tormuz", new Vector3(30, 0, 80), new Vector3(10, 4, 10)).GetComponent<Collider>();

        GameObject police   = MakeCar("PoliceCar", "Player", new Vector3(0, 0, -20));
        police.GetComponent<Rigidbody>().isKinematic = true;
        police.AddComponent<AudioSource>();
        w                   = MakeWheels(police);
        Police              = police.AddComponent<PoliceCar>();
        Police.aCar         = new ACar { WheelFl = w[0], WheelFr = w[1], WheelRl = w[2], WheelRr = w[3], CenterOfMass = new Vector3(0, -0.5f, 0),
                                         TopSpeed = 150, MaxTorque = 50, MaxSteer = 15, DeccelerationSpeed = 30 };
        Police.GameAudio    = new AudioFiles { Glass = new AudioClip("Glass", 1), Burglar = new AudioClip("Burglar", 2), Sirens = new AudioClip("Sirens", 3) };
        Police.Go           = true;
        Police.MaxHorizontalValue = 1;

        GameObject root     = Make("UI Root");
        GameObject gameUi   = Widget("GameUi", root);
        GameObject arrows   = Widget("Arrows", gameUi);
        Ui                  = root.AddComponent<UIButtons>();
        Ui.UiElemtnts       = new UIButtons.UIElemtnts { GameUi = gameUi, Arrows = arrows, UiRoot = root,
                                                         PauseWindow = Window("PauseWindow", root), ArrowControl = Widget("ArrowControl", gameUi),
                                                         TiltControl = Widget("TiltControl", gameUi), SkipLabel = Widget("SkipLabel", root) };
        Ui.Music            = Icon("Music", root);
        Ui.Sounds           = Icon("Sound", root);
        Ui.Control          = Icon("Control", root);
        foreach (string name in new[] { "PlayAgain", "Exit", "Next Level", "Menu", "Pause", "Resume", "Music", "Sound", "Control", "Rate", "Reset" })
        {
            UIButton button = Widget(name, root).AddComponent<UIButton>();
            button.onClick  = Ui.Buttons;
            Widgets[name]   = button.gameObject;
        }
        foreach (string name in new[] { "LeftArrow", "RightArrow", "Gas", "Brake" })
            Widgets[name]   = Widget(name, name.EndsWith("Arrow") ? arrows : gameUi).AddComponent<CarControlButton>().gameObject;

        GameUi              = root.AddComponent<GameUiElements>();
        GameUi.GameUi       = gameUi;
        GameUi.DistanceFromThiefLabel = Widget("DistanceLabel", gameUi).AddComponent<UILabel>();
        GameUi.WinSprite    = Widget("WinBar", gameUi).AddComponent<UI2DSprite>();
        GameUi.GameOverWindow = Window("GameOverWindow", root);
        GameUi.WonWindow    = Window("WonWindow", root);
        GameUi.WonGameWindow = Window("WonGameWindow", root);
        AnimScript slide    = GameUi.WonWindow.AddComponent<AnimScript>();
        slide.Direction     = new Vector3(0, 1, 0);
        slide.Delta         = new Vector3(0, 400, 0);
        slide.AnimDelta     = 0.1f;
        slide.Speed         = 2;
        slide.WaitingSeconds = 0.2f;
        GameUi.WonWindow.transform.localPosition = new Vector3(0, -400, 0);

        // The loading screen stays inactive until it is shown.
        GameObject loading  = Make("LoadingScreen");
        loading.SetActive(false);
        loading.AddComponent<LoadingScript>();

        Camera              = Make("Main Camera", new Vector3(0, 5, -30)).AddComponent<SmoothFollow>();
        Camera.target       = police.transform;
        Spotlight           = Make("Spotlight", new Vector3(0, 20, 0)).AddComponent<SmoothLookAt>();
        Spotlight.target    = thief.transform;
    }

    static GameObject Make(string name, Vector3 position = new Vector3(), Transform parent = null)
    {
        GameObject gameObject           = new GameObject(name);
        gameObject.transform.parent     = parent;
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    static GameObject Widget(string name, GameObject parent)
    {
        return Make(name, Vector3.zero, parent.transform);
    }

    static GameObject Window(string name, GameObject root)
    {
        GameObject window = Widget(name, root);
        window.SetActive(false);
        return window;
    }

    static ButtonIcos Icon(string name, GameObject root)
    {
        return new ButtonIcos { Icon = Widget(name + "Icon", root).AddComponent<UI2DSprite>(), On = new Sprite { name = name + "On" }, Off = new Sprite { name = name + "Off" } };
    }

    static PathScript MakePath(string name, params Vector3[] waypoints)
    {
        GameObject path = Make(name);
        for (int i = 0; i < waypoints.Length; i++)
            Make("Waypoint" + i, waypoints[i], path.transform);
        PathScript script = path.AddComponent<PathScript>();
        script.path       = new List<Transform>();
        // The editor gathered the waypoints before the scene was saved.
        path.SendMessage("OnDrawGizmos");
        return script;
    }

    static GameObject MakeBox(string name, string tag, Vector3 position, Vector3 size)
    {
        GameObject box  = Make(name, position);
        box.tag         = tag;
        box.AddComponent<Collider>().size = size;
        return box;
    }

    static GameObject MakeCar(string name, string tag, Vector3 position)
    {
        GameObject car  = MakeBox(name, tag, position, new Vector3(2, 1.5f, 4));
        car.AddComponent<Rigidbody>();
        return car;
    }

    static WheelCollider[] MakeWheels(GameObject car)
    {
        WheelCollider[] wheels = new WheelCollider[4];
        for (int i = 0; i < 4; i++)
            wheels[i] = Make("Wheel" + i, new Vector3(i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f), car.transform).AddComponent<WheelCollider>();
        return wheels;
    }
}
