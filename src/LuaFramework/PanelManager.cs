/*
 * Opens, shows, hides and destroys UI panels requested from Lua. Each panel is a child of the
 * object tagged GuiCamera and is looked up by its name plus the suffix Panel. CreatePanel either
 * reactivates an existing child or loads the prefab asynchronously through ResManager,
 * instantiates it under that parent and adds a LuaBehaviour before calling the Lua callbacks. A
 * prefab named NavigationPanel is kept in the static navigate field, and when it is set, each
 * panel created or opened afterwards gets it moved into its Content/Navi child if it has one.
 * Names passed to CreatePanel are remembered so CloseAllCreatedPanel can hide them together.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

namespace LuaFramework
{
    /// <summary>
    /// 面板管理器：负责打开，关闭界面等操作。
    /// </summary>
    public class PanelManager : Manager
    {
        public static string navigateName = "Navigation";

        private Transform parent;
        public static GameObject navigate ;
		private List<string> list_OpenPanelName = new List<string>();

        /// <summary>
        /// Found on first use and cached; if no object has the tag, it stays null and is searched
        /// for again on the next access.
        /// </summary>
        private Transform Parent
        {
            get
            {
                if (parent == null)
                {
                var objFind = GameObject.FindWithTag("GuiCamera");
                if (objFind != null)
                    parent = objFind.transform;
                }
                return parent;
            }
        }
        /// <summary>
        /// 创建面板，请求资源管理器
        /// </summary>
        public void CreatePanel(string name, LuaFunction func)
        {
            CreatePanel(name, func, null, false);
        }

        public void CreatePanel(string name, LuaFunction funcOnCreate, LuaFunction funcInit)
        {
            CreatePanel(name, funcOnCreate, funcInit, false);
        }

        public void CreatePanel(string name, LuaFunction funcOnCreate,bool hide)
        {
            CreatePanel(name, funcOnCreate, null, hide);
        }


        public void CreatePanel(string name, LuaFunction func, LuaFunction funcInit,bool hide)
        {
			if (!list_OpenPanelName.Contains (name)) 
			{
				list_OpenPanelName.Add(name);//lua界面列表，独立于c#界面列表
			}

		
            bool isExist = this.isExistPanel(name);
            if (isExist)
            {
                // An existing panel is only reactivated and brought to the front; funcOnCreate is
                // not called again, only funcInit.
                OpenPanel(name, hide);
                if (funcInit != null)
                {
                    funcInit.Call();
                }
                return;
            }

            string assetName = name + "Panel";
            string abName = assetName + ".unity3d";
            abName = abName.ToLower();//非预加载操作, 需要将prefab所在bundle名转成小写
            // Checks for a child named exactly name, without the Panel suffix; if one exists,
            // nothing is loaded and no callback runs.
            Transform obj = Parent.Find(name);
            if (obj != null) {
                return;
            }
			// The callback runs once the bundle is available; a null prefab ends it silently, so
			// neither Lua callback runs.
			ResManager.LoadAsset<GameObject>(URLConst.GetUI(abName), assetName, delegate(GameObject prefab) {
				if(prefab == null){ return;}

				GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
				go.name = assetName;
				// Example: with navigateName set to Navigation, the instance named NavigationPanel
				// becomes the shared navigation object.
				string naviName=string.Format("{0}Panel",navigateName);
				if(go.name==naviName)
				{
					navigate=go;
				}

                // Passing false keeps the prefab's local layout instead of its world position;
                // scale and anchored position are then reset so the panel sits at the parent's
                // origin.
                go.transform.SetParent(Parent, false);
                go.transform.localScale = Vector3.one;
                go.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
				go.AddComponent<LuaBehaviour>();
				if (func!=null) func.Call(go);
                if ( funcInit != null) 
                { funcInit.Call(); }
				Debug.LogWarning("CreatePanel::>> " + name + " " + prefab);
                // Activation comes after the Lua callbacks, so they see the panel before it is
                // shown or hidden.
                go.SetActive(!hide);
				ShowNavigationPanel(go,name);
            });
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        public void OpenPanel(string name,bool hide=false)
        {
            string assetName = name + "Panel";
            Transform t = Parent.Find(assetName);
            if (t == null) { return; }
            t.gameObject.SetActive(!hide);
            // Moving to last sibling draws the panel above its siblings; an active InfoPanel is
            // then moved after it so that it stays on top.
            t.transform.SetAsLastSibling();
            string info = "InfoPanel";
            Transform infoT = Parent.Find(info);
            if (infoT != null && infoT.gameObject.activeInHierarchy)
            {
                infoT.SetAsLastSibling();
            }
			ShowNavigationPanel(t.gameObject,name);
        }
		public static void ShowNavigationPanel(GameObject go,string name)
		{
			if (navigate == null)
            {
				return;
			}
			// Panels without a Content/Navi child leave the navigation object where it is.
			Transform t=go.transform.Find("Content/Navi");
			if(t!=null)
			{
				navigate.transform.SetParent(t,false);
				navigate.gameObject.SetActive(true);
				Util.CallMethod("Network", "OpenSelfAndCloseOther",name);
			}
		}
        /// <summary>
        /// 获得面板的Transform组件
        /// </summary>
        public Transform GetPanel(string name)
        {
            string assetName = name + "Panel";
            Transform t = Parent.Find(assetName);
            return t;
        }

        /// <summary>
        /// 关闭lua创建的所有界面
        /// </summary>
        public void CloseAllCreatedPanel()
        {
            // Names are only ever added to the list, so this also visits panels that were
            // destroyed; ClosePanel ignores those because it finds no child.
            for (int i = 0; i < list_OpenPanelName.Count; i++)
            {
                ClosePanel(list_OpenPanelName[i]);
            }
           
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public void ClosePanel(string name)
        {
            string assetName = name + "Panel";
            Transform t = Parent.Find(assetName);
            if (t == null) { return; }
            // Only deactivates, so the panel stays under Parent and isExistPanel still reports it.
            t.gameObject.SetActive(false);
        }

        public bool isExistPanel(string name)
        {
            bool isExsit = false;
            // The navigation panel is judged by the static field rather than by a child lookup,
            // since ShowNavigationPanel may have moved it under another panel's Content/Navi.
            if (name == navigateName)
            {
                if (navigate != null)
                {
                    isExsit = true;
                }
                else
                {
                    isExsit = false;
                }
                return isExsit;
            }
            string assetName = name + "Panel";
            Transform t = Parent.Find(assetName);
            if (t == null)
            {
                isExsit = false;
            }else
            {
                isExsit = true;
            }
            return isExsit;
        }

        /// <summary>
        /// 销毁界面
        /// </summary>
        public void DestroyPanel(string name)
        {
            string assetName = name + "Panel";
            Transform t = Parent.Find(assetName);
            if (t == null) { return; }
            // Destroy takes effect at the end of the frame, so isExistPanel can still find the
            // child within the same frame.
            GameObject.Destroy(t.gameObject);
        }
    }
}
