/*
 * Handles trigger contacts for an object that the custom impact manager moves. Contacts with
 * objects tagged "Wall" find which side of the wall's box was hit and, when Reflect is set, pass
 * that face normal to the manager. They also keep IsInsideBox up to date and nudge the object
 * outward on every stay. Contacts with objects tagged "Ground" mark the object grounded, zero its
 * vertical velocity and snap its height onto the ground.
 */
using UnityEngine;
using UnityEngine.UI;

class IzCommonCollideHandler : MonoBehaviour
{
    private bool m_bReflect = false;
    public bool Reflect
    {
        set
        {
            m_bReflect = value;
        }
    }

    private bool m_bIsInsideBox = false;
    public bool IsInsideBox
    {
        get
        {
            return m_bIsInsideBox;
        }
    }

    string m_sObstacleName = "Wall";
    string m_sGroundName = "Ground";

    /// <summary>
    /// Treats the other collider as a box aligned with the world X and Z axes. It measures the
    /// unsigned angle between +X and the flat offset from the box centre to the nearest bounds
    /// point. It then compares that angle with the directions of the box corners. Example: a box 2
    /// wide and 2 deep gives a = b = 1 and angle1 = 45, angle2 = 135. An offset of (1, 0, 0.3) is
    /// about 17 degrees, so the result is right; 90 degrees falls to the forward/back test.
    /// </summary>
    Vector3 CalculateHitFaceNormal(Collider other)
    {
        Vector3 self_pos = gameObject.transform.position;
        Vector3 wall_pos = other.gameObject.transform.position;
        Vector3 y = other.ClosestPointOnBounds(self_pos);
        Vector3 size = other.bounds.size;

        Vector3 wall_normal;

        float angle = Vector3.Angle(Vector3.right, new Vector3(y.x - wall_pos.x, 0f, y.z - wall_pos.z));
        float a = size.x / 2;
        float b = size.z / 2;
        float c = Mathf.Sqrt(a * a + b * b);
        float sinA = a / c;
        // angle1 is the angle from +X to the corner at (+a, +b); angle2 mirrors it to the -X side
        // as 180 minus angle1.
        float angle1 = Mathf.Acos(sinA) * Mathf.Rad2Deg;
        float angle2 = Mathf.Acos(-sinA) * Mathf.Rad2Deg;
        if (angle > angle2)
        {
            wall_normal = Vector3.left;
        }
        else if (angle < angle1)
        {
            wall_normal = Vector3.right;
        }
        else if (y.z - wall_pos.z > 0)
        {
            wall_normal = Vector3.forward;
        }
        else
        {
            wall_normal = Vector3.back;
        }

        return wall_normal;
    }

    void OnCollisionEnter(Collision collision)
    {
    }

    void OnCollisionExit(Collision collision)
    {
    }
     
    void OnCollisionStay(Collision collisionInfo)
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(m_sObstacleName))
        {
            Vector3 wall_normal = CalculateHitFaceNormal(other);
            if (m_bReflect)
                IzCustomImpactManager.GetInstance().HitWall(gameObject, wall_normal);
            // Set on every wall entry, even when no reflection is requested.
            m_bIsInsideBox = true;
        }

        if (other.gameObject.CompareTag(m_sGroundName))
        {
            IzCustomImpactManager.GetInstance().SetIsGround(gameObject, true);
            Vector3 selfVelocity = IzCustomImpactManager.GetInstance().GetObjectVelocity(gameObject);
            // Dropping only the vertical part keeps horizontal motion after landing.
            selfVelocity.y = 0f;
            IzCustomImpactManager.GetInstance().SetVelocity(gameObject, selfVelocity);
            UnityEngine.Vector3 tempPos = gameObject.transform.position;
            // Snaps the object onto the top of the ground's bounds.
            tempPos.y = other.bounds.max.y;
            gameObject.transform.position = tempPos;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag(m_sObstacleName))
        {
            m_bIsInsideBox = false;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag(m_sObstacleName))
        {
            Vector3 wall_normal = CalculateHitFaceNormal(other).normalized;
            // A small push along the face normal on every stay step keeps moving the object out
            // until it leaves the wall.
            IzCustomImpactManager.GetInstance().PushOut(gameObject, wall_normal * 0.005f);
        }

        if (other.gameObject.CompareTag(m_sGroundName))
        {
            Vector3 selfPos = gameObject.transform.position;
            // When above the ground this is the bounds top; when inside the bounds the closest
            // point is the current position, so the height stays the same.
            float groundPosY = other.ClosestPointOnBounds(selfPos).y;
            gameObject.transform.position = new Vector3(selfPos.x, groundPosY, selfPos.z);
        }
    }
}
