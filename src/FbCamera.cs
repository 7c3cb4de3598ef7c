using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle follow camera on the main camera's GameObject. It orbits the scene's focus target at
/// Magnitude, VerticalAngle (elevation) and HorizontalAngle (0 = camera on +x of the target, 90 =
/// on +z), looking at the focus point (target + focus offset). Shakes and recoils add an offset
/// along their direction; the tweens move one value each to a target over a time.
/// </summary>
public class FbCamera : MonoBehaviour
{
    public delegate void STATE_TWEENING_CALLBACK(object param);

    private class Tween
    {
        public float time;
        public float elapsed;
        public Action<float> apply;
        public STATE_TWEENING_CALLBACK callback;
        public object param;
    }

    private class Shake
    {
        public Vector3 dir;
        public float A;
        public float omega;
        public float psi;
        public float time;
        public float elapsed;
        public bool attenuation;
        public STATE_TWEENING_CALLBACK callback;
    }

    private const int TWEEN_OFFSET = 0, TWEEN_MAGNITUDE = 1, TWEEN_HORIZONTAL = 2, TWEEN_VERTICAL = 3, TWEEN_FOV = 4;

    public FOLLOWING_TYPE followingType = FOLLOWING_TYPE.ENTITY;
    public bool FollowingFocusTarget = true;
    /// <summary>
    /// How fast the focus point closes on the target point, per second.
    /// </summary>
    public float FollowSpeed = 10f;
    public Vector3 m_vec3HeadUp = new Vector3(0f, 2f, 0f);
    public event Action onPreRender;

    private float m_fMagnitude = 7.5f;
    private float m_fVerticalAngle = 55f;
    private float m_fHorizontalAngle = 270f;
    private float m_fDefaultMagnitude = 7.5f;
    private float m_fDefaultVerticalAngle = 55f;
    private float m_fDefaultHorizontalAngle = 270f;
    private Vector3 m_vec3DefaultFocusOffset = new Vector3(0f, 2f, 0f);
    private float m_fDefaultFOV;
    private Vector3 m_vec3FocusPoint;
    private Camera m_kCamera;
    private Tween[] m_arrTween = new Tween[5];
    private List<Shake> m_listShake = new List<Shake>();

    void Awake()
    {
        m_kCamera = GetComponent<Camera>();
        m_fDefaultFOV = m_kCamera != null ? m_kCamera.fieldOfView : 60f;
    }

    public Vector3 DefaultFocusOffset { get { return m_vec3DefaultFocusOffset; } }

    public float DefaultHorizontalAngle { get { return m_fDefaultHorizontalAngle; } }

    public float HorizontalAngle
    {
        get { return m_fHorizontalAngle; }
        set { m_fHorizontalAngle = value; }
    }

    public Vector3 CurrentCameraFocusPoint
    {
        get { return m_vec3FocusPoint; }
        set { m_vec3FocusPoint = value; }
    }

    private EntityBase FocusTarget
    {
        get
        {
            SceneBase scene = SceneController.Instance.CurrentScene;
            return scene != null ? scene.focusTarget : EntityMainRole.Instance;
        }
    }

    /// <summary>
    /// The point followed: the target's root (ENTITY) or its bone (BODY), plus the focus offset.
    /// </summary>
    private bool GetTargetPoint(out Vector3 point)
    {
        point = Vector3.zero;
        EntityBase target = FocusTarget;
        if (target == null || target.gameObject == null)
        {
            return false;
        }
        Transform bone = followingType == FOLLOWING_TYPE.BODY ? target.BoneTrans : null;
        point = (bone != null ? bone.position : target.position) + m_vec3HeadUp;
        return true;
    }

    public void CurrentFocusPointToTargetPointImmediately()
    {
        Vector3 point;
        if (GetTargetPoint(out point))
        {
            m_vec3FocusPoint = point;
        }
    }

    /// <summary>
    /// Puts the camera on its target at once (no sliding over from where it looked before).
    /// </summary>
    public void InitCamera()
    {
        CurrentFocusPointToTargetPointImmediately();
        UpdateCameraTransform(Vector3.zero);
    }

