/*
 * Checks the player's police car by pressing buttons and running engine frames: pedals and arrow
 * steering once Go is set, tilt steering, the Reset button, the distance label with its game-over,
 * and ramming the thief until a level is won. Each test gets a freshly built scene and cleared
 * prefs from SceneTest. It skips the intro with a tap before acting, and sets the level index
 * first where the level matters. Every frame here is 0.05 s, so the expected steering angles are
 * written as products of that frame length.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Driving the police car, the chase distance and ramming the thief.
/// </summary>
public class PoliceCarTests : SceneTest
{
    /// <summary>
    /// The police car's ACar component, whose wheel colliders carry the torques and steer angles
    /// the tests read.
    /// </summary>
    ACar Car
    {
        get { return Scene.Police.aCar; }
    }

    [Fact]
    public void DrivesByArrowsAndPedalsOnlyOnceGo()
    {
        // Go is cleared before the intro ends, so Gas held through the intro must give no torque,
        // and the body must stay kinematic until Go is set again.
        Scene.Police.Go = false;
        Scene.Press("Gas", true);
        SkipIntro();
        Assert.Equal(0, Car.WheelRl.motorTorque);
        Assert.True(Scene.Police.rigidbody.isKinematic);
        Scene.Police.Go = true;
        // One 0.05 s frame after Go is enough for the held Gas to give motor torque 50 and make
        // the body non-kinematic.
        Engine.Frame(0.05f);
        Assert.Equal(50, Car.WheelRl.motorTorque);
        Assert.False(Scene.Police.rigidbody.isKinematic);
        Scene.Press("Gas", false);
        // Brake alone gives negative motor torque (-50), and releasing every pedal leaves motor
        // torque 0 with brake torque 30.
        Scene.Press("Brake", true);
        Engine.Frame(0.05f);
        Assert.Equal(-50, Car.WheelRl.motorTorque);
        Scene.Press("Brake", false);
        Engine.Frame(0.05f);
        Assert.Equal(0, Car.WheelRl.motorTorque);
        Assert.Equal(30, Car.WheelRl.brakeTorque);

        // The expected steer after one frame is 15 × 0.05 × 1.5 = 1.125. After 25 more frames the
        // same product would reach 29.25, so the 22.5 (15 × 1 × 1.5) expected after Play is where
        // it must stop.
        Scene.Press("RightArrow", true);
        Engine.Frame(0.05f);
        Assert.Equal(15 * 0.05f * 1.5f, Car.WheelFl.steerAngle, 3);
        Play(1.25f);
        Assert.Equal(22.5f, Car.WheelFl.steerAngle, 3);
        Scene.Press("RightArrow", false);
        // Switching to LeftArrow must start lowering the angle within one frame, and with no arrow
        // held the angle must be back to exactly 0 a frame later.
        Scene.Press("LeftArrow", true);
        Engine.Frame(0.05f);
        Assert.True(Car.WheelFl.steerAngle < 22.5f);
        Scene.Press("LeftArrow", false);
        Engine.Frame(0.05f);
        Assert.Equal(0, Car.WheelFl.steerAngle);
    }

    [Fact]
    public void TiltSteersAndSteeringFallsTo8NearTopSpeed()
    {
        // Tilt control is chosen before the scene starts, and an x tilt of 0.5 is expected to give
        // 15 × 0.5 × 1.5 = 11.25 degrees.
        UserData.Control    = ControlType.Tilt;
        Input.acceleration  = new Vector3(0.5f, 0, 0);
        SkipIntro();
        Assert.Equal(15 * 0.5f * 1.5f, Car.WheelFl.steerAngle, 3);
        // Rear wheel rpm 300 is the near-top-speed case, where the factor 15 must fall to 8,
        // giving 8 × 0.5 × 1.5 = 6.
        Car.WheelRl.rpm     = 300;
        Play(0.1f);
        // Input.acceleration is static, so it is cleared here to keep the tilt out of later tests.
        Input.acceleration  = Vector3.zero;
        Assert.Equal(8 * 0.5f * 1.5f, Car.WheelFl.steerAngle, 3);
    }

    [Fact]
    public void ResetSetsItUprightAndLiftsItUnlessPaused()
    {
        SkipIntro();
        // The car is given a tilted pose (30, 45, 0); Reset must put it at (0, 1, -20) and keep
        // only the 45 degree yaw.
        Scene.Police.transform.rotation = Quaternion.Euler(30, 45, 0);
        Scene.Click("Reset");
        Assert.Equal(new Vector3(0, 1, -20), Scene.Police.transform.position);
        Assert.Equal(new Vector3(0, 45, 0), Scene.Police.transform.eulerAngles);
        // While paused, Reset must still leave the car at the same spot.
        Scene.Click("Pause");
        Scene.Click("Reset");
        Assert.Equal(new Vector3(0, 1, -20), Scene.Police.transform.position);
    }

    [Fact]
    public void DistanceLabelColoursAndGameOverOnce()
    {
        SkipIntro();
        // At the start the label reads a distance of 20 in cyan. Moving the police car back along
        // z to -150, -170 and then -190 must turn it yellow, then red, then end the game.
        UILabel label = Scene.GameUi.DistanceFromThiefLabel;
        Assert.Equal("Distance: 20", label.text);
        Assert.Equal(Color.cyan, label.color);
        Scene.Police.transform.position = new Vector3(0, 0, -150);
        Engine.Frame(0.05f);
        Assert.Equal(Color.yellow, label.color);
        Scene.Police.transform.position = new Vector3(0, 0, -170);
        Engine.Frame(0.05f);
        Assert.Equal(Color.red, label.color);
        Assert.False(Scene.GameUi.GameOverWindow.activeSelf);
        Scene.Police.transform.position = new Vector3(0, 0, -190);
        // This runs two frames rather than one. The game-over window must open once, with the game
        // paused, time stopped and a single interstitial asked for.
        Play(0.1f);
        Assert.True(Scene.GameUi.GameOverWindow.activeSelf);
        Assert.False(Scene.GameUi.GameUi.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameTools.GamePaused);
        Assert.Equal(1, Scene.Ads.InterstitialsAsked);
    }

    [Fact]
    public void RammingTheThiefTwiceWinsLevel1()
    {
        SkipIntro();
        // Ram uses speed 5. One ram and 3 s of play must fill the win sprite to about half, so
        // level 1 needs two rams.
        Ram();
        Play(3);
        Assert.InRange(Scene.GameUi.WinSprite.fillAmount, 0.5f, 0.51f);
        Assert.False(Scene.GameUi.WonWindow.activeSelf);
        Ram();
        Play(3);
        Assert.True(Scene.GameUi.WonWindow.activeSelf);
        Assert.False(Scene.GameUi.GameUi.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameTools.GamePaused);
        // Winning level 1 must log the completion screen, ask for one interstitial and leave
        // UnlockedLevel at 1.
        Assert.Contains("Screen: Level 1 Complete", Scene.Analytics.Hits);
        Assert.Equal(1, Scene.Ads.InterstitialsAsked);
        Assert.Equal(1, UserData.UnlockedLevel);
    }

    [Fact]
    public void HitsNeededByLevelSlowRamsAndTheLastLevelsWindow()
    {
        // Without skipping the intro, one frame is enough for level 5 to set MaxHitCount to 2.
        Scene.Manager.LevelIndex = 5;
        Engine.Frame(0.05f);
        Assert.Equal(2, Scene.Police.MaxHitCount);

        // A fresh scene is built for level 20. PlayerPrefs are not cleared here, and UnlockedLevel
        // is set to 5 before the intro ends.
        Scene = GameScene.Build();
        Scene.Manager.LevelIndex = 20;
        UserData.UnlockedLevel   = 5;
        SkipIntro();
        Assert.Equal(5, Scene.Police.MaxHitCount);
        // A ram at speed 3 must not count as a hit.
        Ram(3);
        Assert.Equal(0, Scene.Police.CurrentHitCount);
        // Each of the five rams gets its own frame before the next one.
        for (int i = 0; i < 5; i++)
        {
            Ram();
            Engine.Frame(0.05f);
        }
        Play(3);
        // The last level must open WonGameWindow instead of WonWindow and leave UnlockedLevel at
        // 5.
        Assert.True(Scene.GameUi.WonGameWindow.activeSelf);
        Assert.False(Scene.GameUi.WonWindow.activeSelf);
        Assert.Equal(5, UserData.UnlockedLevel);
    }
}
