using UnityEngine;

/// <summary>
/// Drives an Animator by hand: the animator stops updating by itself and advances only when its
/// owner calls Update, until Stop.
/// </summary>
public class AnimatorWrap
{
    private Animator m_kAnimator;
    /// <summary>
    /// Seconds of animation played so far, at the animator's speed.
    /// </summary>
    private float m_fTime;

    public AnimatorWrap(Animator kAnimator)
    {
        m_kAnimator = kAnimator;
        if (m_kAnimator != null)
        {
            m_kAnimator.enabled = false;
        }
    }

    public void Update(float dt)
    {
        if (m_kAnimator == null)
        {
            return;
        }
        m_fTime += dt * m_kAnimator.speed;
    }

    public void Stop()
    {
        m_kAnimator = null;
        m_fTime = 0f;
    }
}