    /// <summary>
    /// cameraConf is "magnitude|verticalAngle|horizontalAngle|offsetX|offsetY|offsetZ" (SceneVo.CameraConf);
    /// the values become the defaults and the camera tweens to them over time.
    /// </summary>
    public void ChangeCameraData(string cameraConf, float time)
    {
        string[] values = cameraConf.Split('|');
        m_fDefaultMagnitude = float.Parse(values[0]);
        m_fDefaultVerticalAngle = float.Parse(values[1]);
        m_fDefaultHorizontalAngle = float.Parse(values[2]);
        m_vec3DefaultFocusOffset = new Vector3(float.Parse(values[3]), float.Parse(values[4]), float.Parse(values[5]));
        HorizontalAngleTweening(m_fDefaultHorizontalAngle, time);
        Reset(null, time);
    }

    public void updateCameraData(int newMagnitude)
    {
        m_fDefaultMagnitude = newMagnitude;
        MagnitudeTweening(newMagnitude, 0f);
    }

    /// <summary>
    /// Tweens magnitude, vertical angle, focus offset and field of view back to the defaults; callback runs
    /// once all are there. The horizontal angle is kept: the scene sets it (per camp) and BossShowUp restores its own.
    /// </summary>
    public void Reset(STATE_TWEENING_CALLBACK callback, float time)
    {
        FocusPointOffsetTweening(m_vec3DefaultFocusOffset, time);
        MagnitudeTweening(m_fDefaultMagnitude, time);
        VerticalAngleTweening(m_fDefaultVerticalAngle, time);
        FOVTweening(m_fDefaultFOV, time, callback);
    }

    public void FocusPointOffsetTweening(Vector3 target, float time, STATE_TWEENING_CALLBACK callback = null, object param = null)
    {
        Vector3 from = m_vec3HeadUp;
        StartTween(TWEEN_OFFSET, time, t => m_vec3HeadUp = Vector3.Lerp(from, target, t), callback, param);
    }

    public void MagnitudeTweening(float target, float time, STATE_TWEENING_CALLBACK callback = null, object param = null)
    {
        float from = m_fMagnitude;
        StartTween(TWEEN_MAGNITUDE, time, t => m_fMagnitude = Mathf.Lerp(from, target, t), callback, param);
    }

    public void HorizontalAngleTweening(float target, float time, STATE_TWEENING_CALLBACK callback = null, object param = null)
    {
        float from = m_fHorizontalAngle;
        StartTween(TWEEN_HORIZONTAL, time, t => m_fHorizontalAngle = Mathf.Lerp(from, target, t), callback, param);
    }

    public void VerticalAngleTweening(float target, float time, STATE_TWEENING_CALLBACK callback = null, object param = null)
    {
        float from = m_fVerticalAngle;
        StartTween(TWEEN_VERTICAL, time, t => m_fVerticalAngle = Mathf.Lerp(from, target, t), callback, param);
    }

    public void FOVTweening(float target, float time, STATE_TWEENING_CALLBACK callback = null, object param = null)
    {
        float from = m_kCamera != null ? m_kCamera.fieldOfView : target;
        StartTween(TWEEN_FOV, time, t => { if (m_kCamera != null) m_kCamera.fieldOfView = Mathf.Lerp(from, target, t); }, callback, param);
    }

    /// <summary>
    /// A new tween replaces the running one of the same value (its callback is dropped); with time 0 it
    /// is applied and its callback run at once.
    /// </summary>
    private void StartTween(int index, float time, Action<float> apply, STATE_TWEENING_CALLBACK callback, object param)
    {
        m_arrTween[index] = null;
        if (time <= 0f)
        {
            apply(1f);
            if (callback != null)
            {
                callback(param);
            }
            return;
        }
        Tween tween = new Tween();
        tween.time = time;
        tween.apply = apply;
        tween.callback = callback;
        tween.param = param;
        m_arrTween[index] = tween;
    }

