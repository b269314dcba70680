// Stand-in for Unity's Collision: what the host hands to OnCollisionEnter.
namespace UnityEngine;

public class Collision
{
    public GameObject gameObject;
}
