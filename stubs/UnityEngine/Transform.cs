// Stand-in for Unity's Transform: position and rotation, local to its parent (no scale).
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    Transform _parent;
    Quaternion _localRotation              = new Quaternion(0, 0, 0, 1);
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition { get; set; }

    /// <summary>Re-parents the transform, keeping where it stands in the world.</summary>
    public Transform parent
    {
        get { return _parent; }
        set
        {
            Vector3 position    = this.position;
            Quaternion rotation = this.rotation;
            if (_parent != null)
                _parent.children.Remove(this);
            _parent = value;
            if (value != null)
                value.children.Add(this);
            this.position = position;
            this.rotation = rotation;
        }
    }

    public Vector3 position
    {
        get { return _parent == null ? localPosition : _parent.rotation * localPosition + _parent.position; }
        set { localPosition = _parent == null ? value : _parent.rotation.Inverse() * (value - _parent.position); }
    }

    public Quaternion rotation
    {
        get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
        set { _localRotation = _parent == null ? value : _parent.rotation.Inverse() * value; }
    }

    /// <summary>
    /// Read-only here, while Unity's Transform.eulerAngles can also be set.
    /// </summary>
    public Vector3 eulerAngles
    {
        get { return rotation.eulerAngles; }
    }

    public Vector3 localEulerAngles
    {
        get { return _localRotation.eulerAngles; }
        set { _localRotation = Quaternion.Euler(value.x, value.y, value.z); }
    }

    public Vector3 forward
    {
        get { return rotation * new Vector3(0, 0, 1); }
    }

    public Vector3 right
    {
        get { return rotation * new Vector3(1, 0, 0); }
    }

    public Vector3 up
    {
        get { return rotation * Vector3.up; }
    }

    public Vector3 InverseTransformPoint(Vector3 position)
    {
        // No scale is kept, so this matches Unity's InverseTransformPoint only when every scale up
        // the hierarchy is 1.
        return rotation.Inverse() * (position - this.position);
    }

    /// <summary>Turns by Euler angles about its own axes.</summary>
    public void Rotate(float xAngle, float yAngle, float zAngle)
    {
        _localRotation = _localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    /// <summary>Turns its forward axis toward the point, keeping the world's up.</summary>
    public void LookAt(Vector3 worldPosition)
    {
        Vector3 to = worldPosition - position;
        double pitch = -System.Math.Atan2(to.y, System.Math.Sqrt(to.x * to.x + to.z * to.z));
        double yaw   = System.Math.Atan2(to.x, to.z);
        rotation     = Quaternion.Euler((float)(pitch * 180 / System.Math.PI), (float)(yaw * 180 / System.Math.PI), 0);
    }
}
