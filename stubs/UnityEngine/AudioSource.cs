// Stand-in for Unity's AudioSource: plays nothing; it keeps the clip, volume and whether it is playing.
namespace UnityEngine;

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1;
    public bool loop;

    public bool isPlaying { get; private set; }

    public void Play()
    {
        isPlaying = true;
    }

    public void Stop()
    {
        isPlaying = false;
    }
}
