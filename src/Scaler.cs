/// <summary>
/// Holds when a UI script does its work.
/// </summary>
public class Scaler
{
    public enum Execution { OnEnable, OnStart }
}
