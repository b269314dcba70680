// Stand-in for Unity's Debug: Log prints to the console; DrawLine draws nothing (no renderer) and
// keeps the line in Gizmos.Drawn.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message)
    {
        System.Console.WriteLine(message);
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        Gizmos.Drawn.Add("Line " + start + " " + end + " " + color);
    }
}
