/*
 * Each Load starts a WWW and registers the loader with TickManager. OnTick then polls every
 * request. Unfinished ones report progress, and finished ones are removed and routed to onLoaded
 * or, when the error text is non-empty, to onError after a warning. When no requests remain the
 * loader unregisters itself, and the next Load registers it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Loads single files (text, bytes) by URL with WWW, checked once a tick: onLoaded gets the
    /// finished WWW, onError gets it instead when it failed; onProgress is told while it loads.
    /// </summary>
    public class SimpleLoader : ITick
    {
        private class Request
        {
            public WWW www;
            public Action<WWW> onLoaded;
            public Action<float> onProgress;
            public Action<WWW> onError;
        }

        /// <summary>
        /// Requests still in flight, in the order they were started.
        /// </summary>
        private List<Request> m_kRequests = new List<Request>();

        public void Load(string url, Action<WWW> onLoaded, Action<float> onProgress, Action<WWW> onError)
        {
            Request req = new Request();
            req.www = new WWW(url);
            req.onLoaded = onLoaded;
            req.onProgress = onProgress;
            req.onError = onError;
            m_kRequests.Add(req);
            TickManager.Instance.AddTick(this);
        }

        public void OnTick(float dt)
        {
            // Iterates over a copy, because finished requests are removed inside the loop and a
            // callback may start a new Load.
            Request[] requests = m_kRequests.ToArray();
            for (int i = 0; i < requests.Length; i++)
            {
                Request req = requests[i];
                // Unfinished requests only report progress and stay in the list for the next tick.
                if (!req.www.isDone)
                {
                    if (req.onProgress != null)
                    {
                        req.onProgress(req.www.progress);
                    }
                    continue;
                }
                // Removed before its callback runs, so a request is handed over exactly once even
                // if the callback throws or calls Load.
                m_kRequests.Remove(req);
                if (string.IsNullOrEmpty(req.www.error))
                {
                    if (req.onLoaded != null)
                    {
                        req.onLoaded(req.www);
                    }
                }
                else
                {
                    Debug.LogWarning("SimpleLoader: " + req.www.url + " :: " + req.www.error);
                    if (req.onError != null)
                    {
                        req.onError(req.www);
                    }
                }
            }
            // A Load made inside a callback adds a request, so the count is not zero and the
            // loader stays on the tick.
            if (m_kRequests.Count == 0)
            {
                TickManager.Instance.RemoveTick(this);
            }
        }
    }
}
