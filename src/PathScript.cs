/*
 * Holds the waypoint list the AI cars follow. In the editor it is rebuilt from this object's child
 * transforms and drawn as gizmos. Awake sets the static Instance that AICarScript reads.
 */
using System.Collections.Generic;
using UnityEngine;


public class PathScript : MonoBehaviour {
    public List<Transform> path;

    public Color rayColor   = Color.white;
    public bool changed     = false;

    public int cIndex       = 1000;

    public static PathScript Instance;

    void Awake()
    {
        Instance = this;
    }

    void OnDrawGizmos()
    {
        if(path.Count == 0 || changed)
        {   
            // GetComponentsInChildren also returns this object's own Transform; RemoveAt(0) drops
            // it so only the children remain as waypoints.
            path.Clear();
            foreach (Transform trans in GetComponentsInChildren(typeof(Transform)))
            {
                path.Add(trans);
            }
            path.RemoveAt(0);
            changed = false;
        }


        for (int i = 1; i < path.Count; i++)
        {
            // The segment whose index equals cIndex (written by SecondaryCars) draws its start
            // sphere red and larger.
            Gizmos.color = (i == cIndex ? Color.red : Color.black);

            Gizmos.DrawWireSphere(path[i - 1].position,  i == cIndex ? 1 : 0.25f);
            Gizmos.color = rayColor;
            
            Gizmos.DrawLine(path[i - 1].position, path[i].position);
        }
    }
}
