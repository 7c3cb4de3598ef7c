using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Loads bundles by url (URLConst paths; a path relative to URLConst.BUNDLE_ROOT also names one) and keeps
    /// them as Resources per url. DownLoadBundle registers the Resource at once; the bundle is read and the
    /// callbacks run on the next ticks, the higher priority first, already loaded bundles included.
    /// </summary>
    public class ResourceManager : Singleton<ResourceManager>, ITick
    {
        public delegate void DownLoadCallBack(object userData);
        public delegate void DownLoadCallBackPerAsset(Resource res, int listCount, int index);

        private class Request
        {
            public Resource res;
            public DownLoadCallBack callBack;
            public object userData;
            public int priority;
        }

        private Dictionary<string, Resource> m_dicResource = new Dictionary<string, Resource>();
        private List<Request> m_listRequest = new List<Request>();

        /// <summary>
        /// True while no download waits: idle-time loading may start.
        /// </summary>
        public bool isFreeTimeLoad
        {
            get { return m_listRequest.Count == 0; }
        }

        /// <summary>
        /// The cache key and file of a url: bundle names under BUNDLE_ROOT are lower case, whatever case the
        /// caller wrote the path in.
        /// </summary>
        private static string GetBundlePath(string url)
        {
            string root = URLConst.BUNDLE_ROOT;
            if (url.StartsWith(root, System.StringComparison.OrdinalIgnoreCase))
            {
                return root + url.Substring(root.Length).ToLower();
            }
            if (!System.IO.Path.IsPathRooted(url))
            {
                return root + url.ToLower();
            }
            return url;
        }

        public void DownLoadBundle(string url, DownLoadCallBack callBack, int priority)
        {
            DownLoadBundle(url, callBack, null, priority);
        }

        public void DownLoadBundle(string url, DownLoadCallBack callBack, object userData, int priority)
        {
            string path = GetBundlePath(url);
            Resource res;
            if (!m_dicResource.TryGetValue(path, out res))
            {
                res = new Resource(path);
                m_dicResource[path] = res;
            }
            Request req = new Request();
            req.res = res;
            req.callBack = callBack;
            req.userData = userData;
            req.priority = priority;
            int i = m_listRequest.FindIndex(r => r.priority < priority);
            m_listRequest.Insert(i < 0 ? m_listRequest.Count : i, req);
            TickManager.Instance.AddTick(this);
        }

        /// <summary>
        /// callBack runs once every url is loaded; callBackPerAsset as each one is, with the url's index.
        /// </summary>
        public DownloadTask DownLoadBundles(string[] urls, DownLoadCallBack callBack, DownLoadCallBackPerAsset callBackPerAsset = null)
        {
            DownloadTask task = new DownloadTask(urls, callBack, callBackPerAsset);
            for (int i = 0; i < urls.Length; i++)
            {
                DownLoadBundle(urls[i], task.OnLoaded, i, 0);
            }
            return task;
        }

        public void OnTick(float dt)
        {
            // A request made by a callback waits for the next tick.
            for (int n = m_listRequest.Count; n > 0 && m_listRequest.Count > 0; n--)
            {
                Request req = m_listRequest[0];
                m_listRequest.RemoveAt(0);
                req.res.LoadBundle();
                if (req.callBack != null)
                {
                    req.callBack(req.userData);
                }
            }
            if (m_listRequest.Count == 0)
            {
                TickManager.Instance.RemoveTick(this);
            }
        }

        /// <summary>
        /// The Resource of a url that was asked for (loaded or not yet), else null.
        /// </summary>
        public Resource GetResource(string url, bool logMissing = true)
        {
            Resource res;
            m_dicResource.TryGetValue(GetBundlePath(url), out res);
            if (res == null && logMissing)
            {
                Engine.Utility.Logger.LogError("ResourceManager: " + url + " was not downloaded");
            }
            return res;
        }

        public bool IsDone(string url)
        {
            Resource res = GetResource(url, false);
            return res != null && res.IsDone;
        }

        public void DestoryResource(string url, bool unloadAllLoadedObjects, bool removeFromCache)
        {
            Resource res = GetResource(url, false);
            if (res != null)
            {
                res.Destory(unloadAllLoadedObjects, removeFromCache);
            }
        }

        public void RemoveResource(Resource res)
        {
            Resource cached;
            if (m_dicResource.TryGetValue(res.BundlePath, out cached) && cached == res)
            {
                m_dicResource.Remove(res.BundlePath);
            }
        }

        /// <summary>
        /// A new instance of the url's main asset; release lets go of the bundle afterwards (the prefab stays
        /// loaded, the next download reads the file again).
        /// </summary>
        public static GameObject GetGameObject(string url, bool release = true)
        {
            Resource res = Instance.GetResource(url, false);
            GameObject prefab = res != null ? res.MainAsset as GameObject : null;
            if (prefab == null)
            {
                Engine.Utility.Logger.LogError("ResourceManager: no prefab in " + url);
                return null;
            }
            GameObject go = Object.Instantiate(prefab);
            if (release)
            {
                res.Destory(false, true);
            }
            return go;
        }
    }
}
