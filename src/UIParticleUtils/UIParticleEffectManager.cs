/*
 * Renders particle effects into UGUI RawImages through offscreen cameras that draw into
 * RenderTextures. EffectFilmingCrew wraps one pooled camera under a shared "UIEffectGroup" root
 * placed far from the origin. UIParticleEffectManager takes crews from a pool of 10 and reuses the
 * active crew already showing an effect id. It keys both active crews and the RawImage holders
 * using them by the camera's RenderTexture. The effect object is reused, taken from an id-keyed
 * cache, loaded, or supplied by the caller, and parented in front of the camera. RecycleEffect
 * releases one holder, and when none remain, returns the crew and caches its effect;
 * RecycleAllEffects does this for every crew.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UIParticleUtils
{
    /// <summary>
    /// Size and colour for a crew's RenderTexture; a color left at Color.clear selects the crew's
    /// default background.
    /// </summary>
    internal class RenderTextureInfo
    {
        public int Width;
        public int Height;
        public int Depth = 24;
        public RenderTextureFormat Format = RenderTextureFormat.Default;
        public RenderTextureReadWrite ReadWrite;
        public Color color = Color.clear;
    }

    /// <summary>
    /// One pooled offscreen camera that films a single effect object, its Target, into a
    /// RenderTexture; TargetId records which effect id it shows.
    /// </summary>
    [System.Serializable]
    internal class EffectFilmingCrew : IzPoolElement
    {
        private Camera m_kCamera;
        private GameObject m_kFilmingTarget;
        private int m_iTargetId;
        private GameObject filmCrewRoot = null;
        private Vector3 m_vHomePosition;

        /// <summary>
        /// The camera starts inactive and clears to a solid colour, so the background chosen in
        /// InitForUse fills the texture. Its 50-unit far clip keeps the view short.
        /// </summary>
        private GameObject CreateUGUIParticleEffectCamera()
        {
            GameObject effectCameraObj = new GameObject("UGUIParticleEffectCamera");
            
            Camera camera = effectCameraObj.AddComponent<Camera>();
            effectCameraObj.SetActiveExt(false);
            effectCameraObj.layer = LayerName.iEffectLayer;
            camera.clearFlags = CameraClearFlags.Color;

            camera.cullingMask = 1 << effectCameraObj.layer;
            camera.cullingMask |= 1 << LayerName.iModelLayer; // UI相机渲染模型层
            camera.cullingMask |= 1 << LayerName.iGroundLayer; // UI摄像机渲染地面层
            camera.cullingMask |= 1 << LayerName.iNPCLayer; // 允许NPC模型参与渲染

            camera.farClipPlane = 50f;
            camera.fieldOfView = 45;

            effectCameraObj.ResetAll();

            return effectCameraObj;
        }

        public void InitData(object param = null)
        {
            // Expects the shared root as param; the camera is parented to it before being placed.
            filmCrewRoot = param as GameObject;
            GameObject cameraObj = CreateUGUIParticleEffectCamera();
            cameraObj.transform.SetParentExt(filmCrewRoot.transform);
            m_kCamera = cameraObj.GetComponent<Camera>();
            // childCount already includes this camera, so with only crew cameras under the root
            // the first sits at x 1000 and the next at 2000. That spacing is far beyond the
            // 50-unit far clip, so no camera sees another's effect.
            m_kCamera.gameObject.transform.localPosition = new Vector3(filmCrewRoot.transform.childCount * 1000, 0, 0);
            m_vHomePosition = m_kCamera.gameObject.transform.localPosition;
        }

        public void InitForUse(object param = null)
        {
            // Without an info object the camera is left unchanged and not activated.
            RenderTextureInfo info = param as RenderTextureInfo;
            if (info == null) { return; }
            RenderTexture texture = m_kCamera.targetTexture;
            // A texture of the same size is reused; otherwise the old one is released and a new
            // one is made with the requested depth.
            if (texture == null || texture.width != info.Width || texture.height != info.Height)
            {
                if (texture != null)
                {
                    texture.Release();
                }
                texture = new RenderTexture(info.Width, info.Height, info.Depth);
                texture.filterMode = FilterMode.Trilinear;
            }
            m_kCamera.targetTexture = texture;
            // AttachEffect leaves color clear and gets the tinted, nearly transparent background;
            // AttachEffectWithInstance asks for black.
            if (info.color != Color.clear)
            {
                m_kCamera.backgroundColor = info.color;
            }
            else
            {
                m_kCamera.backgroundColor = new Color(0.847f, 0.596f, 0.4745f, 0.02f);
                // background color is the same as model preview to make particle seem as if partially covered
            }
            m_kCamera.gameObject.SetActiveExt(true); // ensure camera active
            
        }

        /// <summary>
        /// Hides the target and drops the reference, but does not destroy the target. The camera is
        /// moved back to the offset it was given in InitData.
        /// </summary>
        public void Clear()
        {
            if (m_kFilmingTarget != null)
            {
                m_kFilmingTarget.SetActiveExt(false);
            }
            m_kFilmingTarget = null;
            m_kCamera.gameObject.transform.localPosition = m_vHomePosition;
            m_kCamera.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
            m_kCamera.gameObject.SetActiveExt(false);
        }

        public void Recycle()
        {
        }

        public void Destroy()
        {
            if (m_kCamera != null) { GameObjectExt.Destroy(m_kCamera); }
        }

        public Camera camera
        {
            get { return m_kCamera; }
        }
        
        public GameObject Target
        {
            get { return m_kFilmingTarget; }
            set { m_kFilmingTarget = value; }
        }

        /// <summary>
        /// GetEffectFilmCrew matches active crews on this id.
        /// </summary>
        public int TargetId
        {
            get { return m_iTargetId; }
            set
            {
                m_iTargetId = value;
            }
        }
    }
}


public class UIParticleEffectManager
{
    private static readonly int m_iPoolSize = 10; // the number of pooled cameras in the manager
    public delegate string GetPathFunc(int id );
    public delegate void ResourcesLoaded(GameObject filmTarget, object param = null);
	

    public UIParticleEffectManager()
    {
        if (m_kInstance == null)
        {
            // Only the first construction builds state and registers itself. A later direct
            // construction just logs an error and keeps null fields, so callers go through
            // GetInstance.
            m_dictActiveCamera = new Dictionary<RenderTexture, UIParticleUtils.EffectFilmingCrew>(m_iPoolSize);
            m_dictUsersOfFilmCrew = new Dictionary<RenderTexture, HashSet<GameObject>>(m_iPoolSize);
            m_cacheFilmingTarget = new IzObjectCache<int, GameObject>(m_iPoolSize * 2);
            UIParticleUtils.RenderTextureInfo defaultInfo = new UIParticleUtils.RenderTextureInfo();
            defaultInfo.Width = 100;
            defaultInfo.Height = 100;
            defaultInfo.Depth = 1;

            this.m_kEffectGroup = new GameObject();
            m_kEffectGroup.name = "UIEffectGroup";
            // The group is parked far from the origin and kept across scene loads, so pooled
            // cameras and their effects outlive scene changes.
            m_kEffectGroup.transform.position = new Vector3(-1000, -1000, -1000);

            Object.DontDestroyOnLoad(m_kEffectGroup);
            
            this.m_kFilmingCrew = new IzObjectPool<UIParticleUtils.EffectFilmingCrew>(m_iPoolSize,m_kEffectGroup);
			
            m_kInstance = this;
        }
        else
        {
            Logger.LogError("UIParticleEffectManager is a singleton!");
        }
    }

    public static UIParticleEffectManager GetInstance()
    {
        // The constructor stores itself in m_kInstance, so the new object needs no variable here.
        if (m_kInstance == null) { new UIParticleEffectManager(); }
        return m_kInstance;
    }

    private static string DefaultGetPathFunc(int effectId)
    {
        return URLConst.GetUIParticleEffect(effectId);
    }
    /// <summary>
    /// attach target to the RawImage
    /// </summary>
    /// <param name="target"> game object who contains a UGUI RawImage component </param>
    /// <param name="callback"> 提供用于初始化目标参数的回调函数 </param>
    /// <param name="param">外部参数</param>
    /// <param name="effectPath"> 外部提供的特效路径 </param>
    public void AttachEffect(int effectId, GameObject target, ResourcesLoaded callback = null, object param = null, string effectPath = "",bool doNotUseCache = false )
    {
        // The texture size comes from the target's rect truncated to integers, so 256.7 x 128.2
        // gives 256 x 128. An already active crew for effectId is reused with its current texture,
        // so later users of an id share the first user's resolution.
        UIParticleUtils.RenderTextureInfo info = new UIParticleUtils.RenderTextureInfo();
        Rect rect = target.GetComponent<RectTransform>().rect;
        info.Width = (int)rect.width;
        info.Height = (int)rect.height;
        // create filming target

        RawImage effectImage = target.GetComponent<RawImage>();
        if (effectImage == null)
        {
            Logger.LogError("Not a Valid Effect Container");
        }
        // Get effect film crew
        UIParticleUtils.EffectFilmingCrew filmingCrew = GetEffectFilmCrew(effectId);  
        if (filmingCrew == null)
        {

            filmingCrew = m_kFilmingCrew.FetchObject(info);
            // Active crews are keyed by their texture, which RecycleEffect later reads back from
            // the RawImage.
            m_dictActiveCamera.Add(filmingCrew.camera.targetTexture, filmingCrew);
        }
        filmingCrew.TargetId = effectId;
        // calculate users of cameras
        effectImage.texture = filmingCrew.camera.targetTexture;
        // Users are kept in a set, so attaching the same target twice counts once and one
        // RecycleEffect releases it.
        if (m_dictUsersOfFilmCrew.ContainsKey(filmingCrew.camera.targetTexture))
        {
            if (m_dictUsersOfFilmCrew[filmingCrew.camera.targetTexture] == null) { m_dictUsersOfFilmCrew[filmingCrew.camera.targetTexture] = new HashSet<GameObject>(); }
        }
        else
        {
            m_dictUsersOfFilmCrew.Add(filmingCrew.camera.targetTexture, new HashSet<GameObject>());
        }
        m_dictUsersOfFilmCrew[filmingCrew.camera.targetTexture].Add(target);

        GameObject effect = null;
        // The effect already on the camera is reused first, then one cached under this id unless
        // doNotUseCache is set.
        if (filmingCrew.Target != null)        {
           effect = filmingCrew.Target;
        }
        else if (!doNotUseCache) // try to pull cached effect
        {
            // The cache can return null; then Target stays null and the effect is loaded below.
            effect = m_cacheFilmingTarget.GetObject(effectId); 
            filmingCrew.Target = effect;
        }

        // Loads when no effect was found.
        if (effect == null)
        {
            string sUrl = URLConst.GetUIParticleEffect(effectId);
            // An empty effectPath keeps the default URL for the id; any other value replaces it.
            if(effectPath.CompareTo(string.Empty) == 0)
            {
                sUrl = URLConst.GetUIParticleEffect(effectId);
            }
            else
            {
                sUrl = effectPath;
            }
            // Runs once the model is loaded. It puts the effect 10 units ahead of the camera,
            // inside its far clip, and hands the caller's param to the callback.
            IzModelCache.ON_MODEL_LOADED OnModelLoaded = delegate(GameObject kGO, object callbackParam)
            {
                GameObject mapEffect = kGO;
                filmingCrew.Target = mapEffect;
                mapEffect.transform.SetParentExt(filmingCrew.camera.transform);
                mapEffect.transform.localPosition = new Vector3(0, 0, 10);
                mapEffect.SetActiveExt(true); // ensure effect active
                if (callback != null)
                {
                    callback(mapEffect, param);
                }
            };
            IzModelCache.ms_kSig.GetModel(sUrl, OnModelLoaded, null, 100);
        }
        else
        {
            // A reused or cached effect is moved under this crew's camera and reactivated; its
            // local position is not reset here.
            effect.transform.SetParentExt(filmingCrew.camera.transform);
            effect.SetActiveExt(true); // ensure effect active
            if (callback != null)
            {
                callback(effect,param);
            }
        }
    }

    /// <summary>
    /// Differs from AttachEffect in four ways: a black background, no cache lookup, the caller's
    /// instance used when the crew has no target, and the crew's camera passed to the callback
    /// instead of param.
    /// </summary>
    public void AttachEffectWithInstance(int effectId, GameObject target, GameObject effectInstance, ResourcesLoaded callback = null,object param = null)
    {
        UIParticleUtils.RenderTextureInfo info = new UIParticleUtils.RenderTextureInfo();
        Rect rect = target.GetComponent<RectTransform>().rect;
        info.Width = (int)rect.width;
        info.Height = (int)rect.height;
        info.color = Color.black;
        
        // create filming target

        RawImage effectImage = target.GetComponent<RawImage>();
        if (effectImage == null)
        {
            Logger.LogError("Not a Valid Effect Container");
        }
        // Get effect film crew
        UIParticleUtils.EffectFilmingCrew filmingCrew = GetEffectFilmCrew(effectId);
        if (filmingCrew == null)
        {
            
            filmingCrew = m_kFilmingCrew.FetchObject(info);
            m_dictActiveCamera.Add(filmingCrew.camera.targetTexture, filmingCrew);
        }
        filmingCrew.TargetId = effectId;
        // calculate users of cameras
        effectImage.texture = filmingCrew.camera.targetTexture;
        if (m_dictUsersOfFilmCrew.ContainsKey(filmingCrew.camera.targetTexture))
        {
            if (m_dictUsersOfFilmCrew[filmingCrew.camera.targetTexture] == null) { m_dictUsersOfFilmCrew[filmingCrew.camera.targetTexture] = new HashSet<GameObject>(); }
        }
        else
        {
            m_dictUsersOfFilmCrew.Add(filmingCrew.camera.targetTexture, new HashSet<GameObject>());
        }
        m_dictUsersOfFilmCrew[filmingCrew.camera.targetTexture].Add(target);

        GameObject effect = null;
        if (filmingCrew.Target != null)
        {
            effect = filmingCrew.Target;
        }
        else // try to pull cached effect
        {
            filmingCrew.Target = effect;
        }

        if (effect == null)
        {
            if (effectInstance != null)
            {
                filmingCrew.Target = effectInstance;
                effectInstance.SetActiveExt(false);
                
                effectInstance.transform.SetParentExt(filmingCrew.camera.transform);
                effectInstance.transform.localPosition = new Vector3(0, 0, 10);
                // Clearing the parent keeps the world position in Unity, so the instance stays in
                // front of the camera without being its child.
                effectInstance.transform.parent = null;
                effectInstance.SetActiveExt(true); // ensure effect active
                if (callback != null)
                {
                    callback(effectInstance, filmingCrew.camera);
                }

            }
        }
        else
        {
            effect.transform.SetParentExt(filmingCrew.camera.transform);
            effect.SetActiveExt(true); // ensure effect active
            if (callback != null)
            {
                callback(effect,filmingCrew.camera);
            }
        }
    }

    /// <summary>
    /// obj must be a target given to an Attach method, since its RawImage texture keys both
    /// dictionaries. A target with no texture, such as one already recycled, returns at once.
    /// </summary>
    public void RecycleEffect(GameObject obj, bool targetCache = true)
    {
        RawImage effectImage = obj.GetComponent<RawImage>();
        if (effectImage == null || effectImage.texture == null) { return; }
        RenderTexture texture = effectImage.texture as RenderTexture;
        effectImage.texture = null;
        // record effect
        UIParticleUtils.EffectFilmingCrew recCamera = m_dictActiveCamera[texture];
        m_dictUsersOfFilmCrew[texture].Remove(obj);
        // Only when the last user leaves is the crew returned and removed, with its effect cached
        // under TargetId if targetCache is true.
        if (m_dictUsersOfFilmCrew[texture].Count == 0)
        {
            GameObject recycledTarget = null;
            if (recCamera.Target != null && targetCache)
            { 
                recycledTarget = m_cacheFilmingTarget.PushIntoCache(recCamera.TargetId, recCamera.Target); 
            }
            m_kFilmingCrew.ReturnObject(recCamera);
            m_dictActiveCamera.Remove(texture);
            if (recycledTarget != null)
            {
                // The object handed back by PushIntoCache is destroyed unless it is the player's
                // own game object.
                if (UtilsExtends.m_kPlayer == null || UtilsExtends.m_kPlayer.gameObject == null || !UtilsExtends.m_kPlayer.gameObject.Equals(recycledTarget))
                {
                    recycledTarget.Destroy();
                }
           
            }
            m_dictUsersOfFilmCrew.Remove(texture);
        }
    }

    /// <summary>
    /// Releases every active crew whatever its users. The users dictionary is emptied only after
    /// the loop, because removing entries while enumerating it would throw.
    /// </summary>
    public void RecycleAllEffects()
    {
        foreach (KeyValuePair<RenderTexture, HashSet<GameObject>> Items in m_dictUsersOfFilmCrew)
        {
            RenderTexture key = Items.Key;
            HashSet<GameObject> set = Items.Value;
            
            using (HashSet<GameObject>.Enumerator enumerator2 = set.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    GameObject current = enumerator2.Current;
                        RawImage effectImage = current.GetComponent<RawImage>();
                        if (effectImage == null || effectImage.texture == null) { continue; }
                        effectImage.texture = null;
                    }
                }
            UIParticleUtils.EffectFilmingCrew recCamera = m_dictActiveCamera[key];
            set.Clear();
            GameObject recycledTarget = null;
            if (recCamera.Target != null)
            {
                recycledTarget = m_cacheFilmingTarget.PushIntoCache(recCamera.TargetId, recCamera.Target);
            }
            m_kFilmingCrew.ReturnObject(recCamera);
            if (recycledTarget != null)
            {
                recycledTarget.Destroy();
            }
            m_dictActiveCamera.Remove(key);
        }
        m_dictUsersOfFilmCrew.Clear();
    }

    /// <summary>
    /// Linear scan of active crews that returns the first whose TargetId matches, or null.
    /// </summary>
    private UIParticleUtils.EffectFilmingCrew GetEffectFilmCrew(int effectId)
    {
        foreach (KeyValuePair<RenderTexture, UIParticleUtils.EffectFilmingCrew> pairs in m_dictActiveCamera)
        {
            if (pairs.Value.TargetId == effectId) { return pairs.Value; }
        }
        return null; 
    }

    IzObjectPool<UIParticleUtils.EffectFilmingCrew> m_kFilmingCrew;

    /// <summary>
    /// Both dictionaries share the RenderTexture key; one maps it to its crew and the other to the
    /// RawImage holders showing it.
    /// </summary>
    Dictionary<RenderTexture, UIParticleUtils.EffectFilmingCrew> m_dictActiveCamera;
	Dictionary<RenderTexture, HashSet<GameObject>> m_dictUsersOfFilmCrew;
	/// <summary>
	/// Holds effects of released crews, keyed by effect id, with room for twice the pool size.
	/// </summary>
	IzObjectCache<int, GameObject> m_cacheFilmingTarget;
	private static UIParticleEffectManager m_kInstance;
    GameObject m_kEffectGroup;
}
