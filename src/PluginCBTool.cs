using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Receives the phone SDK's answers (position, photo, recorded talk, volume) and keeps the voice
/// play state; Engine.PluginTool answers through it where the device would.
/// </summary>
public class PluginCBTool : SingletonMonoBehaviour<PluginCBTool>
{
    public Action<string, string, byte[]> talkWordMessageCallBack;
    public Action<string> onVolumeChange;
    public Action<string> photoCallBack;
    public bool m_isAutoPlayTalk;

    private bool m_bPlaySound;

    /// <summary>
    /// True while a voice message plays; the next one waits until it is false.
    /// </summary>
    public bool GetPlaySoundFlag()
    {
        return m_bPlaySound;
    }

    public void SetPlaySoundFlag(bool flag)
    {
        m_bPlaySound = flag;
    }

    /// <summary>
    /// Keeps a received voice message under its id, where PluginTool.PlayRecordVoice(id) finds it.
    /// </summary>
    public void WriteVoiceToFile(byte[] data, uint id)
    {
        string dir = Path.Combine(Application.persistentDataPath, "voice");
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(Path.Combine(dir, id.ToString()), data);
    }

    /// <summary>
    /// The position (city) answer of PluginTool.GetCity.
    /// </summary>
    public void sendPosition(string result)
    {
        DataEntry.loginModel.SendPositionCallBack(result);
    }
}
