// Stand-in for Unity's Application: records the level asked for, the address opened and a quit; the
// scene change itself is the host's, and nothing is opened or quit.
namespace UnityEngine;

public static class Application
{
    public static string loadedLevelName;
    public static string openedURL;
    public static bool quitRequested;

    public static void LoadLevel(string name)
    {
        loadedLevelName = name;
    }

    public static void OpenURL(string url)
    {
        openedURL = url;
    }

    public static void Quit()
    {
        quitRequested = true;
    }
}
