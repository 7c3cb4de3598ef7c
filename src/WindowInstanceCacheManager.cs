/*
 * Static holder for UI window caching. InitCache must run first: it creates the window list and
 * the window-to-module-id map and subscribes to the cache's close, open and create events.
 * MoveLastToFirst rotates the list's tail to its head. GetUseUITexture and DestroyTextureUI scan a
 * window's ImageWrapper components and cut each sprite key down to its bundle path. For paths
 * under "UI/Textures/", they either raise that bundle's use count or destroy it in
 * ResourceUICacheMgr, tagged with the window's name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Engine;
using Game.UI;

/// <summary>
/// 界面缓存管理
/// </summary>
static class WindowInstanceCacheManager
{
    static private LinkedList<GameObject> m_listCache = null; //界面缓存链表

    static readonly private int m_iCacheSize = 24; //界面缓存数量
    static private Dictionary<GameObject, int> m_dictModuleIdMap = null; //界面对象 -> UI的Module的id
	/// <summary>
	/// 初始化
	/// </summary>
	public static void InitCache()
	{
        m_listCache = new LinkedList<GameObject>();
        // Room for the cache size plus four, 28 entries.
        m_dictModuleIdMap = new Dictionary<GameObject, int>(m_iCacheSize + 4);

        GameDispatcher.AddEventListener<object>(CSharpGameEvent.WINDOW_CACHEMANAGE_CLOSE_WINDOW, OnWindowClose);
        GameDispatcher.AddEventListener<object>(CSharpGameEvent.WINDOW_CACHEMANAGE_OPEN_WINDOW, OnWindowOpen);
        GameDispatcher.AddEventListener<object>(CSharpGameEvent.WINDOW_CACHEMANAGE_CREATE_WINDOW, OnWindowCreate);
	}

    static void OnWindowClose(object param)
    {
    }

    static void OnWindowOpen(object param)
    {
    }

    static void OnWindowCreate(object param)
    {
    }

    static private void MoveLastToFirst()
    {
        // Needs a non-empty list, since Last is null when the list is empty; [A, B, C] becomes [C,
        // A, B], and a single entry stays as it is.
        GameObject go = m_listCache.Last.Value;
        m_listCache.AddFirst(go);
        m_listCache.RemoveLast();
    }

    //清空所有的UI
    static public void ClearAllUIWindows()
    {
    }
    //销毁物体
    static private void DestroyGameObject(GameObject destroyTarget)
    {
    }

    /// <summary>
    /// 获取使用UI贴图
    /// </summary>
    static void GetUseUITexture(GameObject kGO)
    {
        // Passing true also includes components on inactive children.
        ImageWrapper[] arr = kGO.GetComponentsInChildren<ImageWrapper>(true);
        for (int i = 0; i < arr.Length; i++)
        {
            if (string.IsNullOrEmpty(arr[i].spriteKey))
                continue;
            // Keeps everything before the first ".unity3d" and puts the suffix back, so
            // "UI/Textures/Icons.unity3d/hero" gives "UI/Textures/Icons.unity3d"; a key without
            // the suffix gets it appended.
            string[] str = arr[i].spriteKey.Split(new string[] { ".unity3d" }, StringSplitOptions.None);
            string strNewPath = str[0] + ".unity3d";
            if (strNewPath.StartsWith("UI/Textures/"))
            {
                //增加贴图使用数量
                Singleton<ResourceUICacheMgr>.Instance.AddResUseCount(strNewPath, kGO.name);
            }
        }
    }
    /// <summary>
    /// 清除图片UI
    /// </summary>
    static void DestroyTextureUI(GameObject kGO)
    {
        ImageWrapper[] arr = kGO.GetComponentsInChildren<ImageWrapper>(true);
        for (int i = 0; i < arr.Length; i++)
        {
            if (string.IsNullOrEmpty(arr[i].spriteKey))
                continue;
            string[] str = arr[i].spriteKey.Split(new string[] { ".unity3d" }, StringSplitOptions.None);
            string strNewPath = str[0] + ".unity3d";
            if (strNewPath.StartsWith("UI/Textures/"))
            {
                //销毁该贴图
                Singleton<ResourceUICacheMgr>.Instance.Destory(strNewPath, kGO.name);
            }
        }
        // Runs after the per-bundle destroy calls, whether or not any path matched.
        GameTools.ReleaseUITextures(kGO);
    }
}
