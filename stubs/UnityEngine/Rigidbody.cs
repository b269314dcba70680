// Stand-in for Unity's Rigidbody: no physics runs; the host sets the velocity.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Vector3 centerOfMass;
    public bool isKinematic;
}
