/*
 * Spins TargetTransform about Axis by Speed degrees per second of frame time. Each enable resets
 * it to the identity rotation, and the component deactivates its own GameObject once six seconds
 * have accumulated.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour {

	public Vector3 Axis = Vector3.forward;
	public Transform TargetTransform = null;
    public float Speed = 0f;

    private float m_fStartTime;

    private delegate void ON_UPDATE(float dt);
	private ON_UPDATE onUpdate;

	void Start () {

        m_fStartTime = 0;
	}
	
    void OnEnable()
    {
        if (TargetTransform != null)
        {
            TargetTransform.rotation = new Quaternion(0, 0, 0, 1);
        }
        m_fStartTime = 0;
        // Paired with the removal in OnDisable, so one enable period holds one handler and
        // m_fStartTime restarts at zero each time.
        onUpdate += UpdateRotate;
    }

	void OnDisable ()
	{
        onUpdate -= UpdateRotate;
	}

	void Update ()
	{
        if (onUpdate != null)
            onUpdate(Time.deltaTime);
	}

	void UpdateRotate(float dt)
	{
		if (TargetTransform != null) 
		{
            m_fStartTime += Time.deltaTime;
			float angle=dt * Speed;
			TargetTransform.Rotate (Axis, angle);
            if (m_fStartTime >= 6)
			{
                UtilsExtends.SetActiveExt(this.gameObject, false);
			}

        }
    }
}
