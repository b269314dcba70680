using System;
using UnityEngine;

/// <summary>
/// A setting's icon with its on and off sprites; serializable so they can be set in the inspector.
/// </summary>
[Serializable]
public class ButtonIcos
{
    public UI2DSprite Icon;
    public Sprite On;
    public Sprite Off;

    public void ChangeSprite(bool on)
    {
        Icon.sprite2D = on ? On : Off;
    }
}
