/*
 * Caches models loaded from asset bundles by URL at three levels: the raw prefab from each bundle,
 * a pool of inactive instances returned through ReclaimModel, and a record of instances handed
 * out. GetModel serves a pooled instance first, then a copy of the raw prefab, and otherwise
 * downloads the bundle through ResourceManager. Requests that arrive during a download join a
 * waiting list, so the bundle is fetched once and every waiter is answered when it finishes. Each
 * request also records the URL under the current scene and pushes its expiry a day ahead.
 * UpdateSceneModel lets the old scene's models expire, and ClearTimeOutModel then removes them
 * with their instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Engine;

public class IzModelCache
{       
    /// <summary>
    /// One waiting request during a bundle download: its callback, the argument passed back to it,
    /// and whether it is a preload that should not be given a new instance.
    /// </summary>
    protected struct MODEL_LOAD_INFO
    {
        public ON_MODEL_LOADED fnLoaded;
        public object kArg;
        public bool isPreload;
    }

    /// <summary>
    /// The first IzModelCache constructed; GetModels and IzModelCacheInstantiate go through it.
    /// </summary>
    public static IzModelCache ms_kSig = null;

    protected Dictionary<string, GameObject> m_mapModel;
    /// <summary>
    /// URL to requests waiting on a bundle download in progress; an entry exists only between
    /// starting the download and its callback.
    /// </summary>
    protected Dictionary<string, List<MODEL_LOAD_INFO>> m_mapLoading;
    /// <summary>
    /// Scene id to the URLs requested while that scene was current, used by UpdateSceneModel to
    /// shift their expiry.
    /// </summary>
    private Dictionary<int, List<string>> m_dicSceneModelList = null;
    
    public delegate void ON_MODEL_LOADED(GameObject kGO, object kArg);
    /// <summary>
    /// Instances returned through ReclaimModel, inactive and ready to hand out again.
    /// </summary>
    protected Dictionary<string, List<GameObject>> m_mapCache;
    /// <summary>
    /// Instances handed out by GetModel and IzModelCacheInstantiate, kept so RemoveRawModel and
    /// ClearAllCache can destroy them.
    /// </summary>
    protected Dictionary<string, List<GameObject>> m_mapCacheUseing;

    //最后使用时间的字典，方便清理很久没有用到的包
    protected Dictionary<string, DateTime> m_mapModelLastUseTime;
    /// <summary>
    /// Resources whose main asset has been taken; destroyed in OnUpdate rather than inside the
    /// download callback that enqueued them.
    /// </summary>
    Queue<Resource> m_listResWillDel = new Queue<Resource>();

    public IzModelCache()
    {
        // A later instance returns here with all its dictionaries null, so only ms_kSig is usable.
        if (ms_kSig != null)
        {
            return;
        }

        ms_kSig = this;

        m_mapModel = new Dictionary<string, GameObject>();
        m_mapModelLastUseTime = new Dictionary<string, DateTime>();
        m_mapLoading = new Dictionary<string, List<MODEL_LOAD_INFO>>();

        m_mapCache = new Dictionary<string, List<GameObject>>();
        m_mapCacheUseing = new Dictionary<string, List<GameObject>>();

        m_dicSceneModelList = new Dictionary<int, List<string>>();
    }

    public bool CheckHasValidGameObject(string strURL)
    {
        // True when a pooled instance exists or a raw prefab entry is stored; a pool list emptied
        // by reuse counts as absent.
        if (m_mapCache.ContainsKey(strURL))
        {
            List<GameObject> kList = this.m_mapCache[strURL];

            if (kList.Count > 0)
            {
                return true;
            }
        }

        if (m_mapModel.ContainsKey(strURL))
        {
            return true;
        }

        return false;
    }

    public void AddUseingCache(string bundlePath, GameObject kGO)
    {
        // 记录正在使用的cache
        if (this.m_mapCacheUseing.ContainsKey(bundlePath) == false)
        {
            this.m_mapCacheUseing[bundlePath] = new List<GameObject>();
        }

        this.m_mapCacheUseing[bundlePath].Add(kGO);
    }

    private void ReclaimUseingCache(string bundlePath, GameObject kGO)
    {
        if (this.m_mapCacheUseing.ContainsKey(bundlePath) == true)
        {
            List<GameObject> kList = this.m_mapCacheUseing[bundlePath];

            if (kList.Contains(kGO))
            {
                kList.Remove(kGO);
            }

        }
    }

    private void ClearUseingCache(string bundlePath)
    {
        if (m_mapCacheUseing.ContainsKey(bundlePath))
        {
            List<GameObject> lst = m_mapCacheUseing[bundlePath];
            for (int i = 0; i < lst.Count; i++)
            {
                GameObjectExt.Destroy(lst[i]);
            }
            lst.Clear();
            m_mapCacheUseing.Remove(bundlePath);
        }
    }

    /// <summary>
    /// Returns a pooled instance or a new copy of the raw prefab at once, or null if the bundle is
    /// not loaded; it starts no download and does not record the instance in m_mapCacheUseing.
    /// </summary>
    public GameObject GetGameObject(string strURL, object kArg, ushort priority)
    {
        GameObject kRawGO;
        GameObject kNewGO;

        if (this.m_mapCache.ContainsKey(strURL))
        {
            List<GameObject> kList = this.m_mapCache[strURL];

            if (kList.Count > 0)
            {

                kNewGO = kList[0];
                kList.RemoveAt(0);
                
                kNewGO.SetActiveExt(true);

                return kNewGO;
            }
        }

        if (this.m_mapModel.ContainsKey(strURL))
        {
            kRawGO = m_mapModel[strURL];
            kNewGO = GameObjectExt.Instantiate(kRawGO, true) as GameObject;
            return kNewGO;
        }

        return null;
    }
    
    /// <summary>
    /// Hands callers the raw prefab itself, not a copy, so changes to it affect every later
    /// instance made from it.
    /// </summary>
    public void GetModelOrigianl(string strURL, ON_MODEL_LOADED fnLoaded, object kArg, ushort priority)
    {
        List<IzModelCache.MODEL_LOAD_INFO> listMR;
        MODEL_LOAD_INFO kMR;
        GameObject kRawGO;
        int i;

        // A day ahead keeps the model from expiring in ClearTimeOutModel while its scene is
        // current.
        MarkLastUseTime(strURL, DateTime.Now.AddDays(1));
        AddSceneModel(strURL);

        if (m_mapModel.ContainsKey(strURL) && m_mapModel[strURL] != null)
        {
            kRawGO = m_mapModel[strURL];
            if (fnLoaded != null)
            {
                fnLoaded(kRawGO, kArg);
            }
            return;
        }

        // A download for this URL is already running; the request just joins the waiting list and
        // is answered by that download's callback.
        if (m_mapLoading.ContainsKey(strURL))
        {
            listMR = m_mapLoading[strURL];
            kMR.fnLoaded = fnLoaded;
            kMR.kArg = kArg;
            kMR.isPreload = false;
            listMR.Add(kMR);
            return;
        }

        ResourceManager.DownLoadCallBack fnLoad = delegate(System.Object kData)
        {
            listMR = m_mapLoading[strURL];

            m_mapLoading.Remove(strURL);
            Resource kRes = ResourceManager.Instance.GetResource(strURL, false);
            // If the main asset is not a GameObject, the waiters are dropped without a call and
            // the resource is not queued for destruction.
            kRawGO = kRes.MainAsset as GameObject;

            if (kRawGO == null)
            {
                return;
            }

            m_mapModel[strURL] = kRawGO;

            for (i = 0; i < listMR.Count; i++)
            {
                if (listMR[i].fnLoaded != null)
                {
                    listMR[i].fnLoaded(kRawGO, listMR[i].kArg);
                }
            }

            m_listResWillDel.Enqueue(kRes);
            kRes = null;
        };

        if (m_mapLoading.ContainsKey(strURL) == false)
        {
            listMR = new List<IzModelCache.MODEL_LOAD_INFO>();
            m_mapLoading[strURL] = listMR;
        }
        else
        {
            listMR = m_mapLoading[strURL];
        }

        kMR.fnLoaded = fnLoaded;
        kMR.kArg = kArg;
        kMR.isPreload = false;
        listMR.Add(kMR);

        ResourceManager.Instance.DownLoadBundle(strURL, fnLoad, priority);
    }

    public void GetModels(string[] urlStrs, ON_MODEL_LOADED fnLoaded, object kArg, ushort priority, bool isPreload = false)
    {
        // Each URL is passed as the callback argument, so one shared callback can tell which model
        // arrived.
        for (int i = 0; i <= urlStrs.Length-1; i++)
        {
            ms_kSig.GetModel(urlStrs[i], fnLoaded, urlStrs[i], priority, isPreload);
        }
    }

    public void GetModel(string strURL, ON_MODEL_LOADED fnLoaded, object kArg = null, ushort priority = 100, bool isPreload = false)
    {
        List<IzModelCache.MODEL_LOAD_INFO> listMR;
        MODEL_LOAD_INFO kMR;
        GameObject kRawGO;
        int i;
        
        GameObject kNewGO = null;

        MarkLastUseTime(strURL, DateTime.Now.AddDays(1));
        AddSceneModel(strURL);

        // Preloads skip the pool, since they only need the bundle loaded.
        if (!isPreload && this.m_mapCache.ContainsKey(strURL))
        {
            List<GameObject> kList = this.m_mapCache[strURL];

            if (kList.Count > 0)
            {
                // Pooled instances are taken from the front; the callback runs before the instance
                // is activated and recorded as in use.
                kNewGO = kList[0];
                kList.RemoveAt(0);

                if (fnLoaded != null)
                {
                    if (kNewGO != null)
                    {
                        kNewGO.ResetLocalPosition();
                    }

                    fnLoaded(kNewGO, kArg);
                }

                kNewGO.SetActiveExt(true);

                AddUseingCache(strURL, kNewGO);

                return;
            }
        }

        if (m_mapModel.ContainsKey(strURL) && m_mapModel[strURL] != null)
        {
            kRawGO = m_mapModel[strURL];
            // A preload whose prefab is already loaded needs no instance.
            if (!isPreload)
            {
                kNewGO = GameObjectExt.Instantiate(kRawGO, true) as GameObject;
                kNewGO.SetActiveExt(true);
                
                AddUseingCache(strURL, kNewGO);
            }
            else
            {
                kNewGO = null;
            }

            if (fnLoaded != null)
            {                
                kNewGO.SetActiveExt(true);
                if (kNewGO != null)
                {
                    kNewGO.ResetLocalPosition();
                }
                fnLoaded(kNewGO, kArg);
            }

            return;
        }

        if (m_mapLoading.ContainsKey(strURL))
        {
            listMR = m_mapLoading[strURL];
            kMR.fnLoaded = fnLoaded;
            kMR.kArg = kArg;
            kMR.isPreload = isPreload;
            listMR.Add(kMR);
            return;
        }

        ResourceManager.DownLoadCallBack fnLoad = delegate(System.Object kData)
        {
            listMR = m_mapLoading[strURL];

            m_mapLoading.Remove(strURL);

            Resource kRes = ResourceManager.Instance.GetResource(strURL, false);
            // A load that did not finish answers every waiter with null, so none waits forever.
            if (kRes.IsDone == false)
            {
                for (i = 0; i < listMR.Count; i++)
                {
                    if (listMR[i].fnLoaded != null)
                    {
                        listMR[i].fnLoaded(null, listMR[i].kArg);
                    }
                }
                return;
            }

            kRawGO = kRes.MainAsset as GameObject;

            if (kRawGO == null)
            {
                return;
            }

            // The prefab is stored before the callbacks, so a request made from inside a callback
            // is served from m_mapModel without another download.
            m_mapModel[strURL] = kRawGO;

            for (i = 0; i < listMR.Count; i++)
            {
                if (listMR[i].fnLoaded != null)
                {
                    // Each non-preload waiter gets its own copy of the prefab, recorded as in use.
                    if (!listMR[i].isPreload)
                    {                     
                        kNewGO = GameObjectExt.Instantiate(kRawGO, true) as GameObject;
                        kNewGO.SetActiveExt(true);
                      
                        // 使用的缓存对象，不是预加载
                        AddUseingCache(strURL, kNewGO);                        
                    }

                    if (kNewGO != null)
                    {
                        kNewGO.ResetLocalPosition();
                    }

                    listMR[i].fnLoaded(kNewGO, listMR[i].kArg);
                }
            }

            m_listResWillDel.Enqueue(kRes);
            kRes = null;
        };

        if (m_mapLoading.ContainsKey(strURL) == false)
        {
            listMR = new List<IzModelCache.MODEL_LOAD_INFO>();
            m_mapLoading[strURL] = listMR;
        }
        else
        {
            listMR = m_mapLoading[strURL];
        }

        kMR.fnLoaded = fnLoaded;
        kMR.kArg = kArg;
        kMR.isPreload = isPreload;
        listMR.Add(kMR);

        ResourceManager.Instance.DownLoadBundle(strURL, fnLoad, priority);
    }

    public void OnUpdate()
    {
        // Runs each update so resources from finished downloads are destroyed outside the download
        // callback; null entries are skipped.
        while (m_listResWillDel.Count > 0)
        {
            Resource kRes = m_listResWillDel.Dequeue();
            if (kRes != null)
            {
                kRes.Destory(false, true);
            }
        }
    }

    public bool RemoveRawModel(string strURL)
    {
        // Instances are destroyed even when no raw prefab is stored; false only means there was no
        // prefab to unload.
        ClearUseingCache(strURL);
        ClearCache(strURL);
        if (!m_mapModel.ContainsKey(strURL))
        {
            return false;
        }
        ResourceManager.Instance.DestoryResource(strURL, true, true);

        m_mapModel.Remove(strURL);

        return true;
    }

    public void RemoveAllRawModel(string[] strExcept = null)
    {
        int i;
        bool isExcept;
        List<string> strList = new List<string>();
        // Keys are collected first because removing from a Dictionary while enumerating it throws.
        foreach (KeyValuePair<string, GameObject> iter in m_mapModel)
        {
            if (strExcept != null)
            {
                isExcept = false;
                for (i = 0; i < strExcept.Length; i++)
                {
                    if(strExcept[i] == iter.Key)
                    {
                        isExcept = true;
                        break;
                    }
                }

                if (isExcept == false)
                {
                    strList.Add(iter.Key);
                }
            }
            else
            {
               strList.Add(iter.Key);
            }
        }

        string str;

        for (i = 0; i < strList.Count; i++)
        {
            str = strList[i];
            ResourceManager.Instance.DestoryResource(str, false, false);
            m_mapModel.Remove(str);
        }

        // Expiry times are cleared for every URL, excepted ones included, so none of them expires
        // until requested again.
        m_mapModelLastUseTime.Clear();
    }
    
    /// <summary>
    /// Returns an instance to the pool: it is deactivated and moved from the in-use list to
    /// m_mapCache; empty URLs and null objects are ignored.
    /// </summary>
    public void ReclaimModel(string strURL, GameObject kGO)
    {
        if (string.IsNullOrEmpty(strURL))
        {
            return;
        }

        if (kGO == null)
        {
            return;
        }

        if (!m_mapCache.ContainsKey(strURL))
        {
            this.m_mapCache[strURL] = new List<GameObject>();
        }

        var kList = m_mapCache[strURL];

        kList.Add(kGO);

        kGO.SetActiveZExt(false);

        ReclaimUseingCache(strURL, kGO);
    }

    /// <summary>
    /// Forgets the raw prefab without unloading its resource or touching its instances.
    /// </summary>
    public void ClearModel(string strURL)
    {
        if (!m_mapModel.ContainsKey(strURL))
        {
            return;
        }

        this.m_mapModel.Remove(strURL);
    }

    public void ClearCache(string strURL)
    {
        if (!m_mapCache.ContainsKey(strURL))
        {
            return;
        }

        var kList = m_mapCache[strURL];

        for (int i = 0; i < kList.Count; i++)
        {
            GameObjectExt.Destroy(kList[i]);
        }

        kList.Clear();

        m_mapCache.Remove(strURL);
    }

    /// <summary>
    /// Destroys every pooled and in-use instance but keeps the raw prefabs, so later requests
    /// instantiate fresh copies without downloading.
    /// </summary>
    public void ClearAllCache()
    {
        int i;

        foreach (var item in m_mapCache)
        {
            var kList = item.Value;

            for (i = 0; i < kList.Count; i++)
            {
                GameObjectExt.Destroy(kList[i]);
            }

            item.Value.Clear();
        }

        this.m_mapCache.Clear();

        foreach (var item in m_mapCacheUseing)
        {
            var kList = item.Value;

            for (i = 0; i < kList.Count; i++)
            {
                GameObjectExt.Destroy(kList[i]);
            }

            item.Value.Clear();
        }

        this.m_mapCacheUseing.Clear();
    }

    private void MarkLastUseTime(string strUrl, DateTime t)
    {
        if (!string.IsNullOrEmpty(strUrl))
            m_mapModelLastUseTime[strUrl] = t;
    }

    public void UpdateSceneModel(int oldSceneId, int curSceneId)
    {
        if (m_dicSceneModelList.ContainsKey(oldSceneId))
        {
            List<string> list = m_dicSceneModelList[oldSceneId];
            for (int i = 0; i < list.Count; i++)
            {
                string url = list[i];
                // Models of the scene being left expire WAIT_TIME minutes from now unless
                // requested again, and that scene's list is dropped.
                MarkLastUseTime(url, DateTime.Now);
            }
            list.Clear();
            m_dicSceneModelList.Remove(oldSceneId);
        }

        if (m_dicSceneModelList.ContainsKey(curSceneId))
        {
            List<string> list = m_dicSceneModelList[curSceneId];
            for (int i = 0; i < list.Count; i++)
            {
                string url = list[i];
                // Models of the scene being entered, if it was visited before, are pushed a day
                // ahead again.
                MarkLastUseTime(url, DateTime.Now.AddDays(1));
            }
        }
    }

    /// <summary>
    /// Records each URL once per scene, under whatever scene SceneLoaderMgr reports as current.
    /// </summary>
    private void AddSceneModel(string url)
    {
        int sceneId = SceneLoaderMgr.Instance.curSceneId;
        if (!m_dicSceneModelList.ContainsKey(sceneId))
        {
            m_dicSceneModelList[sceneId] = new List<string>();
        }
        List<string> list = m_dicSceneModelList[sceneId];
        if (!list.Contains(url))
        {
            list.Add(url);
        }
    }

    public void ClearTimeOutModel()
    {
        List<string> keys = new List<string>();
        var now = DateTime.Now;
        foreach (KeyValuePair<string, DateTime> one in m_mapModelLastUseTime)
        {
            // A model marked at time T is removed at the first call at or after T plus
            // GameConfig.WAIT_TIME minutes; models just requested are marked a day ahead and
            // survive.
            DateTime last = one.Value.AddMinutes(GameConfig.WAIT_TIME);
            if (now >= last)
            {
                RemoveRawModel(one.Key);
                keys.Add(one.Key);
            }
        }
        // Expired keys are removed after the loop, since removing them while enumerating the
        // dictionary would throw.
        for (int i = 0; i < keys.Count; i++)
        {
            string key = keys[i];
            if (m_mapModelLastUseTime.ContainsKey(key))
            {
                m_mapModelLastUseTime.Remove(key);
            }
        }
    }
}
