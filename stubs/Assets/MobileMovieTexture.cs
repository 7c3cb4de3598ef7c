// Stand-in for the MobileMovieTexture script (Mobile Movie Texture asset, outside asset): no video decoder, so a movie set playing ends on the next frame and reports it.
using UnityEngine;

namespace MMT
{
    public class MobileMovieTexture : MonoBehaviour
    {
        public delegate void OnFinished(MobileMovieTexture sender);

        public string Path;
        public event OnFinished onFinished;

        private bool m_bPlaying;

        public void Play() => m_bPlaying = true;

        private void Update()
        {
            if (!m_bPlaying) return;
            m_bPlaying = false;
            onFinished?.Invoke(this);
        }
    }
}
