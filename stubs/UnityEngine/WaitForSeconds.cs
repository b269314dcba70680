// Stand-in for Unity's WaitForSeconds: a coroutine that yields it waits this much game (scaled) time.
namespace UnityEngine;

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
