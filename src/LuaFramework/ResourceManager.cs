/*
 * Wraps Engine.ResourceManager so that callers can ask for an asset by bundle and asset name and
 * receive it through a callback once DownLoadBundle finishes. Bundle names are normalised before
 * the request. The generic loaders add .unity3d when it is missing and lowercase the name, while
 * the Transform and Lua-function LoadPrefab overloads pass it through URLConst.GetUI and lowercase
 * it. LoadText, LoadSprite and the Action LoadPrefab are thin typed forms of LoadAsset. One other
 * overload hands several assets to a Lua function, and the last instantiates one under a given
 * Transform.
 */
using System;
using System.Collections.Generic;
using Engine;
using LuaInterface;
using UnityEngine;

namespace LuaFramework {
    public class ResourceManager : Manager {
        private AssetBundleManifest manifest;
        private AssetBundle shared;
        private AssetBundle assetbundle;
		private string[] m_Variants = new string[] { };
        private Dictionary<string, AssetBundle> bundles;

        public ResourceManager() { }

        void Awake() {
        }

		public void Initialize()
		{
		}
        /// <summary>
        ///  加载asset，返回具体的asset类型
        ///  不加return，只回调ResourceManger中的方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="abname"></param>
        /// <param name="func"></param>
        /// <param name="assetname"></param>
        /// <returns></returns>
        public void LoadAsset<T>(string abname, string assetname, Action<T> func) where T : UnityEngine.Object {
            // Example: UI/Login becomes ui/login.unity3d. The check is case-sensitive, so
            // LOGIN.UNITY3D gains a second suffix and ends as login.unity3d.unity3d.
            if(!abname.EndsWith(".unity3d")){
                abname += ".unity3d";
            }
            abname = abname.ToLower();
            Engine.ResourceManager.Instance.DownLoadBundle(abname, (object state) => {
                // The resource is looked up again by the same normalised name inside the callback,
                // and the asset is loaded only when func is given.
                Engine.Resource res = Engine.ResourceManager.Instance.GetResource(abname, false);
                if (func != null) {
                    T obj = res.Load<T>(assetname);
                    func(obj);
                }
            }, 100); //　加载所有依赖资源
        }

        public void LoadAsset(string abname, string assetname, Type type, Action<UnityEngine.Object> func)
        {
            if(!abname.EndsWith(".unity3d")){
                abname += ".unity3d";
            }
            abname = abname.ToLower();
            Engine.ResourceManager.Instance.DownLoadBundle(abname, (object state) => {
                Engine.Resource res = Engine.ResourceManager.Instance.GetResource(abname, false);
                if (func != null) {
                    UnityEngine.Object obj = res.Load(assetname, type);
                    func(obj);
                }
            }, 100);
        }

        public void LoadText(string abname, string assetname, Action<string> func)
        {
            // A missing TextAsset is reported as an empty string rather than null.
            LoadAsset<TextAsset>(abname, assetname, (TextAsset str)=> {
                if (func != null)
                    func(str == null ? string.Empty : str.text);
            });
        }

        public void LoadSprite(string abname, string assetname, Action<Sprite> func)
        {
            // Type inference picks LoadAsset<Sprite>, so the bundle name gets the same suffix and
            // lowercase handling.
            LoadAsset(abname, assetname, func);
        }

        public void LoadPrefab(string abname, string assetname, Action<GameObject> func)
        {
            LoadAsset(abname, assetname, func);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="abname"></param> www+AccountName
        /// <param name="assetNames">AccountNameWindowPanel</param>
        /// <param name="func"> 无资源后缀</param>
        public void LoadPrefab(string abname, string[] assetNames, LuaFunction func)
        {
            Debug.LogWarningFormat("resMgr >> LoadPrefabs: {0}", abname);
            abname = URLConst.GetUI(abname);
            abname = abname.ToLower();
            // Assets are collected in the order of assetNames and passed to Lua as a single array
            // argument.
            List<UnityEngine.Object> result = new List<UnityEngine.Object>();
            Engine.ResourceManager.Instance.DownLoadBundle(abname, (object state) => {
                Engine.Resource res = Engine.ResourceManager.Instance.GetResource(abname, false);
                for (int i = 0; i < assetNames.Length; i++) {
                    UnityEngine.Object obj = res.Load(assetNames[i]);
                    result.Add(obj);
                }
                if (func != null)
                    func.Call((object)result.ToArray());
            }, 500);
        }
		public void  LoadPrefab(string abname, string  assetNames,Transform parent)
        {
            Debug.LogWarningFormat("resMgr >> LoadPrefabs: {0}",abname);
            abname = URLConst.GetUI(abname);
            abname = abname.ToLower();
            UnityEngine.Object result = new UnityEngine.Object();
            Engine.ResourceManager.Instance.DownLoadBundle(abname, (object state) => {
                Engine.Resource res = Engine.ResourceManager.Instance.GetResource(abname, false);
                // The loaded object is cast to GameObject for instantiation. SetParent keeps the
                // world position, so local scale and position are reset afterwards to place it at
                // the parent's origin.
                UnityEngine.Object obj = res.Load(assetNames);
                result = obj;
                GameObject go = GameObject.Instantiate<GameObject>((GameObject)result);
                go.transform.SetParent(parent);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
            }, 500);
        }
        void OnDestroy()
        {
            if (shared != null)
            {
                // Unload(true) also destroys objects already loaded from that bundle.
                shared.Unload(true);
            }
            if (manifest != null)
            { manifest = null; }
            Debug.Log("~ResourceManager was destroy!");
        }
    }
}
