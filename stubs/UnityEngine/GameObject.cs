// Stand-in for Unity's GameObject: a named, tagged object of the scene with its components.
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject : Object
{
    public string tag                          = "Untagged";
    internal readonly List<Component> components = new List<Component>();
    bool _active                               = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.Objects.Add(this);
    }

    public Transform transform { get; private set; }

    public bool activeSelf
    {
        get { return _active; }
    }

    /// <summary>Activating wakes its behaviours (OnEnable); deactivating sends OnDisable and stops their coroutines.</summary>
    public void SetActive(bool value)
    {
        if (_active == value)
            return;
        _active = value;
        if (Engine.Loading)
            return;
        if (value)
            Wake();
        else
            foreach (Component component in components.ToArray())
                if (component is Behaviour behaviour)
                    behaviour.Sleep();
    }

    internal void Wake()
    {
        foreach (Component component in components.ToArray())
            if (component is Behaviour behaviour)
                behaviour.Wake();
    }

    /// <summary>Adds the component; on an active object of a loaded scene it gets Awake and OnEnable at once.</summary>
    public T AddComponent<T>() where T : Component
    {
        T component          = System.Activator.CreateInstance<T>();
        component.gameObject = this;
        components.Add(component);
        if (_active && !Engine.Loading && component is Behaviour behaviour)
            behaviour.Wake();
        return component;
    }

    public T GetComponent<T>() where T : Component
    {
        foreach (Component component in components)
            if (component is T found)
                return found;
        return null;
    }

    /// <summary>Calls the named method on each component that has it: how the host delivers events.</summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToArray())
            Engine.Send(component, methodName, value);
    }
}
