// Stand-in for Unity's HideInInspector: marks a field the inspector does not show.
namespace UnityEngine;

public class HideInInspector : System.Attribute
{
}
