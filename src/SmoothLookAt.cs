using UnityEngine;

/// <summary>
/// Turns smoothly to look at its target. Instance is the last one awakened.
/// </summary>
public class SmoothLookAt : MonoBehaviour {
    public Transform target;
    public float damping        = 6f;

    public static SmoothLookAt Instance;

    void Awake()
    {
        Instance = this;
    }

    void LateUpdate()
    {
        Vector3 toTarget    = (target.position - transform.position).normalized;
        transform.LookAt(transform.position + Vector3.Lerp(transform.forward, toTarget, damping * Time.deltaTime));
    }
}
