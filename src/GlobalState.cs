/// <summary>
/// States shared by the whole game that GlobalStateManager holds.
/// </summary>
public class GlobalState
{
    public enum PlayerState
    {
        NORMAL,
        DEAD
    }
}
