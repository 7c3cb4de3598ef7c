using UnityEngine;

/// <summary>
/// Turntable of the login scene's role slots: Rotate(angle) turns the group by angle degrees about
/// its Y axis, eased over a few frames.
/// </summary>
public class Scene000_CharaterRotate : MonoBehaviour
{
    private const float TURN_SPEED = 360f;
    private float m_fYaw;
    private float m_fTargetYaw;

    void Awake()
    {
        m_fYaw = transform.localEulerAngles.y;
        m_fTargetYaw = m_fYaw;
    }

    public void Rotate(float angle)
    {
        m_fTargetYaw += angle;
    }

    void Update()
    {
        if (m_fYaw == m_fTargetYaw)
        {
            return;
        }
        m_fYaw = Mathf.MoveTowards(m_fYaw, m_fTargetYaw, TURN_SPEED * Time.deltaTime);
        Vector3 euler = transform.localEulerAngles;
        euler.y = m_fYaw;
        transform.localEulerAngles = euler;
    }
}
