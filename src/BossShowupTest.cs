/*
 * Exposes the camera manager's boss show-up timings as editable fields, pushes them back every
 * frame, and offers a button that plays the show-up motion for this GameObject's entity.
 */
using UnityEngine;

public class BossShowupTest : MonoBehaviour {

	/// <summary>
	/// Initial values are copied from the camera manager when the component is created.
	/// </summary>
	public float Step1Time = Singleton<CameraManager.CameraMgr>.Instance.Step1Time;
	public float DelayTime = Singleton<CameraManager.CameraMgr>.Instance.DelayTime;
	public float Step2Time = Singleton<CameraManager.CameraMgr>.Instance.Step2Time;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Singleton<CameraManager.CameraMgr>.Instance.Step1Time = Step1Time;
		Singleton<CameraManager.CameraMgr>.Instance.DelayTime = DelayTime;
		Singleton<CameraManager.CameraMgr>.Instance.Step2Time = Step2Time;
	}

	void OnGUI()
	{
		float height = 10;

		if (GUI.Button(new Rect(10, height, 200, 30), "Do Boss Show Up Motion Set"))
		{
			EntityBase entity = EntityManager.Instance.GetEntityByGameObject(gameObject);			
			Singleton<CameraManager.CameraMgr>.Instance.BossShowUp(entity);				
		}
		height += 40;
	}
}
