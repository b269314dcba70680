// Stand-in for Unity's AudioClip: a blank placeholder clip of a given length.
namespace UnityEngine;

public class AudioClip : Object
{
    public AudioClip(string name, float length)
    {
        this.name   = name;
        this.length = length;
    }

    public float length { get; private set; }
}
