using UnityEngine;

/// <summary>
/// What SoundManager carries from PlaySound to the clip's load callback: the sound's url, the source
/// to play it on, and whether to play it once loaded.
/// </summary>
public class SoundLoadData
{
    public string soundURL;
    public AudioSource audioSource;
    public bool needPlay = true;

    public SoundLoadData(string url)
    {
        soundURL = url;
    }
}
