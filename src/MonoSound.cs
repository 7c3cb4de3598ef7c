using UnityEngine;

/// <summary>
/// Put on a prefab to play the soundmusic_conf sound soundId on its GameObject when it starts;
/// SoundManager sets playCallBack to do the playing.
/// </summary>
public class MonoSound : MonoBehaviour
{
    public delegate void PLAY_CALLBACK(string soundId, GameObject go);

    public static PLAY_CALLBACK playCallBack;

    public string soundId;

    void Start()
    {
        if (playCallBack != null && !string.IsNullOrEmpty(soundId))
        {
            playCallBack(soundId, gameObject);
        }
    }
}
