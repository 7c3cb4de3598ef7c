/// <summary>
/// Audio, voice and auto-talk settings kept as shared static defaults in MRSome; StartSome declares
/// the same fields on an instance.
/// </summary>
public static class MRSome
{
    public static float voice = 0.8f;
    public static float sound = 0.8f;
    public static float YG = 70;
    public static bool IsSound = false;
    public static bool IsVoice = false;
    public static bool IsAutoTalk = false;
    public static string[] arr = { "1", "1", "1", "1" };
}

public class StartSome
{
    //声音
    public float voice;
    public float sound;
    public float YG;
    public bool IsSound;
    public bool IsVoice;
    public bool IsAutoTalk;
    public string[] arr;
}
