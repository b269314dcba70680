// Stand-in for NGUI's UI2DSprite: the sprite it shows and how much of it is filled.
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
    public float fillAmount = 1;
}
