/*
 * Loads a resource through ResourceManager one request at a time. A resource that is already done
 * is handed to the callback at once. Otherwise the bundle download starts, and DownLoadComplete
 * later passes the stored resource to the stored callback. A non-empty label also registers a tick
 * and shows the loading UI.
 */
using UnityEngine;
using System;

namespace Engine
{
    public class UIManager : Singleton<UIManager>, ITick
    {

        private bool _isLoading = false;

        private Resource _currentRes = null;
        private string _label;
        private Action<Resource> callBack;

        public UIManager()
        {

        }

        public void Load(string url, Action<Resource> callBack, string label = "")
        {
            if (ResourceManager.Instance.IsDone(url))
            {
                if (callBack != null)
                {
                    callBack(ResourceManager.Instance.GetResource(url, false));
                }
                return;
            }

            // While a download is in flight, a second Load call is dropped and its callback is
            // never called.
            if (!_isLoading)
            {
                _label = label;
                _currentRes = null;
                this.callBack = callBack;
                // This resource reference, taken before the download starts, is what
                // DownLoadComplete hands to the callback.
                _currentRes = ResourceManager.Instance.GetResource(url, false);
                _isLoading = true;

                ResourceManager.Instance.DownLoadBundle(url, DownLoadComplete, 500);

                if (!string.IsNullOrEmpty(_label))
                {
                    TickManager.Instance.AddTick(this);
                    DefaultUI.ShowLoading();
                }
            }

        }


        /// <summary>
        /// Resets the loading flag before calling the callback, so the callback can start a new
        /// Load. RemoveTick runs whether or not a tick was added.
        /// </summary>
        private void DownLoadComplete(object userData)
        {
            _isLoading = false;
            TickManager.Instance.RemoveTick(this);
            if (callBack != null)
            {
                callBack(_currentRes);
            }

            _label = string.Empty;
        }

        public void OnTick(float dt)
        {
            if (_isLoading && _currentRes != null)
            {
            }
        }

    }

}
