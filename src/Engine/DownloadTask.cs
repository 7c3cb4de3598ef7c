namespace Engine
{
    /// <summary>
    /// A batch of ResourceManager.DownLoadBundles: counts the bundles loaded and calls back per bundle and at the end.
    /// </summary>
    public class DownloadTask
    {
        private string[] m_arrUrls;
        private ResourceManager.DownLoadCallBack m_fnAll;
        private ResourceManager.DownLoadCallBackPerAsset m_fnEach;

        public DownloadTask(string[] urls, ResourceManager.DownLoadCallBack callBack, ResourceManager.DownLoadCallBackPerAsset callBackPerAsset)
        {
            m_arrUrls = urls;
            m_fnAll = callBack;
            m_fnEach = callBackPerAsset;
        }

        private int m_iLoaded;

        /// <summary>
        /// The callback of each bundle; index is the url's place in the batch.
        /// </summary>
        public void OnLoaded(object index)
        {
            m_iLoaded++;
            if (m_fnEach != null)
            {
                m_fnEach(ResourceManager.Instance.GetResource(m_arrUrls[(int)index], false), m_arrUrls.Length, (int)index);
            }
            if (m_iLoaded == m_arrUrls.Length && m_fnAll != null)
            {
                m_fnAll(null);
            }
        }
    }
}