    /// <summary>
    /// Shake of amplitude A and period T for time seconds: dir * A * sin(2πt/T + psi).
    /// </summary>
    public void AddSimpleHarmonicMotion(Vector3 dir, float time, float A, float T, float psi)
    {
        AddShake(dir, time, A, T > 0f ? 2f * Mathf.PI / T : 0f, psi, false, null);
    }

    /// <summary>
    /// As AddSimpleHarmonicMotion, the amplitude falling linearly to 0 at the end.
    /// </summary>
    public void AddAttenuationSimpleHarmonicMotion(Vector3 dir, float time, float A, float T, float psi, STATE_TWEENING_CALLBACK callback = null)
    {
        AddShake(dir, time, A, T > 0f ? 2f * Mathf.PI / T : 0f, psi, true, callback);
    }

    /// <summary>
    /// One kick along dir and back: dir * A * sin(πt/T + psi), over until the sine is back at 0.
    /// </summary>
    public void AddRecoil(Vector3 dir, float A, float T, float psi)
    {
        if (T <= 0f)
        {
            return;
        }
        float omega = Mathf.PI / T;
        AddShake(dir, (Mathf.PI - psi) / omega, A, omega, psi, false, null);
    }

    private void AddShake(Vector3 dir, float time, float A, float omega, float psi, bool attenuation, STATE_TWEENING_CALLBACK callback)
    {
        Shake shake = new Shake();
        shake.dir = dir;
        shake.time = time;
        shake.A = A;
        shake.omega = omega;
        shake.psi = psi;
        shake.attenuation = attenuation;
        shake.callback = callback;
        m_listShake.Add(shake);
    }

    void LateUpdate()
    {
        float dt = Time.deltaTime;
        for (int i = 0; i < m_arrTween.Length; i++)
        {
            Tween tween = m_arrTween[i];
            if (tween == null)
            {
                continue;
            }
            tween.elapsed += dt;
            tween.apply(Mathf.Clamp01(tween.elapsed / tween.time));
            if (tween.elapsed >= tween.time)
            {
                m_arrTween[i] = null;
                if (tween.callback != null)
                {
                    tween.callback(tween.param);
                }
            }
        }

        Vector3 point;
        if (FollowingFocusTarget && GetTargetPoint(out point))
        {
            m_vec3FocusPoint = Vector3.Lerp(m_vec3FocusPoint, point, Mathf.Clamp01(FollowSpeed * dt));
        }

        Vector3 shakeOffset = Vector3.zero;
        for (int i = m_listShake.Count - 1; i >= 0; i--)
        {
            Shake shake = m_listShake[i];
            shake.elapsed += dt;
            if (shake.elapsed >= shake.time)
            {
                m_listShake.RemoveAt(i);
                if (shake.callback != null)
                {
                    shake.callback(null);
                }
                continue;
            }
            float amplitude = shake.attenuation ? shake.A * (1f - shake.elapsed / shake.time) : shake.A;
            shakeOffset += shake.dir * (amplitude * Mathf.Sin(shake.omega * shake.elapsed + shake.psi));
        }

        UpdateCameraTransform(shakeOffset);
        if (onPreRender != null)
        {
            onPreRender();
        }
    }

    /// <summary>
    /// Places the camera around the focus point; after a victory the scene's orbit takes over.
    /// </summary>
    private void UpdateCameraTransform(Vector3 shakeOffset)
    {
        SceneBase scene = SceneController.Instance.CurrentScene;
        if (scene != null && scene.m_isVictorEffPlayed && scene.focusTarget != null)
        {
            Vector3 focus = scene.VictorFocusPos();
            transform.position = focus + scene.VictorCameraPos();
            transform.LookAt(focus);
            return;
        }
        float v = m_fVerticalAngle * Mathf.Deg2Rad;
        float h = m_fHorizontalAngle * Mathf.Deg2Rad;
        Vector3 dir = new Vector3(Mathf.Cos(v) * Mathf.Cos(h), Mathf.Sin(v), Mathf.Cos(v) * Mathf.Sin(h));
        transform.position = m_vec3FocusPoint + dir * m_fMagnitude + shakeOffset;
        transform.LookAt(m_vec3FocusPoint + shakeOffset);
    }
}
