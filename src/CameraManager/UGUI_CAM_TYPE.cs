namespace CameraManager
{
    /// <summary>
    /// The UI canvas cameras UGUICameraMgr holds.
    /// </summary>
    public enum UGUI_CAM_TYPE
    {
        ROOT_CANVAS_CAM = 0,
        CHAT_ROOT_CANVAS_CAM = 1,
        HUD_CANVAS_CAM = 2,
    }
}
