// Stand-in for Unity's Behaviour: a component that can be enabled, and gets the engine's messages.
namespace UnityEngine;

public class Behaviour : Component
{
    bool _enabled = true;
    bool _awake;
    internal bool started;

    public bool enabled
    {
        get { return _enabled; }
        set
        {
            if (_enabled == value)
                return;
            _enabled = value;
            if (_awake && gameObject.activeSelf)
                Engine.Send(this, value ? "OnEnable" : "OnDisable");
        }
    }

    public bool isActiveAndEnabled
    {
        get { return _enabled && gameObject.activeSelf; }
    }

    internal void Wake()
    {
        if (!_awake)
        {
            _awake = true;
            Engine.Send(this, "Awake");
        }
        if (_enabled)
            Engine.Send(this, "OnEnable");
    }

    internal void Sleep()
    {
        if (_awake && _enabled)
            Engine.Send(this, "OnDisable");
        Engine.Coroutines.RemoveAll(coroutine => coroutine.Owner == this);
    }
}
