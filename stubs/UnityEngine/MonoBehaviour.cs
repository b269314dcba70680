// Stand-in for Unity's MonoBehaviour: a script, with its coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    /// <summary>
    /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        Engine.StartCoroutine(this, routine, null);
    }

    public void StartCoroutine(string methodName)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
    }

    public void StopCoroutine(string methodName)
    {
        Engine.Coroutines.RemoveAll(coroutine => coroutine.Owner == this && coroutine.Name == methodName);
    }
}
