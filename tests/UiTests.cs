/*
 * Exercises the game's UI through clicks and frames on a built scene. It covers the intro and its
 * skip tap; the pause, play-again, next-level, menu, rate and exit buttons; saved settings; a
 * window sliding in while time is stopped; the traffic car; and the path gizmos. Tests that need a
 * second start call GameScene.Build again without clearing PlayerPrefs, so what the first scene
 * saved carries over, which the settings test relies on. Static state such as the screen size is
 * shared with later tests, so the window test puts the resolution back at its end.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// UIButtons' intro and buttons, AnimScript, the traffic car and PathScript's gathering.
/// </summary>
public class UiTests : SceneTest
{
    /// <summary>
    /// The police car's AudioSource, which the intro and the music setting act on.
    /// </summary>
    AudioSource Siren
    {
        get { return Scene.Police.audio; }
    }

    [Fact]
    public void IntroPlaysItsClipsAndATapSkipsToItsEnd()
    {
        // At 0.5 s the intro plays Glass, with the game paused and the game UI and spotlight
        // hidden. By 1.5 s it plays Burglar with the camera on the thief. By 3.5 s Sirens loops,
        // the camera is on the police car and play has begun.
        Engine.Frame(0.5f);
        Assert.Equal("Glass", Siren.clip.name);
        Assert.True(GameTools.GamePaused);
        Assert.False(Scene.GameUi.GameUi.activeSelf);
        Assert.False(Scene.Spotlight.gameObject.activeSelf);
        Play(1, 0.5f);
        Assert.Equal("Burglar", Siren.clip.name);
        Assert.Same(Scene.Thief.transform, Scene.Camera.target);
        Play(2, 0.5f);
        Assert.Equal("Sirens", Siren.clip.name);
        Assert.True(Siren.loop && Siren.isPlaying);
        Assert.Same(Scene.Police.transform, Scene.Camera.target);
        Assert.False(GameTools.GamePaused);
        Assert.True(Scene.GameUi.GameUi.activeSelf && Scene.Spotlight.gameObject.activeSelf);

        // A second scene is tapped on its second 0.5 s frame. It must jump straight to Sirens and
        // the game UI, and two seconds later the camera must still follow the police car.
        Scene = GameScene.Build();
        Engine.Frame(0.5f);
        Engine.Frame(0.5f, true);
        Assert.Equal("Sirens", Siren.clip.name);
        Assert.False(Scene.Ui.UiElemtnts.SkipLabel.activeSelf);
        Assert.True(Scene.GameUi.GameUi.activeSelf);
        Play(2, 0.5f);
        Assert.Same(Scene.Police.transform, Scene.Camera.target);
    }

    [Fact]
    public void PauseStopsTheGameAndResumeGoesOn()
    {
        SkipIntro();
        Scene.Click("Pause");
        Assert.True(Scene.Ui.UiElemtnts.PauseWindow.activeSelf);
        Assert.False(Scene.GameUi.GameUi.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameTools.GamePaused);
        Scene.Click("Resume");
        Assert.False(Scene.Ui.UiElemtnts.PauseWindow.activeSelf);
        Assert.True(Scene.GameUi.GameUi.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameTools.GamePaused);
    }

    [Fact]
    public void PlayAgainNextLevelAndMenuShowTheLoadingScreen()
    {
        // Play again is clicked from the pause window. The reload must hide the UI root and
        // restore time scale 1 and the unpaused state.
        Scene.Click("Pause");
        Scene.Click("PlayAgain");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.False(Scene.Ui.UiElemtnts.UiRoot.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameTools.GamePaused);

        Scene = GameScene.Build();
        // With level 5 unlocked, Next Level must move the level index to 2, store UnlockedCar as 1
        // and reload the Game scene.
        UserData.UnlockedLevel = 5;
        Scene.Click("Next Level");
        Assert.Equal(2, Scene.Manager.LevelIndex);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedCar"));
        Assert.Equal("Game", Application.loadedLevelName);

        Scene = GameScene.Build();
        // Menu loads the Garage scene.
        Scene.Click("Menu");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void NextLevelAfterLevel20GoesToTheMenu()
    {
        // Level 20 has no next level, so the index must stay 20 and the Garage scene loads.
        Scene.Manager.LevelIndex = 20;
        Scene.Click("Next Level");
        Assert.Equal(20, Scene.Manager.LevelIndex);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsToggleSwapIconsAndAreKept()
    {
        SkipIntro();
        // Each click toggles one setting: music off, sounds off and control to tilt. Siren volume
        // must drop to 0, and each change must be logged once, in click order.
        Scene.Click("Music");
        Scene.Click("Sound");
        Scene.Click("Control");
        Assert.Equal(0, Siren.volume);
        Assert.Equal(new[] { "Event: Music OFF", "Event: Sounds OFF", "Event: Control Tilt" }, Scene.Analytics.Hits);
        Assert.False(Scene.Ui.UiElemtnts.Arrows.activeSelf);
        Assert.True(Scene.Ui.UiElemtnts.TiltControl.activeSelf);

        // The rebuilt scene keeps the prefs, so after one frame the three icons, the volume and
        // the tilt panel must come back as saved. One more Music click turns the volume and its
        // icon back on.
        Scene = GameScene.Build();
        Engine.Frame(0.05f);
        Assert.Equal(0, Siren.volume);
        Assert.Same(Scene.Ui.Music.Off, Scene.Ui.Music.Icon.sprite2D);
        Assert.Same(Scene.Ui.Sounds.Off, Scene.Ui.Sounds.Icon.sprite2D);
        Assert.Same(Scene.Ui.Control.On, Scene.Ui.Control.Icon.sprite2D);
        Assert.False(Scene.Ui.UiElemtnts.ArrowControl.activeSelf);
        Assert.True(Scene.Ui.UiElemtnts.TiltControl.activeSelf);
        Scene.Click("Music");
        Assert.Equal(1, Siren.volume);
        Assert.Same(Scene.Ui.Music.On, Scene.Ui.Music.Icon.sprite2D);
    }

    [Fact]
    public void RateOpensTheStorePageAndExitQuits()
    {
        // Rate must open a store URL ending in the app's id, and Exit must ask to quit.
        Scene.Click("Rate");
        Assert.EndsWith("?id=com.example.policechase", Application.openedURL);
        Scene.Click("Exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void WindowSlidesInWhilePausedWithDeltaScaledOnce()
    {
        // Time is stopped, so the slide must run without scaled time. The doubled screen size is
        // put back at the end because Screen is static.
        Screen.SetResolution(2560, 1440, true);
        Time.timeScale     = 0;
        GameObject window  = Scene.GameUi.WonWindow;
        window.transform.localPosition = Vector3.zero;
        // Two runs check that activating the window again replays the slide. For 0.15 s (three
        // frames) it stays at zero, then within 3 s it passes y 870 and settles at (0, 800, 0).
        for (int run = 0; run < 2; run++)
        {
            window.SetActive(true);
            Play(0.15f);
            Assert.Equal(Vector3.zero, window.transform.localPosition);
            float highest  = float.MinValue;
            for (int i = 0; i < 60; i++)
            {
                Engine.Frame(0.05f);
                highest    = System.Math.Max(highest, window.transform.localPosition.y);
            }
            Assert.True(highest > 870);
            Assert.Equal(new Vector3(0, 800, 0), window.transform.localPosition);
            window.SetActive(false);
        }
        Screen.SetResolution(1280, 720, true);
    }

    [Fact]
    public void TrafficCarLoopsItsPathAndBacksUpWhenStuck()
    {
        // At velocity 10, one frame must move both the car's index and the traffic path's cIndex
        // to 1, with motor torque 50.
        SecondaryCars car       = Scene.Traffic;
        car.rigidbody.velocity  = new Vector3(0, 0, 10);
        Engine.Frame(0.05f);
        Assert.Equal(1, car.currentPathObject);
        Assert.Equal(1, Scene.TrafficPath.cIndex);
        Assert.Equal(50, car.wheelRL.motorTorque);
        // Reaching index 3 at (100, 0, 10) must wrap the car's index back to 0.
        car.currentPathObject   = 3;
        car.transform.position  = new Vector3(100, 0, 10);
        Engine.Frame(0.05f);
        Assert.Equal(0, car.currentPathObject);

        // Stopped at (60, 0, 0) for five 0.5 s frames, the car must be reversing with motor torque
        // -50 and its wheels turned negative.
        car.currentPathObject   = 2;
        car.transform.position  = new Vector3(60, 0, 0);
        car.rigidbody.velocity  = Vector3.zero;
        Play(2.5f, 0.5f);
        Assert.True(car.reversing);
        Assert.Equal(-50, car.wheelRL.motorTorque);
        Assert.True(car.wheelFL.steerAngle < 0);
    }

    [Fact]
    public void PathIsGatheredAfreshWhenChangedAndMarksCIndexInRed()
    {
        // The path list is copied first because it is compared again after OnDrawGizmos runs.
        PathScript path         = Scene.ThiefPath;
        List<Transform> before  = new List<Transform>(path.path);
        // A fifth child, Waypoint4, is added and changed is set. The gather must keep the first
        // four entries in order, append the new one last and clear changed.
        new GameObject("Waypoint4").transform.parent = path.transform;
        path.changed            = true;
        path.cIndex             = 2;
        // Gizmos.Drawn is static, so it is emptied before drawing. With cIndex 2, a red sphere of
        // radius 1 is expected at path[1] and a black one of radius 0.25 at path[0], in the format
        // the Gizmos stub records.
        Gizmos.Drawn.Clear();
        path.gameObject.SendMessage("OnDrawGizmos");
        Assert.Equal(before, path.path.GetRange(0, 4));
        Assert.Equal("Waypoint4", path.path[4].name);
        Assert.False(path.changed);
        Assert.Contains("WireSphere " + path.path[1].position + " 1 " + Color.red, Gizmos.Drawn);
        Assert.Contains("WireSphere " + path.path[0].position + " 0.25 " + Color.black, Gizmos.Drawn);
    }
}
