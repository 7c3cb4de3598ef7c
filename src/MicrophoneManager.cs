using System.IO;
using UnityEngine;

/// <summary>
/// Voice recording for chat. The stand-in engine has no microphone, so a recording is silence as long
/// as the time between StartRecord and StopRecord; Save writes it as a 16-bit mono WAV file under
/// Application.persistentDataPath/folder/fileName.
/// </summary>
public class MicrophoneManager : Singleton<MicrophoneManager>
{
    private const int SAMPLE_RATE = 8000;

    private bool m_bRecording = false;
    private float m_fStartTime;
    private int m_iSamples;

    public void StartRecord()
    {
        m_bRecording = true;
        m_fStartTime = Time.realtimeSinceStartup;
        m_iSamples = 0;
    }

    public void StopRecord()
    {
        if (!m_bRecording)
        {
            return;
        }
        m_bRecording = false;
        m_iSamples = Mathf.FloorToInt((Time.realtimeSinceStartup - m_fStartTime) * SAMPLE_RATE);
    }

    public void Save(string folder, string fileName)
    {
        string dir = Path.Combine(Application.persistentDataPath, folder);
        Directory.CreateDirectory(dir);
        using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(dir, fileName))))
        {
            int dataSize = m_iSamples * 2;
            bw.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            bw.Write(36 + dataSize);
            bw.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            bw.Write(16);
            bw.Write((short)1);
            bw.Write((short)1);
            bw.Write(SAMPLE_RATE);
            bw.Write(SAMPLE_RATE * 2);
            bw.Write((short)2);
            bw.Write((short)16);
            bw.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            bw.Write(dataSize);
            bw.Write(new byte[dataSize]);
        }
    }
}
