// Stand-in for Unity's Sprite: blank placeholder art, known by its name.
namespace UnityEngine;

public class Sprite : Object
{
}
