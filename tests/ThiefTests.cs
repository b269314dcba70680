/*
 * Drives the thief's AI car in a built scene and reads its wheel colliders after each frame. It
 * covers path following with wrap-around, speed from rear wheel rpm, obstacle rays, the police-car
 * ray, getting unstuck and the braking zones. The tests play the host's part: they set wheel rpm,
 * positions, velocity and the reversing flag, and send trigger messages by hand. Expected speeds
 * fit 0.18 × rear wheel rpm, rounded, so rpm 100 gives 18 and rpm 666.67 gives 120. The last test
 * checks that the visible wheel mesh follows its collider's rpm and steer angle.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The thief's AICarScript, its wheel mesh and the braking zones.
/// </summary>
public class ThiefTests : SceneTest
{
    /// <summary>
    /// The thief's AiCar component, read through the scene's Thief object.
    /// </summary>
    AiCar Car
    {
        get { return Scene.Thief.ACar; }
    }

    /// <summary>
    /// Every test starts with the thief moving at 10 along z. BacksUpAndIsSetUprightWhenStuck sets
    /// that speed to zero to make the thief stuck.
    /// </summary>
    public ThiefTests()
    {
        Scene.Thief.rigidbody.velocity = new Vector3(0, 0, 10);
    }

    [Fact]
    public void FollowsItsPathInALoopAndKeepsToTopSpeed()
    {
        // Rear rpm 100 must read as speed 18, which is below the 120 of the top-speed case, so
        // full motor torque 50 with straight wheels is expected.
        Car.WheelRl.rpm = 100;
        Engine.Frame(0.05f);
        Assert.Equal(18, Car.CurrentSpeed);
        Assert.Equal(50, Car.WheelRl.motorTorque);
        Assert.Equal(0, Car.WheelFl.steerAngle, 3);

        // Placing the thief at (0, 0, 32) must advance it to waypoint 1 in one frame. On the next
        // frame the steer is expected to be 15 × 1.5 × 30 / √(30² + 48²) ≈ 11.92.
        Scene.Thief.transform.position = new Vector3(0, 0, 32);
        Engine.Frame(0.05f);
        Assert.Equal(1, Car.CurrentPathObject);
        Engine.Frame(0.05f);
        Assert.Equal(15 * 30 / System.Math.Sqrt(30 * 30 + 48 * 48) * 1.5, Car.WheelFl.steerAngle, 3);

        // Index 3 is the last of the thief path's four waypoints, so reaching it must wrap the
        // index to 0.
        Car.CurrentPathObject          = 3;
        Scene.Thief.transform.position = new Vector3(-30, 0, 72);
        Engine.Frame(0.05f);
        Assert.Equal(0, Car.CurrentPathObject);

        // 666.67 rpm × 0.18 = 120.0006, which is expected as 120 with the torque still on. 700 rpm
        // gives 126, which must cut motor torque to 0.
        Car.WheelRl.rpm = 666.67f;
        Engine.Frame(0.05f);
        Assert.Equal(120, Car.CurrentSpeed);
        Assert.Equal(50, Car.WheelRl.motorTorque);
        Car.WheelRl.rpm = 700;
        Engine.Frame(0.05f);
        Assert.Equal(0, Car.WheelRl.motorTorque);
    }

    [Fact]
    public void SteersAwayFromObstaclesAndBrakesForOneAhead()
    {
        // From waypoint 1, a box at (2.5, 0, 7), just ahead and to the right, must steer the car
        // fully left to -10.
        Car.CurrentPathObject = 1;
        Transform box         = Scene.Obstacles[0].transform;
        box.position          = new Vector3(2.5f, 0, 7);
        Engine.Frame(0.05f);
        Assert.Equal(-10, Car.WheelFl.steerAngle);
        // With the box moved off the path, the -10 must hold for one more frame. Only on the frame
        // after that does path steering turn the wheels right.
        box.position          = new Vector3(-20, 0, 60);
        Engine.Frame(0.05f);
        Assert.Equal(-10, Car.WheelFl.steerAngle);
        Engine.Frame(0.05f);
        Assert.True(Car.WheelFl.steerAngle > 0);

        // A box straight ahead at distance 5 must set brake torque 30.
        box.position          = new Vector3(0, 0, 5);
        Engine.Frame(0.05f);
        Assert.Equal(30, Car.WheelRl.brakeTorque);
    }

    [Fact]
    public void AngledRaysWeighRightOneLeftHalfAndFlipWhileReversing()
    {
        // A box ahead and to the right at (4, 0, 6) gives -10. With reversing set, the same box
        // gives +10, and the mirror box on the left gives only +5, half the weight.
        Transform box       = Scene.Obstacles[0].transform;
        box.position        = new Vector3(4, 0, 6);
        Engine.Frame(0.05f);
        Assert.Equal(-10, Car.WheelFl.steerAngle);
        Scene.Thief.reversing = true;
        Engine.Frame(0.05f);
        Assert.Equal(10, Car.WheelFl.steerAngle);
        Scene.Thief.reversing = false;
        box.position        = new Vector3(-4, 0, 6);
        Engine.Frame(0.05f);
        Assert.Equal(5, Car.WheelFl.steerAngle);
    }

    [Fact]
    public void RedRayLeavesTheBrakeThatMoveSetAboveTopSpeed()
    {
        // Rear rpm 700 is above top speed, so the car's own driving already sets brake torque 30.
        // The police car ahead, or behind, must leave that value as it is.
        Car.WheelRl.rpm = 700;
        Scene.Police.transform.position = new Vector3(0, 0, 5);
        Engine.Frame(0.05f);
        Assert.Equal(30, Car.WheelRl.brakeTorque);
        Scene.Police.transform.position = new Vector3(0, 0, -20);
        Engine.Frame(0.05f);
        Assert.Equal(30, Car.WheelRl.brakeTorque);
    }

    [Fact]
    public void BacksUpAndIsSetUprightWhenStuck()
    {
        // The thief gets no velocity and a tilted pose. Four 0.5 s frames (2 s) must lift it to y
        // 3, keep only its 90 degree yaw and set reversing.
        Scene.Thief.rigidbody.velocity  = Vector3.zero;
        Scene.Thief.transform.rotation  = Quaternion.Euler(20, 90, 10);
        Play(2, 0.5f);
        Assert.Equal(3, Scene.Thief.transform.position.y, 3);
        Assert.Equal(new Vector3(0, 90, 0), Scene.Thief.transform.eulerAngles);
        Assert.True(Scene.Thief.reversing);
        // Reversing is expected to give motor torque -50 on the next 0.5 s frame and to end by the
        // frame after.
        Engine.Frame(0.5f);
        Assert.Equal(-50, Car.WheelRl.motorTorque);
        Engine.Frame(0.5f);
        Assert.False(Scene.Thief.reversing);
    }

    [Fact]
    public void BrakingZonesBrakeTheThief()
    {
        // Rear rpm 400 (speed 72 by the 0.18 ratio) is above half of 120. Entering Tormuz must
        // therefore cut the torque and brake at 30, and leaving it must restore torque 50.
        Car.WheelRl.rpm = 400;
        Engine.Frame(0.05f);
        Scene.Thief.gameObject.SendMessage("OnTriggerEnter", Scene.Tormuz);
        Engine.Frame(0.05f);
        Assert.Equal(0, Car.WheelRl.motorTorque);
        Assert.Equal(30, Car.WheelRl.brakeTorque);
        Scene.Thief.gameObject.SendMessage("OnTriggerExit", Scene.Tormuz);
        Engine.Frame(0.05f);
        Assert.Equal(50, Car.WheelRl.motorTorque);

        // The breaking sector acts on OnTriggerStay sent to its own object, and must brake the
        // thief at 100 with no motor torque.
        Scene.BreakingSector.gameObject.SendMessage("OnTriggerStay", Scene.Thief.gameObject.GetComponent<Collider>());
        Assert.Equal(100, Car.WheelRl.brakeTorque);
        Assert.Equal(0, Car.WheelRl.motorTorque);
    }

    [Fact]
    public void ZonesBrakeOnlyTormuzFromHalfTopSpeedAndOnlyTheAI()
    {
        // At rpm 300 (speed 54, under 60), Tormuz must not start braking. At rpm 400, entering the
        // breaking sector as a trigger must not start braking either.
        Car.WheelRl.rpm = 300;
        Engine.Frame(0.05f);
        Scene.Thief.gameObject.SendMessage("OnTriggerEnter", Scene.Tormuz);
        Assert.False(Scene.Thief.isBreaking);
        Car.WheelRl.rpm = 400;
        Engine.Frame(0.05f);
        Scene.Thief.gameObject.SendMessage("OnTriggerEnter", Scene.BreakingSector);
        Assert.False(Scene.Thief.isBreaking);

        // The police car staying in the breaking sector must not brake the thief.
        Scene.BreakingSector.gameObject.SendMessage("OnTriggerStay", Scene.Police.gameObject.GetComponent<Collider>());
        Assert.Equal(0, Car.WheelRl.brakeTorque);
    }

    [Fact]
    public void WheelMeshSpinsByRpmAndTurnsBySteerAngle()
    {
        // Front rpm 10 over two 0.5 s frames gives 10 / 60 × 360 × 1 s = 60 degrees of spin about
        // x, and the mesh's y angle must match the collider's steer.
        Car.CurrentPathObject = 1;
        Car.WheelFl.rpm       = 10;
        Play(1, 0.5f);
        Vector3 angles        = Scene.ThiefWheel.transform.localEulerAngles;
        Assert.Equal(60, angles.x, 2);
        Assert.Equal(Car.WheelFl.steerAngle, angles.y, 2);
    }
}
