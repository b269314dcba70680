/// <summary>
/// State shared by the game's scripts.
/// </summary>
public static class GameTools
{
    /// <summary>
    /// True during the intro, while paused and once a level has ended.
    /// </summary>
    public static bool GamePaused;
}
