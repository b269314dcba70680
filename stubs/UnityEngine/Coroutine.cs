// Stand-in for Unity's Coroutine: a running IEnumerator of a behaviour, as the engine stand-in keeps it.
using System.Collections;

namespace UnityEngine;

public sealed class Coroutine
{
    internal MonoBehaviour Owner;
    internal IEnumerator   Routine;
    internal string        Name;
    internal int           ResumeFrame;
    internal float         ResumeAt;
}
