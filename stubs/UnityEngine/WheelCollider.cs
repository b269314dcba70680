// Stand-in for Unity's WheelCollider: the scripts set its torques and steering; the host sets its rpm.
namespace UnityEngine;

public class WheelCollider : Component
{
    public float radius = 0.5f;
    public float rpm;
    public float brakeTorque;
    public float motorTorque;
    public float steerAngle;
}
