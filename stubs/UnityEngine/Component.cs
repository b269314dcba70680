// Stand-in for Unity's Component: a part of a GameObject.
using System.Collections.Generic;

namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public override string name
    {
        get { return gameObject.name; }
        set { gameObject.name = value; }
    }

    public string tag
    {
        get { return gameObject.tag; }
        set { gameObject.tag = value; }
    }

    public bool CompareTag(string tag)
    {
        return gameObject.tag == tag;
    }

    public Rigidbody rigidbody
    {
        get { return gameObject.GetComponent<Rigidbody>(); }
    }

    public AudioSource audio
    {
        get { return gameObject.GetComponent<AudioSource>(); }
    }

    /// <summary>The components of the type on this object and below it, this object's own first.</summary>
    public Component[] GetComponentsInChildren(System.Type type)
    {
        List<Component> found = new List<Component>();
        Collect(transform, type, found);
        return found.ToArray();
    }

    static void Collect(Transform transform, System.Type type, List<Component> found)
    {
        found.AddRange(transform.gameObject.components.FindAll(type.IsInstanceOfType));
        foreach (Transform child in transform.children)
            Collect(child, type, found);
    }
}
