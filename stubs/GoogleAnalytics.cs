// Stand-in for the analytics service: sends nothing; keeps and prints each hit.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics Instance;
    public List<string> Hits = new List<string>();

    void Awake()
    {
        Instance = this;
    }

    public void LogScreen(string title)
    {
        Keep("Screen: " + title);
    }

    public void LogEvent(string category, string action)
    {
        Keep("Event: " + category + " " + action);
    }

    void Keep(string hit)
    {
        Hits.Add(hit);
        Debug.Log("Analytics " + hit);
    }
}
