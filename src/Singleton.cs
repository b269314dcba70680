using UnityEngine;

/// <summary>
/// Reaches the scene's T, also when its object is inactive; where the scene has none, one is made on
/// a new GameObject.
/// </summary>
public static class Singleton<T> where T : MonoBehaviour
{
    public static T Instance
    {
        get
        {
            T found = (T)Object.FindObjectOfType(typeof(T), true);
            return found != null ? found : new GameObject(typeof(T).Name).AddComponent<T>();
        }
    }
}
