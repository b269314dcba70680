// Stand-in for Unity's RaycastHit.
namespace UnityEngine;

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point;
    public Vector3 normal;
}
