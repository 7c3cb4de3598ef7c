/// <summary>
/// Device settings: is512Memory marks a device with little memory (sounds are then freed at once).
/// </summary>
public static class GameSettings
{
    public static bool is512Memory;
}
