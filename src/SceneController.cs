using UnityEngine;
using Engine;
using LuaFramework;

/// <summary>
/// Owns the scene the player is in. EnterMap makes the SceneBase subclass for the scene row's type
/// and loads the scene through SceneLoaderMgr; when it is in, the scene is built (BuildSceneData,
/// BuildSceneRes, SceneLoaded), the entity and input ticks run, and in a battle the room's scene
/// is entered on the battle server (cs_enter_scene), which moves the room on to prepare, ready and
/// play and sends the scene's objects. DestroyCurrentScene takes the scene down again.
/// </summary>
public class SceneController
{
    /// <summary>
    /// Scene type (SceneVo.stype) of the battle scenes that receive projected shadows.
    /// </summary>
    public enum SceneMode
    {
        battle_scene = 52
    }

    /// <summary>
    /// Scene id of the map entered last, 0 after leaving a battle.
    /// </summary>
    public static int currMapId;

    private static SceneController ms_kInstance;

    private SceneBase m_kCurScene;
    private SceneVo m_kSceneVo;
    private PropsProxy m_kPropsProxy;
    private FbCamera m_kFbCamera;
    private bool m_bIsBattle;

    public bool firstLogin = true;
    public bool hasEnterNewbie;

    public static SceneController Instance
    {
        get
        {
            if (ms_kInstance == null)
            {
                ms_kInstance = new SceneController();
                // The scenes' models and effects are pooled in the model cache.
                new IzModelCache();
            }
            return ms_kInstance;
        }
    }

    public static SceneController GetInstance()
    {
        return Instance;
    }

    public SceneBase CurrentScene
    {
        get { return m_kCurScene; }
    }

    public int CurrSceneId
    {
        get { return currMapId; }
    }

    public int SceneType
    {
        get { return m_kSceneVo != null ? m_kSceneVo.stype : 0; }
    }

    /// <summary>
    /// The named props of the current scene object, null before it is loaded.
    /// </summary>
    public PropsProxy CurScenePropsProxy
    {
        get { return m_kPropsProxy; }
    }

    public FbCamera fbCamera
    {
        get { return m_kFbCamera; }
    }

    public bool ExactSync
    {
        get { return m_kCurScene != null && m_kCurScene.ExactSync; }
    }

    /// <summary>
    /// Leaves the current scene and enters map mapId (a row of the scene table). isBattle: the map
    /// is a room's battle, entered on the battle server once loaded; isNewbie: the newbie scene.
    /// An unknown map id is logged and the current scene is kept.
    /// </summary>
    public void EnterMap(int lineId, int mapId, bool isBattle, bool isNewbie, bool isReEnter)
    {
        SceneVo vo = DataEntry.sceneModel.GetSceneVo(mapId);
        if (vo == null)
        {
            Debug.LogError("EnterMap: no scene " + mapId + " in the scene table");
            return;
        }
        DestroyCurrentScene(false);

        currMapId = mapId;
        m_kSceneVo = vo;
        m_bIsBattle = isBattle;
        hasEnterNewbie |= isNewbie;
        GameTools.hasEnterBattle = isBattle;
        DataEntry.roleModel.SceneType = vo.stype;
        AppConst.SCENELOADED = false;

        m_kCurScene = CreateScene(vo.stype);
        m_kCurScene.BuildSceneData(vo);
        Singleton<SceneLoaderMgr>.Instance.Load(mapId, string.Format("Scene{0:D3}", vo.prefabid), OnSceneLoaded, vo.preload.ToArray(), vo.stype, true);
    }

    /// <summary>
    /// Up to 10 a city (0 the login scene), 11 to 50 a PVE scene the client runs, above 50 a PVP
    /// scene the server runs: 52 bounty, 53 melee, 54 resource war.
    /// </summary>
    private static SceneBase CreateScene(int stype)
    {
        switch (stype)
        {
            case 0:
                return new SceneLogin();
            case 52:
                return new ScenePVP3V3();
            case 53:
                return new ScenePVPMelee();
            case 54:
                return new SceneTower5V5();
        }
        if (DataEntry.sceneModel.IsCitySceneByType(stype))
        {
            return new SceneCity();
        }
        if (DataEntry.sceneModel.IsPVESceneByType(stype))
        {
            return new SceneClientCtrl();
        }
        return new SceneServerCtrl();
    }

    private void OnSceneLoaded(GameObject kSceneGO)
    {
        if (kSceneGO == null)
        {
            Debug.LogError("EnterMap: scene " + currMapId + " could not be loaded");
            DestroyCurrentScene(false);
            return;
        }
        // Left again while loading.
        if (m_kCurScene == null)
        {
            Object.Destroy(kSceneGO);
            return;
        }

        // The scene's camera gets the follow camera and the camera effects once.
        Camera kCamera = GameTools.mainCamera;
        if (kCamera != null)
        {
            m_kFbCamera = kCamera.GetComponent<FbCamera>();
            if (m_kFbCamera == null)
            {
                m_kFbCamera = kCamera.gameObject.AddComponent<FbCamera>();
                Singleton<CameraManager.CameraMgr>.Instance.Init();
            }
            UGUIHUDManager.GetInstance().InitHud(kCamera);
        }
        m_kCurScene.fbCamera = m_kFbCamera;
        // The room's objects may come as soon as the scene listens, and they get their HUDs at once,
        // so the scene is built when the HUD canvas asked for above is up.
        SceneBase kScene = m_kCurScene;
        Engine.ResourceManager.Instance.DownLoadBundle(URLConst.GetUI("UGUIHudCanvas"), delegate(object data)
        {
            OnSceneReady(kSceneGO, kScene);
        }, 100);
    }

    private void OnSceneReady(GameObject kSceneGO, SceneBase kScene)
    {
        // Left or replaced meanwhile.
        if (m_kCurScene != kScene)
        {
            Object.Destroy(kSceneGO);
            return;
        }
        m_kPropsProxy = kSceneGO.GetComponent<PropsProxy>();

        m_kCurScene.BuildSceneRes(kSceneGO, m_kSceneVo);
        EntityManager.Instance.Run(true);
        TouchManager.Instance.Run(true);
        KeyManager.Instance.Run(true);
        m_kCurScene.SceneLoaded();
        AppConst.SCENELOADED = true;

        if (m_bIsBattle)
        {
            LuaHelper.GetNetManager().NetBattleClient.C2S_Enter_Scene(AppConst.USERINDEX);
        }
    }

    /// <summary>
    /// Tears the current scene down: input stops, the scene releases its entities and destroys its
    /// object. leaveBattle also clears the battle state (left the room, lost the connection).
    /// </summary>
    public void DestroyCurrentScene(bool leaveBattle)
    {
        if (leaveBattle)
        {
            currMapId = 0;
            GameTools.hasEnterBattle = false;
            AppConst.SCENELOADED = false;
        }
        if (m_kCurScene == null)
        {
            return;
        }
        SceneBase kScene = m_kCurScene;
        m_kCurScene = null;
        m_kSceneVo = null;
        m_kPropsProxy = null;
        SceneLoaderMgr.hasEnterScene = false;
        TouchManager.Instance.Run(false);
        KeyManager.Instance.Run(false);
        kScene.destory();
    }
}
