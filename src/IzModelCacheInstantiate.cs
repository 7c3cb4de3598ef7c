/*
 * Spreads instantiation of already-loaded prefabs over GlobalTimer updates, creating at most COUNT
 * (2) instances per tick. AddGameObject pushes one entry into five parallel queues that are
 * enqueued and dequeued together, recording the current scene. Each tick instantiates pending
 * prefabs, calls their callbacks and records them as in use in IzModelCache.ms_kSig.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class IzModelCacheInstantiate : Singleton<IzModelCacheInstantiate> {

    int COUNT = 2;
    int i;
    int sceneId;
    IzModelCache.ON_MODEL_LOADED callBack;
    GameObject rawGO;
    object param;
    string url;

    Queue<int> m_kQueueSceneId;
    Queue<string> m_strURL;
    Queue<IzModelCache.ON_MODEL_LOADED> m_kQueueLoaded;
    Queue<GameObject> m_kQueueGameObject;
    Queue<object> m_kQueueObject;

    public IzModelCacheInstantiate()
    {
        m_kQueueSceneId = new Queue<int>();
        m_strURL = new Queue<string>();
        m_kQueueLoaded = new Queue<IzModelCache.ON_MODEL_LOADED>();
        m_kQueueGameObject = new Queue<GameObject>();
        m_kQueueObject = new Queue<object>();

        // Subscribes at construction, so the queues are drained from the first update on.
        GlobalTimer.Instance.update += OnUpdateGameObject;
    }

    public void AddGameObject(string url, GameObject kRawGO, IzModelCache.ON_MODEL_LOADED callBack, object param)
    {
        m_strURL.Enqueue(url);
        m_kQueueSceneId.Enqueue(SceneLoaderMgr.instance.curSceneId);
        m_kQueueGameObject.Enqueue(kRawGO);
        m_kQueueLoaded.Enqueue(callBack);
        m_kQueueObject.Enqueue(param);
    }

    void OnUpdateGameObject(float dt)
    {
        // i counts entries dequeued, so entries skipped for a scene change still use up the two
        // per tick.
        for (i = 0; i < COUNT && m_kQueueSceneId.Count > 0;)
        { 
            sceneId = m_kQueueSceneId.Dequeue();
            rawGO = m_kQueueGameObject.Dequeue();
            callBack = m_kQueueLoaded.Dequeue();
            param = m_kQueueObject.Dequeue();
            url = m_strURL.Dequeue();
            ++i;

            // 间隔场景则不进行后续操作
            if (sceneId != SceneLoaderMgr.instance.curSceneId)
            {
                // The entry is discarded and its callback is never called.
                continue;
            }

            GameObject kNewGO = GameObjectExt.Instantiate(rawGO, true) as GameObject;

            if (kNewGO != null)
            {
                kNewGO.ResetLocalPosition();
            }

            if (callBack != null)
            {
                callBack(kNewGO, param);
            }
            kNewGO.SetActiveExt(true);
            IzModelCache.ms_kSig.AddUseingCache(url, kNewGO);
        }
    }
}
