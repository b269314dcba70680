using UnityEngine;

/// <summary>
/// Base of a car that the player drives: it holds the car's ACar, and the car moves and steers it.
/// </summary>
public abstract class iCar : MonoBehaviour {
    public ACar aCar;

    public abstract void Move();

    public abstract void GetSteer();
}
