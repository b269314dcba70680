using UnityEngine;

/// <summary>
/// On an arrow or pedal widget: NGUI sends OnPress while the widget is held and when it is let go,
/// and the widget's name picks what it sets on the police car.
/// </summary>
public class CarControlButton : MonoBehaviour {

    void OnPress(bool isPressed)
    {
        switch (name)
        {
            case "RightArrow":
                PoliceCar.Instance.RightArrow       = isPressed;
                break;
            case "LeftArrow":
                PoliceCar.Instance.LeftArrow        = isPressed;
                break;
            case "Gas":
                PoliceCar.Instance.VerticalValue    = isPressed ? 1 : 0;
                break;
            case "Brake":
                // The brake pedal reverses while held.
                PoliceCar.Instance.VerticalValue    = isPressed ? -1 : 0;
                break;
        }
    }
}
