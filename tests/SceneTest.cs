using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a newly loaded Game scene with no saved settings, as the example builds it.
/// </summary>
public abstract class SceneTest
{
    protected GameScene Scene;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Scene = GameScene.Build();
    }

    protected static void Play(float seconds, float frame = 0.05f)
    {
        for (int i = (int)System.Math.Round(seconds / frame); i > 0; i--)
            Engine.Frame(frame);
    }

    /// <summary>A tap on the second frame skips the intro.</summary>
    protected static void SkipIntro()
    {
        Engine.Frame(0.05f);
        Engine.Frame(0.05f, true);
    }

    /// <summary>The host's collision of the police car with the thief at that speed.</summary>
    protected void Ram(float speed = 5)
    {
        Scene.Police.rigidbody.velocity = new Vector3(0, 0, speed);
        Scene.Police.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Scene.Thief.gameObject });
    }
}
