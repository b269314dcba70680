using UnityEngine;

/// <summary>
/// On the camera: eases to a spot behind and above its target and looks at it. Instance is the last
/// one awakened.
/// </summary>
public class SmoothFollow : MonoBehaviour {
    public Transform target;
    public float distance       = 10f;
    public float height         = 5f;
    public float damping        = 3f;

    public static SmoothFollow Instance;

    void Awake()
    {
        Instance = this;
    }

    void LateUpdate()
    {
        Vector3 wanted      = target.position - target.forward * distance + Vector3.up * height;
        transform.position  = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target.position);
    }
}
