// Stand-in for Unity's audio components (UnityEngine): kept settings and a playing state, no sound output.
namespace UnityEngine;

public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

public sealed class AudioClip : Object
{
    internal AudioClip() { }   // the empty asset a bundle gives
    float length;              // seconds; 0 = unknown (a bundle asset may set it through "fields")
    internal float Length => length;
}

public sealed class AudioListener : Behaviour { }

public sealed class AudioSource : Behaviour
{
    bool playing;
    float played;

    AudioClip clipValue;
    // Setting another clip stops the playing one, as in Unity.
    public AudioClip clip { get => clipValue; set { if (value != clipValue) playing = false; clipValue = value; } }
    public float volume { get; set; } = 1f;
    public float pitch { get; set; } = 1f;
    public bool loop { get; set; }
    public bool mute { get; set; }
    public float maxDistance { get; set; } = 500f;
    public float spatialBlend { get; set; }
    public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;

    // Playing from Play until Stop, or until the clip's length has passed when it has one and does not loop.
    public bool isPlaying => playing && (loop || clip == null || clip.Length <= 0f || played * System.Math.Abs(pitch) < clip.Length);

    public void Play() { playing = clip != null; played = 0f; }
    public void Stop() { playing = false; played = 0f; }

    internal override void EngineUpdate(float deltaTime) { if (playing) played += deltaTime; }
}

public sealed class ParticleSystem : Component
{
    bool playing, paused;
    public bool isPlaying => playing && !paused;
    public void Play() { playing = true; paused = false; }
    public void Pause() { if (playing) paused = true; }
    public void Stop() { playing = false; paused = false; }
}
