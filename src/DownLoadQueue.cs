/*
 * Runs one bundle download at a time: DownLoads keeps the caller's callbacks and starts
 * ResourceManager.DownLoadBundles with its own handlers. Per-asset progress is forwarded as it
 * arrives, and completion goes through DelayUpdate.CallLater so that DelayComplete clears the busy
 * state and then calls the caller back.
 */
using UnityEngine;
using System;
using Engine;

public class DownLoadQueue : Singleton<DownLoadQueue>, ITick
{
    private bool _isLoading = false;
    private string label;
    private Action callBack;
    private ResourceManager.DownLoadCallBackPerAsset callBackPerAsset;
    private DownloadTask downLoadTask;

    public void DownLoads(string[] urls,Action callBack,ResourceManager.DownLoadCallBackPerAsset callBackPerAsset,string label)
    {
        // A call made while a download is running is dropped, so its urls and callbacks are never
        // used.
        if (!_isLoading)
        {
            this.label = label;
            this.callBack = callBack;
            this.callBackPerAsset = callBackPerAsset;

            // Only a non-null label registers the tick and shows the loading UI; the download
            // starts either way.
            if (label != null)
            {
                downLoadTask = ResourceManager.Instance.DownLoadBundles(urls, DownLoadComplete, DownLoadPerAsset);
                Singleton<TickManager>.Instance.AddTick(this);
                DefaultUI.ShowLoading();
            }
            else
            {
                downLoadTask = ResourceManager.Instance.DownLoadBundles(urls, DownLoadComplete, DownLoadPerAsset);
            }
            _isLoading = true;
        }
    }

    void DownLoadComplete(object userData)
    {
        Singleton<DelayUpdate>.Instance.CallLater(DelayComplete);
    }

    void DelayComplete(params object[] list)
    {
        // The flag is cleared before the callback runs, so the callback can start the next
        // download.
        _isLoading = false;
        downLoadTask = null;
        Singleton<TickManager>.Instance.RemoveTick(this);
        if (callBack != null)
        {
            callBack();
        }
    }

    private void DownLoadPerAsset(Engine.Resource res, int listCount, int index)
    {
        if (callBackPerAsset != null)
        {
            callBackPerAsset(res, listCount, index);
        }
    }

    public void OnTick(float dt)
    {
        if (downLoadTask != null)
        {
        }
    }

}
