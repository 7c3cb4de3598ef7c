/// <summary>
/// Game-wide state: the pause flag that stops battle input (set by the pause panel) and the local
/// player's state, which the camera shows (greyed out while dead).
/// </summary>
public static class GlobalStateManager
{
    private static bool ms_bPause;
    private static GlobalState.PlayerState ms_ePlayerState = GlobalState.PlayerState.NORMAL;

    public static bool IsGamePause()
    {
        return ms_bPause;
    }

    public static void Pause()
    {
        ms_bPause = true;
    }

    public static void Resume()
    {
        ms_bPause = false;
    }

    public static GlobalState.PlayerState PlayerState
    {
        get { return ms_ePlayerState; }
        set
        {
            ms_ePlayerState = value;
            Singleton<CameraManager.CameraMgr>.Instance.SetPlayerState(value);
        }
    }
}
