using System;

/// <summary>
/// soundmusic_conf row, keyed by soundId.
/// </summary>
[Serializable]
public class SoundVo
{
    public string soundId;
    /// <summary>
    /// Bundle name under the sound or music folder.
    /// </summary>
    public string soundName;
    public float volume;
    public float pitch;
}
