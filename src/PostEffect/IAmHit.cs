using UnityEngine;

namespace PostEffect
{
    /// <summary>
    /// Red screen overlay of the main role: Hit() flashes it, fading over FadeTime; below full hp it
    /// stays at (1 - hp rate). AlphaAdjust is the overlay's alpha now.
    /// </summary>
    public class IAmHit : MonoBehaviour
    {
        public float FadeTime = 0.5f;
        public float AlphaAdjust;
        private float m_fHitAlpha;
        private float m_fHpAlpha;

        public void Hit()
        {
            enabled = true;
            m_fHitAlpha = 1f;
            AlphaAdjust = 1f;
        }

        public void ChangeHpRate(float rate)
        {
            m_fHpAlpha = 1f - Mathf.Clamp01(rate);
            AlphaAdjust = Mathf.Max(m_fHitAlpha, m_fHpAlpha);
        }

        void Update()
        {
            m_fHitAlpha = Mathf.Max(0f, m_fHitAlpha - Time.deltaTime / FadeTime);
            AlphaAdjust = Mathf.Max(m_fHitAlpha, m_fHpAlpha);
        }
    }
}
