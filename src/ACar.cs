using System;
using UnityEngine;

/// <summary>
/// A car's wheels and tuning, set in the inspector. AiCar adds the path to follow; iCar holds one.
/// </summary>
[Serializable]
public class ACar
{
    public WheelCollider WheelFl, WheelFr, WheelRl, WheelRr;

    public Vector3 CenterOfMass;

    /// <summary>
    /// Speed worked out from the rear wheel's rpm.
    /// </summary>
    public float CurrentSpeed;
    public float TopSpeed;
    public float MaxTorque;
    public float MaxSteer;
    public float DeccelerationSpeed;
}
