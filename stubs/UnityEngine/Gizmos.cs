// Stand-in for Unity's Gizmos: draws nothing (no renderer); keeps each shape asked for, with its
// points and colour, in Drawn for the host to read.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public static class Gizmos
{
    public static Color color = Color.white;
    public static readonly List<string> Drawn = new List<string>();

    public static void DrawLine(Vector3 from, Vector3 to)
    {
        Drawn.Add("Line " + from + " " + to + " " + color);
    }

    public static void DrawWireSphere(Vector3 center, float radius)
    {
        Drawn.Add("WireSphere " + center + " " + radius.ToString(CultureInfo.InvariantCulture) + " " + color);
    }
}
