using System;

namespace Engine
{
    /// <summary>
    /// Fetches bundles in idle time through ResourceManager; IsLoading while a request is pending.
    /// onComplete gets the paths fetched, onProgress 1 when a request is done.
    /// </summary>
    public class HttpLoader
    {
        private int m_iLoading;

        public bool IsLoading
        {
            get { return m_iLoading > 0; }
        }

        /// <summary>
        /// "ui/a.unity3d" gives "ui/a".
        /// </summary>
        public string GetUrlBundlePathwithoutExtend(string url)
        {
            int dot = url.LastIndexOf('.');
            return dot > url.LastIndexOf('/') ? url.Substring(0, dot) : url;
        }

        /// <summary>
        /// userData and isFreeLoad are not used: every request here is an idle-time one.
        /// </summary>
        public void RequestBundle(string bundlePath, Action<string[]> onComplete, Action<float> onProgress, object userData, int priority, bool isFreeLoad)
        {
            m_iLoading++;
            ResourceManager.Instance.DownLoadBundle(bundlePath, (object data) =>
            {
                m_iLoading--;
                if (onProgress != null)
                {
                    onProgress(1f);
                }
                if (onComplete != null)
                {
                    onComplete(new string[] { bundlePath });
                }
            }, priority);
        }
    }
}
