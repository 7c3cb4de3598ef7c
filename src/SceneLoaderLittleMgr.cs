/*
 * Runs a small panel that downloads a scene's missing bundles before the scene is entered, and in
 * the background fetches free-time preload bundles. Show stores the scene arguments and opens the
 * panel, and the start button sets isStart. OnTick, registered via Run, either requests the next
 * preload bundle while the panel is hidden, or requests one still-needed bundle per idle tick
 * while it is shown. When nothing remains, Close hands the stored arguments to SceneLoaderMgr.
 * OnLoadApkComplete deletes the free-load record of each finished bundle, so the rebuilt list
 * shrinks over ticks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Game.UI;
using Engine;

public class SceneLoaderLittleMgr : Singleton<SceneLoaderLittleMgr>, ITick
{
    TextWrapper littleText;
    Slider littleSlider;
    UGUIEventHandlerBase evt;
    Transform transLoad;
    ImageWrapper img;

    bool isClick;
    int sceneId;
    string sceneName;
    SceneLoaderMgr.ON_LOAD_FINISH callBack;
    string[] preloadAssets;
    int sType;
    Color defaultColor;

    bool isShowWin;
    bool isStart;

    List<string> loadList;
    int count;

    public SceneLoaderLittleMgr()
    {
        // The constructor expects a UGUIRootCanvas object with a UILoadRes child whose PropsProxy
        // holds these named parts.
        Transform canvasTran = GameObject.Find("UGUIRootCanvas").transform;
        transLoad = canvasTran.Find("UILoadRes");

        var uiprops = transLoad.GetComponent<PropsProxy>();
        littleText = uiprops.Get<TextWrapper>("progressText");
        littleSlider = uiprops.Get<Slider>("progress");
        evt = uiprops.Get<UGUIEventHandlerBase>("btnStart");
        img = uiprops.Get<ImageWrapper>("btnImage");
        defaultColor = img.color;

        // Repeat clicks are ignored until InitLittleWin clears isClick. The image color is saved
        // before it is hidden so that InitLittleWin can restore it.
        evt.onPointerClick = (target, eventData) =>
        {
            if (isClick) return;
            isClick = true;
            defaultColor = img.color;
            img.color = Color.clear;
            isStart = true;
        };
    }

    void InitLittleWin()
    {
        isClick = false;
        SetPercent(0);
        img.color = defaultColor;
    }

    public void Show(int sceneId, string sceneName, SceneLoaderMgr.ON_LOAD_FINISH callBack = null, string[] preloadAssets = null, int sType = 1)
    {
        this.sceneId = sceneId;
        this.sceneName = sceneName;
        this.callBack = callBack;
        this.preloadAssets = preloadAssets;
        this.sType = sType;
        isShowWin = true;

        InitLittleWin();

        transLoad.gameObject.SetActiveExt(true);
    }

    /// <summary>
    /// Collects every bundle the scene needs: the preload assets, the scene, its prefab, and the
    /// PreLoadManager lists. It returns only the entries of GameTools.freeLoads that are still in
    /// that set. For example, the free load "ui/main" becomes "ui/main.unity3d" and is kept only if
    /// the set contains exactly that string.
    /// </summary>
    List<string> GetLoadRes()
    {
        List<string> loadList = new List<string>();


        //scene资源
        List<string> awakeresouce = new List<string>(preloadAssets ?? new string[0]);
        awakeresouce.Add(URLConst.GetScene(sceneName));
        awakeresouce.Add(URLConst.GetScenePrefab(sceneName));

        List<string> extraL;

        var pl = PreLoadManager.GetPreLoadList(sceneId, out extraL);
        awakeresouce.AddRange(extraL);
        awakeresouce.AddRange(pl);



        var all = GameTools.freeLoads;
        for (int i = 0; i < all.Count; i++)
        {
            string f = all[i];
            if (f.IndexOf(".unity3d") == -1)
                f += ".unity3d";

            if (awakeresouce.Contains(f))
                loadList.Add(f);
        }

        return loadList;
    }

    public void SetPercent(float percent)
    {
        // The percent is cut down, not rounded: 0.456 shows as 45.
        littleText.text = "当前进度" + (int)(percent * 100) + "%";
        littleSlider.value = percent;
    }

    public void Close()
    {
        isShowWin = false;
        isStart = false;
        transLoad.gameObject.SetActiveExt(false);
        SceneLoaderMgr.instance.Load(sceneId, sceneName, callBack, preloadAssets, sType, false);//此处不会再下载了
    }

    public void OnTick(float dt)
    {
        // Without an http loader, the tick unregisters itself.
        if (GameTools.httpLoader == null)
        {
            Run(false);
            return;
        }

        if (ResourceManager.Instance.isFreeTimeLoad && !GameTools.httpLoader.IsLoading && !isShowWin)
        {
            // With an empty path the tick is removed, and the RequestLoad call below does nothing,
            // because RequestLoad skips empty paths.
            if (string.IsNullOrEmpty(GameTools.GetPreLoadBundlePath()))
            {
                Run(false);
            }
            RequestLoad(GameTools.GetPreLoadBundlePath());
        }


        // The list is rebuilt from freeLoads on every idle tick, and only its first entry is
        // requested each time.
        if (isStart && !GameTools.httpLoader.IsLoading && isShowWin)
        {
            loadList = GetLoadRes();

            count = loadList.Count;
            // When no needed bundle is left, the panel closes and the scene load proceeds.
            if (count == 0)
            {
                Close();
            }
            else
            {
                string url = loadList[0];
                loadList.Remove(url);
                RequestLoad(url);
            }
        }
    }

    /// <summary>
    /// The bar moves only after the start click, so background free-time downloads don't change it.
    /// </summary>
    void SetProgress(float percent)
    {
        if (!isStart)
            return;

        SetPercent(percent);
    }

    /// <summary>
    /// Maps each finished URL to its bundle path without extension and deletes that free-load
    /// record, which removes it from later GetLoadRes results.
    /// </summary>
    void OnLoadApkComplete(string[] urls)
    {
        for (int i = 0; i < urls.Length; i++)
        {
            string bundlePath = GameTools.httpLoader.GetUrlBundlePathwithoutExtend(urls[i]);
            GameTools.DeleteFreeLoadRecord(bundlePath);
        }
    }

    void RequestLoad(string bundlePath)
    {
        if (!string.IsNullOrEmpty(bundlePath))
            GameTools.httpLoader.RequestBundle(bundlePath, OnLoadApkComplete, SetProgress, null, 5000, true);
    }

    /// <summary>
    /// The default true registers the tick, and false removes it.
    /// </summary>
    public void Run(bool isRun = true)
    {
        if (isRun)
            TickManager.Instance.AddTick(this);
        else
            TickManager.Instance.RemoveTick(this);
    }
}
