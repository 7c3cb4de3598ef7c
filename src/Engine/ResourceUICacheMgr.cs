/*
 * Caches assets loaded from UI asset bundles and counts how many UIs use each bundle, so a bundle
 * is unloaded only when its last user releases it. AddResources stores a bundle's assets, and
 * GetObject is handed to the sprite lookup of Game.UI.ImageWrapper in the constructor.
 * AddResUseCount and Destory must be called in pairs with the same UI name and bundle path.
 * Destory releases the bundle through DestoryUITexture once the count reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Engine
{
    #region file_meta
    /// <summary>
    /// Holds a relative path, hash, version and dependency list for one resource; nothing in this
    /// class reads it.
    /// </summary>
    class ResourceMetaData
    {
        public ResourceMetaData() { }

        public string RelativePath { get; set; }
        public string MD5 { get; set; }

        public int version { get; set; }

        public List<string> Dependencies { get; set; }
    }
    #endregion

    public class ResourceUICacheMgr : Singleton<ResourceUICacheMgr>
    {
        /// <summary>
        /// Non-texture assets keyed by bundle path and asset name joined with no separator, which
        /// is the same string GetObject looks up.
        /// </summary>
        Dictionary<string, UnityEngine.Object> m_dicResource;
        /// <summary>
        /// 管理图集资源的使用次数
        /// </summary>
        Dictionary<string, int> m_dicResUseCount;
        /// <summary>
        /// 管理UI使用图集的使用次数这里为了防止一个UI多个地方共用一个图集，重复引用的情况
        /// </summary>
        List<string> m_listUnion;
        /// <summary>
        /// 管理UI贴图资源路径对应key
        /// </summary>
        Dictionary<string, Texture2D> m_dicTextureDone;
        #region 构造
        public ResourceUICacheMgr()
        {
            m_dicResource = new Dictionary<string, UnityEngine.Object>();
            m_dicTextureDone = new Dictionary<string, Texture2D>();
            m_dicResUseCount = new Dictionary<string, int>();
            m_listUnion = new List<string>();
            // Sprite lookups from ImageWrapper resolve against this cache, so they return null
            // until AddResources has stored the asset.
            Game.UI.ImageWrapper.GetSprite = GetObject;
        }
        #endregion

        #region 公开接口
        /// <summary>
        ///加载ab中资源
        /// </summary>
        /// <param name="bundlePath"></param>
        /// <param name="res"></param>
        public void AddResources(string bundlePath, Resource res)
        {
            foreach (UnityEngine.Object unityObj in res.objects)
            {
                if (unityObj is UnityEngine.Texture2D)
                {
                    // Only one texture is kept per bundle path, so if a bundle holds several
                    // textures, the last one in res.objects wins.
                    m_dicTextureDone[bundlePath] = unityObj as Texture2D;
                }
                else
                {
                    m_dicResource[bundlePath + unityObj.name] = unityObj;
                }
            }
        }
        /// <summary>
        /// 资源引用次数+1
        /// </summary>
        /// <param name="bundlePath"></param>
        /// <param name="uiName"></param>
        public void AddResUseCount(string bundlePath, string uiName)
        {
            // The UI name plus bundle path pair makes repeated registrations from one UI count
            // once. For example, UIs A and B on bundle X give a count of 2 even if A registers
            // twice.
            if (m_listUnion.Contains(uiName + bundlePath))
                return;
            m_listUnion.Add(uiName + bundlePath);
            if (m_dicResUseCount.ContainsKey(bundlePath))
            {
                m_dicResUseCount[bundlePath]++;
            }
            else
            {
                m_dicResUseCount[bundlePath] = 1;
            }
        }
        /// <summary>
        /// 负责减少资源的引用次数
        /// </summary>
        /// <param name="bundlePath"></param>
        /// <returns></returns>
        bool SubResUseCount(string bundlePath)
        {
            if (m_dicResUseCount.ContainsKey(bundlePath))
            {
                // Returns true while other UIs still hold the bundle. At zero or below, the count
                // is clamped back to 0 and false tells the caller to unload.
                if (--m_dicResUseCount[bundlePath] > 0)
                {
                    return true;
                }
                else
                {
                    m_dicResUseCount[bundlePath] = 0;
                }
            }
            return false;
        }
        /// <summary>
        /// 根据资源的名字获取资源
        /// </summary>
        /// <param name="bundlePathAndName">bundlepath.unity3d + 名字组成</param>
        /// <returns></returns>
        UnityEngine.Object GetObject(string bundlePathAndName)
        {
            string bundlePathTemp = bundlePathAndName.Split(new string[] { ".unity3d" }, StringSplitOptions.None)[0] + ".unity3d";

            UnityEngine.Object res = null;
            // Returns null when the key was never added.
            m_dicResource.TryGetValue(bundlePathAndName, out res);
            return res;
        }
        /// <summary>
        /// 能否允许添加
        /// </summary>
        /// <param name="bundlePath"></param>
        /// <returns></returns>
        public bool AllowRead(string bundlePath)
        {
            // Only the shared bundle and paths under UI/Textures/ qualify.
            return bundlePath.Equals(URLConst.SHARED_PATH) || bundlePath.StartsWith("UI/Textures/");
        }
        /// <summary>
        /// 贴图是否已经加载完成
        /// </summary>
        /// <param name="bundlePath"></param>
        /// <returns></returns>
        public bool IsDone(string bundlePath)
        {
            return m_dicTextureDone.ContainsKey(bundlePath);
        }
        /// <summary>
        /// 移除记录
        /// </summary>
        /// <param name="bundlePath">资源</param>
        /// <param name="uiName">UI名</param>
        public void Destory(string bundlePath, string uiName)
        {
            // Ignores calls for pairs that were never registered, so a repeated Destory cannot
            // decrement twice.
            if (!m_listUnion.Contains(uiName + bundlePath))
                return;
            m_listUnion.Remove(uiName + bundlePath);
            // Continuing the example, releasing A leaves X at 1 and returns here. Releasing B
            // reaches 0 and unloads X.
            if (SubResUseCount(bundlePath))
                return;
            DestoryUITexture(bundlePath);
        }

        #region 卸载资源
        /// <summary>
        /// 卸载Ab和贴图
        /// </summary>
        /// <param name="bundlePath"></param>
        public void DestoryUITexture(string bundlePath)
        {
            if (string.IsNullOrEmpty(bundlePath))
                return;

            // When reached through Destory, the count is already 0. This extra decrement goes to
            // -1 and is clamped back to 0.
            SubResUseCount(bundlePath);
            if (m_dicTextureDone.ContainsKey(bundlePath))
            {
                // Paths containing this segment skip the texture unload, but their cache entry is
                // still removed.
                if (bundlePath.IndexOf("UI/Textures/ziyuantiao") == -1)
                    Resources.UnloadAsset(m_dicTextureDone[bundlePath]);
                m_dicTextureDone.Remove(bundlePath);
            }
            // Passes the bundle to ResourceManager whether or not a texture was cached.
            ResourceManager.Instance.DestoryResource(bundlePath, true, true);
        }
        #endregion
        #endregion
    }
}
