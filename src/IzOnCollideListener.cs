/*
 * Unity component that forwards trigger, collision and character-controller hit messages on its
 * GameObject to the IzCollider set through SetHitResponder. Until a responder is set, every
 * message is dropped.
 */
using UnityEngine;

public class IzOnCollideListener : MonoBehaviour
{
    protected IzCollider m_kHR;

    public void SetHitResponder(IzCollider kHR)
    {
        m_kHR = kHR;
    }

    public void OnTriggerEnter(Collider kOther)
    {
        if (m_kHR != null)
        {
            m_kHR.OnTriggerEnter(kOther);
        }
    }
    public void OnTriggerExit(Collider kOther)
    {
        if (m_kHR != null)
        {
            m_kHR.OnTriggerExit(kOther);
        }
    }

    public void OnCollisionEnter(Collision kCol)
    {
        if (m_kHR != null)
        {
            m_kHR.OnCollisionEnter(kCol);
        }
    }
    public void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (m_kHR != null)
        {
            m_kHR.OnControllerColliderHit(hit);
        }
    }

    private void OnDestory()
    {
        m_kHR = null;
    }
}
