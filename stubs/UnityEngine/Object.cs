// Stand-in for Unity's Object: the base of what a scene holds.
namespace UnityEngine;

public class Object
{
    string _name;

    public virtual string name
    {
        get { return _name; }
        set { _name = value; }
    }

    /// <summary>Takes a GameObject out of the scene.</summary>
    public static void Destroy(Object obj)
    {
        GameObject gameObject = obj as GameObject;
        if (gameObject == null)
            return;
        gameObject.SetActive(false);
        Engine.Objects.Remove(gameObject);
    }

    /// <summary>The first component of the type in the scene; inactive objects only when asked.</summary>
    public static Object FindObjectOfType(System.Type type, bool includeInactive = false)
    {
        foreach (GameObject gameObject in Engine.Objects)
            if (includeInactive || gameObject.activeSelf)
                foreach (Component component in gameObject.components)
                    if (type.IsInstanceOfType(component))
                        return component;
        return null;
    }
}
