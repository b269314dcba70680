/*
 * Groups three UI2DSprite references, serializable so the Inspector can set them.
 */
using System;
using UnityEngine;

[Serializable]
public class Parameters
{
    public UI2DSprite Acceleration;
    public UI2DSprite SPeed;
    public UI2DSprite Handling;
}
