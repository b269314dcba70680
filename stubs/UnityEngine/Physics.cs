// Stand-in for Unity's Physics: rays against the boxes of the scene's active objects.
namespace UnityEngine;

public static class Physics
{
    /// <summary>
    /// The nearest box that the ray enters within maxDistance, with the point and the face's normal;
    /// a ray that starts inside a box does not hit it.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo         = new RaycastHit();
        float nearest   = maxDistance;
        direction       = direction.normalized;
        foreach (GameObject gameObject in Engine.Objects)
        {
            // Each object is tested through one Collider, taken as a box of its size, while Unity
            // tests every collider by its own shape.
            Collider box = gameObject.GetComponent<Collider>();
            if (box == null || !gameObject.activeSelf)
                continue;
            Quaternion back = box.transform.rotation.Inverse();
            Vector3 o       = back * (origin - box.transform.position);
            Vector3 d       = back * direction;
            float[] start   = { o.x, o.y, o.z }, step = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
            float enter     = float.NegativeInfinity, exit = float.PositiveInfinity;
            Vector3 face    = Vector3.zero;
            for (int axis = 0; axis < 3 && enter <= exit; axis++)
            {
                if (step[axis] == 0)
                {
                    if (System.Math.Abs(start[axis]) > half[axis])
                        exit = float.NegativeInfinity;
                    continue;
                }
                float near = (-half[axis] - start[axis]) / step[axis], far = (half[axis] - start[axis]) / step[axis];
                float sign = -1;
                if (near > far)
                {
                    (near, far) = (far, near);
                    sign        = 1;
                }
                if (near > enter)
                {
                    enter = near;
                    face  = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
                }
                exit = System.Math.Min(exit, far);
            }
            if (enter > exit || enter < 0 || enter > nearest)
                continue;
            nearest         = enter;
            hitInfo.collider = box;
            hitInfo.point   = origin + direction * enter;
            hitInfo.normal  = box.transform.rotation * face;
        }
        return hitInfo.collider != null;
    }
}
