/*
 * Keeps the depth camera object at the main camera's position and rotation, copying both from
 * CameraMgr once every frame.
 */
using UnityEngine;
using CameraManager;

public class DepthCamera : MonoBehaviour {
    Transform m_CamTrans;
	
    void Awake()
    {
        m_CamTrans = gameObject.transform;
    }

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        m_CamTrans.position = CameraMgr.Instance.CameraTrans.position;
        m_CamTrans.rotation = CameraMgr.Instance.CameraTrans.rotation;
	}

}
