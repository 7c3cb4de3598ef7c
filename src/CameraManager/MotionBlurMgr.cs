namespace CameraManager
{
    /// <summary>
    /// The after-image (motion blur) switch of the main camera; it starts off. CameraMgr keeps the depth
    /// camera on only while this is on.
    /// </summary>
    public class MotionBlurMgr
    {
        private bool m_bMotionBlurOn = false;

        public void SetUpMotionBlur()
        {
            m_bMotionBlurOn = false;
        }

        public bool MotionBlurOn
        {
            get { return m_bMotionBlurOn; }
            set { m_bMotionBlurOn = value; }
        }
    }
}
