/*
 * Central singleton for the main camera and its effects. It finds Camera.main on first use and
 * caches components on it. Init adds the bloom, grayscale and hit overlay components, then turns
 * post effects off. A separate depth camera, built by SetUpDepthCamera, follows the main camera
 * and draws the scene layer into a screen-sized texture when RenderDepth is called. The motion
 * blur and off-screen toggles switch that camera off once motion blur is off. Shakes, recoil,
 * tweens and the boss reveal are handed to the FbCamera controller, either from a packed string or
 * from scripted sequences.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace CameraManager
{
    public class CameraMgr : Singleton<CameraMgr>
    {
        /// <summary>
        /// Cached from Camera.main by MainCamera. Unity's overloaded null check also becomes true
        /// after the camera is destroyed, so a replacement camera is fetched again then.
        /// </summary>
        private Camera m_MainCam = null;
        private Transform m_CameraTans = null;
        private FbCamera m_CameraCtrl;

        private PostEffect.IAmHit m_IAmHit;
        //黑白效果
        private PostEffect.BlackAndWhite m_BlackAndWhite;
        //bloom效果
        private MobileBloom m_Bloom;

        /// <summary>
        /// Records whether bloom is meant to be on. SetPlayerState reads it so that state changes
        /// don't turn bloom back on while post effects are off.
        /// </summary>
        private bool m_bPostEffectOn = true;
        /// <summary>
        /// Assumed active at start. MainCamOn only calls SetActiveExt when the requested value
        /// differs from this.
        /// </summary>
        private bool m_bMainCamOn = true;
        private bool m_bDepthCamOn = false;
        private Camera m_DepthCam;
        private Transform m_DepthCamTrans;
        /// <summary>
        /// Screen-sized target of the depth camera with a 24-bit depth buffer. It is null whenever
        /// DepthCamOn has been set false.
        /// </summary>
        private RenderTexture m_DepthBuffer;
        MotionBlurMgr m_motionBlurMgr;
        OffScreenRenderingMgr m_offScreenRenderingMgr;
        ShadowCasterMgr m_shadowCasterMgr;
        SceneEffectMgr m_sceneEffectMgr;
        Updater m_updater;
        Shader m_depthRenderer;
        string m_tag;
        int m_iMainCamCullingMask;

        public CameraMgr()
        {
            m_motionBlurMgr = new MotionBlurMgr();
            m_sceneEffectMgr = new SceneEffectMgr();
        }

        /// <summary>
        /// Timing used by BossShowUp. Step1Time is the length of the turn and focus tweens toward
        /// the boss (the default 0 snaps at once). DelayTime is how long the camera holds on the
        /// boss. Step2Time is the length of the turn back.
        /// </summary>
        float m_fStep1 = 0;
            
        public float Step1Time { get { return m_fStep1; } set { m_fStep1 = value; } }

        float m_fDelay = 0.5f;

        public float DelayTime { get { return m_fDelay; } set { m_fDelay = value; } }

        float m_fStep2 = 1.0f;

        public float Step2Time { get { return m_fStep2; } set { m_fStep2 = value; } }

        /// <summary>
        /// Requires Camera.main to exist, since every component is added to it. The grayscale and
        /// hit overlays are disabled and bloom is switched off, so all post effects start off until
        /// PostEffectOn is set true.
        /// </summary>
        public void Init()
        {
            m_motionBlurMgr.SetUpMotionBlur();
            m_sceneEffectMgr.SetUp();

            //警用bloom
            m_Bloom = MainCamera.gameObject.AddComponent<MobileBloom>();
            //警用黑白效果
            MainCamera.gameObject.AddComponent<PostEffect.BlackAndWhite>();
            // The BlackAndWhite getter finds the component just added and caches it for later
            // calls.
            BlackAndWhite.enabled = false;
            //警用画面选中的效果
            MainCamera.gameObject.AddComponent<PostEffect.IAmHit>();
            // The hit overlay starts fully transparent and disabled. SetHpEffect and BeingShot
            // drive it later.
            IAmHit.AlphaAdjust = 0;
            IAmHit.enabled = false;
            ShutDownPostEffect();
        }

        public void Refresh()
        {
        }
        /// <summary>
        /// 关闭所有效果，跳过场景前调用
        /// </summary>
        private void ShutDownPostEffect()
        {
            m_bPostEffectOn = false;
            Bloom.enabled = false;
        }
        /// <summary>
        /// 开始进入场景时调用
        /// </summary>
        private void TurnOnPostEffect()
        {
            m_bPostEffectOn = true;
            Bloom.enabled = true;
        }
        /// <summary>
        /// 后处理效果(BloomEffect灰度等开关)
        /// </summary>
        public bool PostEffectOn
        {
            get { return m_bPostEffectOn; }
            // Only bloom is toggled here. The grayscale and hit overlays keep their own enabled
            // state.
            set
            {
                if (value == true) TurnOnPostEffect(); else ShutDownPostEffect();
            }
        }
        /// <summary>
        /// 残影效果开关
        /// </summary>
        public bool MotionBlurOn
        {
            get { return m_motionBlurMgr.MotionBlurOn; }
            set
            {
                m_motionBlurMgr.MotionBlurOn = value;
                // When the motion blur manager reports motion blur off, DepthCamShouldBeOff is
                // true, so the depth camera and its texture are released.
                if (!value && DepthCamShouldBeOff)
                    DepthCamOn = false;
            }
        }
        /// <summary>
        /// 主摄像机开关
        /// </summary>
        public bool MainCamOn
        {
            get { return m_bMainCamOn; }
            set
            {
                if (m_bMainCamOn == value)
                    return;
                MainCamera.gameObject.SetActiveExt(value);
                m_bMainCamOn = value;
            }
        }
        /// <summary>
        /// 离屏渲染效果开关
        /// </summary>
        public bool OffScreenRenderingOn
        {
            get { return m_offScreenRenderingMgr.CamOn; }
            set
            {
                m_offScreenRenderingMgr.CamOn = value;
                // Switching off-screen rendering off releases the depth camera unless motion blur
                // is still on.
                if (!value && DepthCamShouldBeOff)
                    DepthCamOn = false;
            }
        }
        /// <summary>
        /// 深度相机开关
        /// </summary>
        public bool DepthCamOn
        {
            get { return m_bDepthCamOn; }
            set
            {
                // Requires SetUpDepthCamera to have run, since m_DepthCam is used directly.
                // Enabling resyncs clip planes and field of view with the main camera, limits
                // culling to the scene layer and allocates a fresh screen-sized target.
                if (value)
                {
                    ResetDepthCameraParam();
                    m_DepthCam.cullingMask = 1 << LayerName.iSceneLayer;
                    m_DepthBuffer = new RenderTexture(Screen.width, Screen.height, 24);
                    m_DepthCam.targetTexture = m_DepthBuffer;
                }
                else
                {
                    // A zero culling mask makes the camera draw no objects. The target is released
                    // and dropped, so DepthTexture returns null.
                    m_DepthCam.cullingMask = 0;
                    if (m_DepthBuffer != null)
                        m_DepthBuffer.Release();
                    m_DepthCam.targetTexture = null;
                    m_DepthBuffer = null;
                }
                m_bDepthCamOn = value;
            }
        }
        /// <summary>
        /// 主相机接口
        /// </summary>
        public Camera MainCamera
        {
            get
            {
                if (m_MainCam == null)
                    m_MainCam = Camera.main;
                // The Updater is added once per camera instance. If the camera is replaced, the
                // destroyed component compares equal to null and a new one is added to the new
                // camera.
                if (m_updater == null && m_MainCam != null)
                    m_updater =m_MainCam.gameObject.AddComponent<Updater>();
                return m_MainCam;
            }
        }

        public Updater MainCamUpdater
        {
            get
            {
                // Reading MainCamera may create m_updater as a side effect, so the field is read
                // again after it. With no main camera the result is null.
                if (m_updater == null)
                    return MainCamera ? m_updater : null;
                return m_updater;
            }
        }

        public Camera DepthCamera
        {
            get
            {
                return m_DepthCam;
            }
        }

        /// <summary>
        /// 相机控制模块接口
        /// </summary>
        public FbCamera CameraCtrl
        {
            get
            {
                // Fetched from the scene controller on first use and cached afterwards.
                if (m_CameraCtrl == null)
                    m_CameraCtrl = SceneController.Instance.fbCamera;

                return m_CameraCtrl;
            }
        }

        public Transform CameraTrans
        {
            get
            {
                if (m_CameraTans == null && MainCamera != null)
                    m_CameraTans = MainCamera.gameObject.transform;
                return m_CameraTans;
            }
        }

        public Transform DepthCamTrans
        {
            get
            {
                // Normally already set by SetUpDepthCamera. This fallback needs m_DepthCam to
                // exist.
                if (m_DepthCamTrans == null)
                    m_DepthCamTrans = DepthCamera.gameObject.transform;
                return m_DepthCamTrans;
            }
        }

        public RenderTexture DepthTexture
        {
            get { return m_DepthBuffer; }
        }

        public PostEffect.IAmHit IAmHit
        {
            get
            {
                // Looked up on the main camera on first use. Init adds the component that this
                // getter and the two below find.
                if (m_IAmHit == null)
                    m_IAmHit = MainCamera.gameObject.GetComponent<PostEffect.IAmHit>();
                return m_IAmHit;
            }
        }

        public PostEffect.BlackAndWhite BlackAndWhite
        {
            get
            {
                if (m_BlackAndWhite == null)
                    m_BlackAndWhite = MainCamera.gameObject.GetComponent<PostEffect.BlackAndWhite>();
                return m_BlackAndWhite;
            }
        }


        public MobileBloom Bloom
        {
            get
            {
                if (m_Bloom == null)
                    m_Bloom = MainCamera.gameObject.GetComponent<MobileBloom>();
                return m_Bloom;
            }
        }
        /// <summary>
        /// 给MainCamera添加用于模糊的深度相机
        /// </summary>
        public void SetUpDepthCamera()
        {
            // Builds a standalone camera object that survives scene loads. Its Camera component is
            // disabled, so it only draws when RenderDepth renders it explicitly. The DepthCamera
            // component copies the main camera's pose every frame. Empty pixels are cleared to
            // opaque white.
            GameObject depthCameraGO = new GameObject();
            depthCameraGO.name = "DepthCamera";
            m_DepthCam = depthCameraGO.AddComponent<Camera>();
            m_DepthCam.backgroundColor = new Color(1, 1, 1, 1);
            m_DepthCamTrans = depthCameraGO.transform;
            ResetDepthCameraParam();
            m_DepthCam.enabled = false;
            m_DepthBuffer = new RenderTexture(Screen.width, Screen.height, 24);
            m_DepthCam.targetTexture = m_DepthBuffer;
            depthCameraGO.AddComponent<DepthCamera>();
            GameObject.DontDestroyOnLoad(depthCameraGO);
            m_depthRenderer = Shaders.Find("Custom/DepthRenderer");
            // This releases the buffer allocated above, so setup ends with the depth camera off
            // and without a target. Setting DepthCamOn true allocates a new one.
            DepthCamOn = false;
        }

        public void ResetDepthCameraParam()
        {
            // Copies the main camera's projection so that depth drawn from the same pose matches
            // the main image.
            DepthCamera.nearClipPlane = MainCamera.nearClipPlane;
            DepthCamera.farClipPlane = MainCamera.farClipPlane;
            DepthCamera.fieldOfView = MainCamera.fieldOfView;
        }

        public void RenderDepth()
        {
            // With a null replacement tag, Unity draws every visible object with the depth shader,
            // into whatever target DepthCamOn last set.
            DepthCamera.RenderWithShader(m_depthRenderer, null);
        }

        bool DepthCamShouldBeOff
        {
            get
            {
                // Only motion blur keeps the depth camera in use.
                bool should = true;
                if (MotionBlurOn)
                    should = false;
                return should;
            }
        }

        public OffScreenRenderingMgr OffScreenMgr { get { return m_offScreenRenderingMgr; } }

        public ShadowCasterMgr ShadowMgr { get { return m_shadowCasterMgr; } }

        public SceneEffectMgr SceneEffectMgr { get { return m_sceneEffectMgr; } }

        /// <summary>
        /// Plays a boss reveal. Input is paused, and the camera turns toward the boss's facing and
        /// shifts focus onto it over Step1Time. It holds on the boss for DelayTime, then restores
        /// the saved focus offset and turns back to the saved angle over Step2Time. Both Step1
        /// tweens start together, and only the focus tween's completion drives the later steps.
        /// </summary>
        public void BossShowUp(EntityBase boss)
        {
            // Input stays paused until the delayed step resumes it. MoveStop only halts the
            // current move.
            TouchManager.Instance.Pause();
            EntityMainRole.Instance.MoveStop(true);
            // The boss rotation, the current angle and the head-up offset are captured now, so the
            // later callbacks return the camera to where it started.
            Quaternion rotation = boss.transform.rotation;
            // Offset from the main role to the boss, raised by the default focus height. The focus
            // point moves onto the boss while the role is still the focus target.
            Vector3 vec3Offset = boss.position - EntityMainRole.Instance.position;
            vec3Offset += new Vector3(0, CameraCtrl.DefaultFocusOffset.y, 0);
            float curHoriAngle = CameraCtrl.HorizontalAngle;
            Vector3 curOffset = CameraCtrl.m_vec3HeadUp;
            CameraCtrl.FocusPointOffsetTweening(vec3Offset, Step1Time, delegate(object param)
            {
                Vector3 offsetTmp = Vector3.zero;
                if (boss.BoneTrans != null)
                {
                    offsetTmp = boss.position - boss.BoneTrans.position;
                }
                // A zero-duration tween snaps the offset to the default plus the bone-to-root
                // vector. Following the bone, the camera first frames the boss's root, then moves
                // with the bone while the focus target is the boss.
                CameraCtrl.FocusPointOffsetTweening(CameraCtrl.DefaultFocusOffset + offsetTmp, 0, null);

                EntityMainRole.Instance.Scene.focusTarget = boss;
                CameraCtrl.followingType = FOLLOWING_TYPE.BODY;
                CameraCtrl.CurrentFocusPointToTargetPointImmediately();

                Utils.DelayCall(DelayTime, (object delayParam) =>
                {
                    // Restores the offset captured before the reveal over 0.1 s, then hands focus,
                    // input and entity following back to the main role.
                    CameraCtrl.FocusPointOffsetTweening(curOffset, 0.1f, null);

                    EntityMainRole.Instance.Scene.focusTarget = EntityMainRole.Instance;

                    TouchManager.Instance.Resume();
                    CameraCtrl.followingType = FOLLOWING_TYPE.ENTITY;
                    CameraCtrl.HorizontalAngleTweening(curHoriAngle, Step2Time, null);

                });
            });

            // The target angle is 450 minus the boss yaw. The branch is the same as subtracting
            // 360 and runs when the result is more than 180 above the default. Example with a
            // default of 90: yaw 45 gives 405, and 405 - 90 = 315 > 180, so angle = 90 - (360 -
            // 315) = 45. Yaw 270 gives 180, which is kept.
            float angle = 360 - rotation.eulerAngles.y + 90;
            if (angle - CameraCtrl.DefaultHorizontalAngle > 180)
            {
                angle = CameraCtrl.DefaultHorizontalAngle - (360 - (angle - CameraCtrl.DefaultHorizontalAngle));
            }
            CameraCtrl.HorizontalAngleTweening(angle, Step1Time, null);


        }

        /// <summary>
        /// Focuses the scene on the given entity for a fixed three seconds, then returns focus to
        /// the main role and runs the optional callback.
        /// </summary>
        public void completeTranslation(EntityBase baseEnt, Action callback = null)
        {
            EntityMainRole.Instance.Scene.focusTarget = baseEnt;
            Utils.DelayCall(3f,delegate(object delayParam) 
            {
                EntityMainRole.Instance.Scene.focusTarget = EntityMainRole.Instance;
                if (callback != null)
                    callback();
            });
        }

        public void MissionComplete(EntityBase boss)
        {

        }
        /// <summary>
        /// 相机特效接口
        /// </summary>
        /// <param name="param">振动参数1，2，3，动作4参数各自分隔，多特效连续用|分隔，子参数用，分隔</param>
        public void AddPhysEffect(string param, FbCamera.STATE_TWEENING_CALLBACK callback = null, object callbackParam = null)
        {
            // The first '|' segment lists comma-separated effect ids, and each later segment holds
            // one effect's parameters in the same order. If the counts differ, nothing is applied.
            // Example: "1,4|random,2,0.5,0,1|0,1,0,0.3" gives id 1 a random direction, 2, 0.5,
            // action time 0 and duration 1. It gives id 4 a tween of the focus offset to (0,1,0)
            // over 0.3 s.
            string[] SingleEffectParams = param.Split('|');
            string[] effectIds = SingleEffectParams[0].Split(',');
            if (SingleEffectParams.Length - 1 != effectIds.Length) return;
            for (int i = 0; i < effectIds.Length; i++)
            {
                string[] effectParams = SingleEffectParams[i + 1].Split(',');
                // int.Parse throws on a non-numeric id, which stops the remaining effects. The
                // same callback is handed to every effect.
                ConstructPhysEffectParamsAndApply(int.Parse(effectIds[i]), effectParams, callback, callbackParam);
            }

        }

        /// <summary>
        /// Full parameter count per effect id. For ids 1 to 3 the 'random' form replaces the three
        /// direction values with one word, giving two fewer.
        /// </summary>
        int PhysEffectParamCounter(int effectId)
        {
            switch (effectId)
            {
                case 1:
                    return 7;
                case 2:
                    return 7;
                case 3:
                    return 6;
                case 4:
                    return 4;
                default:
                    return 2;
            }
        }

        void ConstructPhysEffectParamsAndApply(int effectId,string[] effectParams, FbCamera.STATE_TWEENING_CALLBACK callback = null, object callbackParam = null)
        {
            // Ids 1 to 3 must have either their full count or two fewer (the 'random' form). Other
            // ids are not length-checked here, and an id outside 1 to 8 parses nothing and applies
            // nothing.
            if (PhysEffectParamCounter(effectId) >= 6 && (PhysEffectParamCounter(effectId) - 2 != effectParams.Length && PhysEffectParamCounter(effectId) != effectParams.Length))
                return;
            Vector3 vec3Normalize = Vector3.zero;
            Vector3 offset = Vector3.zero;
            float omegaAndPower = 0, amplitudeAndSigma = 0, actionTime = 0, duration=0, targetValue = 0;
            if (effectId == 1 || effectId == 2)
            {
                // An explicit direction is used as parsed, without normalizing. The random one is
                // normalized, and its components are all non-negative.
                if (effectParams[0] != "random")
                {
                    // Guards the explicit form, because the shared check above also lets the
                    // shorter list through.
                    if (effectParams.Length != 7) return;
                    vec3Normalize = new Vector3(float.Parse(effectParams[0], CultureInfo.InvariantCulture),
                       float.Parse(effectParams[1], CultureInfo.InvariantCulture),
                       float.Parse(effectParams[2], CultureInfo.InvariantCulture));
                    omegaAndPower = float.Parse(effectParams[3], CultureInfo.InvariantCulture);
                    amplitudeAndSigma = float.Parse(effectParams[4], CultureInfo.InvariantCulture);
                    actionTime = float.Parse(effectParams[5], CultureInfo.InvariantCulture);
                    duration = float.Parse(effectParams[6], CultureInfo.InvariantCulture);
                }
                else
                {
                    vec3Normalize = new Vector3(UnityEngine.Random.Range(0f, 1f),
                           UnityEngine.Random.Range(0f, 1f),
                           UnityEngine.Random.Range(0f, 1f));
                    vec3Normalize.Normalize();
                    omegaAndPower = float.Parse(effectParams[1], CultureInfo.InvariantCulture);
                    amplitudeAndSigma = float.Parse(effectParams[2], CultureInfo.InvariantCulture);
                    actionTime = float.Parse(effectParams[3], CultureInfo.InvariantCulture);
                    duration = float.Parse(effectParams[4], CultureInfo.InvariantCulture);
                }
            }
            else if (effectId == 3)
            {
                if (effectParams[0] != "random")
                {
                    if (effectParams.Length != 6) return;
                    vec3Normalize = new Vector3(float.Parse(effectParams[0], CultureInfo.InvariantCulture),
                       float.Parse(effectParams[1], CultureInfo.InvariantCulture),
                       float.Parse(effectParams[2], CultureInfo.InvariantCulture));
                    omegaAndPower = float.Parse(effectParams[3], CultureInfo.InvariantCulture);
                    amplitudeAndSigma = float.Parse(effectParams[4], CultureInfo.InvariantCulture);
                    duration = float.Parse(effectParams[5], CultureInfo.InvariantCulture);
                }
                else
                {
                    vec3Normalize = new Vector3(UnityEngine.Random.Range(0f, 1f),
                           UnityEngine.Random.Range(0f, 1f),
                           UnityEngine.Random.Range(0f, 1f));
                    vec3Normalize.Normalize();
                    omegaAndPower = float.Parse(effectParams[1], CultureInfo.InvariantCulture);
                    amplitudeAndSigma = float.Parse(effectParams[2], CultureInfo.InvariantCulture);
                    duration = float.Parse(effectParams[3], CultureInfo.InvariantCulture);
                }
            }
            else if (effectId == 4)
            {
                // Effect 4 needs at least four entries: offset x, y, z and the duration.
                offset = new Vector3(float.Parse(effectParams[0], CultureInfo.InvariantCulture),
                   float.Parse(effectParams[1], CultureInfo.InvariantCulture),
                   float.Parse(effectParams[2], CultureInfo.InvariantCulture));
                duration = float.Parse(effectParams[3], CultureInfo.InvariantCulture);
            }
            else if (effectId == 5 || effectId == 7 || effectId == 6 || effectId == 8)
            {
                // Ids 5 to 8 share one shape: a target value, then a duration. The switch sends it
                // to the magnitude, horizontal angle, vertical angle or FOV tween.
                targetValue = float.Parse(effectParams[0], CultureInfo.InvariantCulture);
                duration = float.Parse(effectParams[1], CultureInfo.InvariantCulture);
            }

            // Only ids 4 to 8 forward the callback; the shake and recoil effects ignore it.
            switch (effectId)
            {
                case 1:
                    CameraCtrl.AddSimpleHarmonicMotion(vec3Normalize, duration
                        , omegaAndPower, amplitudeAndSigma, actionTime);
                    break;
                case 2:
                    CameraCtrl.AddAttenuationSimpleHarmonicMotion(vec3Normalize, duration
                        , omegaAndPower, amplitudeAndSigma, actionTime);
                    break;
                case 3:
                    CameraCtrl.AddRecoil(vec3Normalize, omegaAndPower, amplitudeAndSigma, duration);
                    break;
                case 4:
                    CameraCtrl.FocusPointOffsetTweening(offset, duration, callback, callbackParam);
                    break;
                case 5:
                    CameraCtrl.MagnitudeTweening(targetValue, duration, callback, callbackParam);
                    break;
                case 6:
                    CameraCtrl.HorizontalAngleTweening(targetValue, duration, callback, callbackParam);
                    break;
                case 7:
                    CameraCtrl.VerticalAngleTweening(targetValue, duration, callback, callbackParam);
                    break;
                case 8:
                    CameraCtrl.FOVTweening(targetValue, duration, callback, callbackParam);
                    break;
                default:
                    break;

            }
        }



        public void BeingShot()
        {
            // At low frame rate the hit flash is skipped entirely.
            if (FPS.isLowFps)
            {
                return;
            }
            IAmHit.Hit();
        }

        public void SetHpEffect(bool active, float rate = 1)
        {
            // Unlike ChangeHpRate, this is not gated by frame rate, so the overlay can be enabled
            // or disabled at any time.
            IAmHit.enabled = active;
            if (active)
                IAmHit.ChangeHpRate(rate);
        }

        public void ChangeHpRate(float rate)
        {
            if (FPS.isLowFps)
            {
                return;
            }
            IAmHit.ChangeHpRate(rate);
        }

        public void SetPlayerState(GlobalState.PlayerState state)
        {
            // NORMAL removes the grayscale from the screen, HUD and battle panel. DEAD also
            // disables the hit overlay. Any other state grays only the screen. Bloom is touched
            // only while post effects are on, so a state change never turns bloom on after
            // PostEffectOn was set false.
            switch (state)
            {
                case GlobalState.PlayerState.NORMAL:
                    UGUIHUDManager.GetInstance().SetHudGrey(false);
                    BlackAndWhite.RemoveEffect();
                    BattlePanelView.Instance.SetGray(false);
                    if (m_bPostEffectOn)
                        Bloom.ApplyEffect();
                    break;
                case GlobalState.PlayerState.DEAD:
                    IAmHit.enabled = false;
                    UGUIHUDManager.GetInstance().SetHudGrey(true);
                    BlackAndWhite.ApplyEffect();
                    BattlePanelView.Instance.SetGray(true);
                    if (m_bPostEffectOn)
                        Bloom.RemoveEffect();
                    break;
                default:
                    BlackAndWhite.ApplyEffect();
                    if (m_bPostEffectOn)
                        Bloom.RemoveEffect();
                    break;
            }
        }
    }
}
