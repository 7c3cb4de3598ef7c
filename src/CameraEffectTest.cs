/*
 * Debug panel that draws a column of IMGUI buttons on every OnGUI pass. Each click calls shake,
 * recoil or tween methods on the FbCamera on this same GameObject, and the arguments are read
 * fresh from the public inspector fields at that moment. The three camera-plane buttons turn
 * CameraSystemShakingDir into a world direction using the camera's current axes. Update dispatches
 * a weapon-swap request while J is held.
 */
using UnityEngine;
using Engine;

public class CameraEffectTest : MonoBehaviour
{
    /// <summary>
    /// When true, every shake and recoil button ignores both direction fields and uses a random
    /// unit direction instead.
    /// </summary>
    public bool RandomDirection = false;
    public float psi = 0f;
    //下面的参数分别表示 冲击方向 冲击时间 冲击幅度 周期 初相位
    public Vector3 ShakingDirection = Vector3.one;
    /// <summary>
    /// Holds weights on the camera's local axes (x on right, y on up, z on forward), and only the
    /// three camera-plane buttons read it. For example, (0,1,0) shakes along the camera's current
    /// up vector.
    /// </summary>
    public Vector3 CameraSystemShakingDir = Vector3.one;
    //冲击幅度
    public float A = 0.05f;
    //冲击周期
    public float T = 0.15f;
    /// <summary>
    /// Duration given to the two harmonic-motion calls; the recoil calls take no duration, so it
    /// does not affect them.
    /// </summary>
    public float time = 5f;

    /// <summary>
    /// Each target below is paired with the duration field that follows it, and both are passed
    /// unchanged to the matching tween call.
    /// </summary>
    public Vector3 TargetFocusPoint = Vector3.one;
    public float FocusPointTime = 10f;
    public float TargetMagnitude = 8f;
    public float MagnitudeTime = 2f;
    public float TargetHorizontalAngle = 100f;
    public float HorizontalTime = 2f;
    public float TargetVerticalAngle = 20f;
    public float VerticalTime = 2f;
    public float TargetFOV = 45f;
    public float FOVTime = 2f;

	// Use this for initialization
	void Start ()
    {

	}

    void Update()
    {
        // GetKey is true on every frame the key is down, so the event is dispatched once per frame
        // while J is held, not once per press.
        if (Input.GetKey(KeyCode.J))
        {
            Engine.GameDispatcher.Dispatch(CSharpGameEvent.C2C_BATTLE_WEAPON_SWAP_REQUEST);
        }
    } 

    void OnGUI()
    {
        // Looked up on every OnGUI call, so any button handler needs an FbCamera on this
        // GameObject.
        FbCamera cameraCtrl = this.gameObject.GetComponent<FbCamera>();

        // Buttons are 200x30 at x=10, and button_y grows by 40, leaving a 10 px gap: the first
        // button sits at y=10, the second at y=50.
        float button_y = 10f;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "增加带衰减的振动"))
        {
            //如果是要使用随机的冲击方向则随机生成一个方向
            if (!RandomDirection)
            {
                cameraCtrl.AddAttenuationSimpleHarmonicMotion(ShakingDirection, time, A, T, psi);
            }
            else
            {
                // Each component is drawn uniformly from [-1,1]; normalizing rescales the vector
                // to unit length, so A alone sets the strength.
                Vector3 direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
                cameraCtrl.AddAttenuationSimpleHarmonicMotion(direction.normalized, time, A, T, psi);
            }
        }
        

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "增加不带衰减的振动"))
        {
            //如果是要使用随机的冲击方向则随机生成一个方向
            if (!RandomDirection)
            {
                cameraCtrl.AddSimpleHarmonicMotion(ShakingDirection, time, A, T, psi);
            }
            else
            {
                Vector3 direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
                cameraCtrl.AddSimpleHarmonicMotion(direction.normalized, time, A, T, psi);
            }
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "增加后座力"))
        {
            //如果是要使用随机的冲击方向则随机生成一个方向
            if (!RandomDirection)
            {
                cameraCtrl.AddRecoil(ShakingDirection, A, T, psi);
            }
            else
            {
                Vector3 direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
                cameraCtrl.AddRecoil(direction.normalized, A, T, psi);
            }
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "增加相机平面带衰减的振动"))
        {
            Vector3 direction = Vector3.zero;
            if (!RandomDirection)
            {
                // Built from the camera transform at click time, so the same weights give
                // different world directions as the camera turns. This needs a Camera component on
                // this GameObject.
                direction = GetComponent<Camera>().transform.right * CameraSystemShakingDir.x
                     + GetComponent<Camera>().transform.up * CameraSystemShakingDir.y
                     + GetComponent<Camera>().transform.forward * CameraSystemShakingDir.z;
            }
            else
            {
                // The random case uses world axes rather than camera axes, as the world-space
                // buttons above do.
                direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
            }
            // Normalizing means the length of CameraSystemShakingDir has no effect; only its
            // direction matters.
            cameraCtrl.AddAttenuationSimpleHarmonicMotion(direction.normalized, time, A, T, psi);
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "增加相机平面不带衰减的振动"))
        {
            Vector3 direction = Vector3.zero;
            if (!RandomDirection)
            {
                direction = GetComponent<Camera>().transform.right * CameraSystemShakingDir.x
                     + GetComponent<Camera>().transform.up * CameraSystemShakingDir.y
                     + GetComponent<Camera>().transform.forward * CameraSystemShakingDir.z;
            }
            else
            {
                direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
            }

            cameraCtrl.AddSimpleHarmonicMotion(direction.normalized, time, A, T, psi);
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "增加相机平面的后座力"))
        {
            Vector3 direction = Vector3.zero;
            if (!RandomDirection)
            {
                direction = GetComponent<Camera>().transform.right * CameraSystemShakingDir.x
                     + GetComponent<Camera>().transform.up * CameraSystemShakingDir.y
                     + GetComponent<Camera>().transform.forward * CameraSystemShakingDir.z;
            }
            else
            {
                direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
            }

            cameraCtrl.AddRecoil(direction.normalized , A, T, psi);
        }

        button_y += 40;
        if(GUI.Button(new Rect(10, button_y, 200, 30), "缓动至目标焦点偏移量"))
        {
            // When the tween completes, the callback switches the camera to following its focus
            // target; the callback parameter is unused.
            cameraCtrl.FocusPointOffsetTweening(TargetFocusPoint, FocusPointTime, (object param) => {
                cameraCtrl.FollowingFocusTarget = true;
            });
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "缓动至目标Magnitude"))
        {
            cameraCtrl.MagnitudeTweening(TargetMagnitude, MagnitudeTime);
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "缓动至目标HorizontalAngle"))
        {
            cameraCtrl.HorizontalAngleTweening(TargetHorizontalAngle, HorizontalTime);
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "缓动至目标VerticalAngle"))
        {
            cameraCtrl.VerticalAngleTweening(TargetVerticalAngle, VerticalTime);
        }

        button_y += 40;
        if (GUI.Button(new Rect(10, button_y, 200, 30), "缓动至目标FOV"))
        {
            cameraCtrl.FOVTweening(TargetFOV, FOVTime);
        }

        // After eleven increments, button_y ends at 450 (10 + 11×40), which is where a further
        // button would go.
        button_y += 40;
    }
}
