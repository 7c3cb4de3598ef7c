// Stand-in for the UGUISpriteAnimation script (outside asset): loops through its frames while playing; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UGUISpriteAnimation : MonoBehaviour
{
    public List<Sprite> SpriteFrames = new List<Sprite>();
    public float FPS = 30f;

    public bool IsPlaying { get; private set; }
    public int FrameIndex { get; private set; }

    private float m_fDelta;

    public void Play()
    {
        IsPlaying = true;
        FrameIndex = 0;
        m_fDelta = 0f;
    }

    public void Stop()
    {
        IsPlaying = false;
        FrameIndex = 0;
    }

    void Update()
    {
        if (!IsPlaying || SpriteFrames.Count == 0 || FPS <= 0f)
        {
            return;
        }
        m_fDelta += Time.deltaTime;
        while (m_fDelta >= 1f / FPS)
        {
            m_fDelta -= 1f / FPS;
            FrameIndex = (FrameIndex + 1) % SpriteFrames.Count;
        }
    }
}
