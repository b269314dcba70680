// Stand-in for NGUI's UIButton: when clicked, OnClick sets current and calls the onClick that the
// scene wires.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public static UIButton current;
    public System.Action onClick;

    void OnClick()
    {
        current = this;
        onClick();
    }
}
