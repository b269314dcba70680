// Stand-in for Unity's Collider: a box of the given size, centred on its object and turned with it.
namespace UnityEngine;

public class Collider : Component
{
    public Vector3 size = new Vector3(1, 1, 1);
}
