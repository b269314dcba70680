using System;
using UnityEngine;

/// <summary>
/// AI Car.
/// </summary>
[Serializable]
public class AiCar : ACar
{
    /// <summary>
    /// Index of the current pathObject of the path curve.
    /// </summary>
    public int CurrentPathObject;

    /// <summary>
    /// Distance that the car should move.
    /// </summary>
    public float Distance;

    /// <summary>
    /// Game object containing all children, which should be followed by the AI.
    /// </summary>
    public PathScript PathGroup;
}
