using UnityEngine;

public enum ENUM_ANIMATION_SCRIPT
{
    ROTATION,
    ANIMATION_BOUNCE,
}

public enum ENUM_DIRECTION
{
    FOREVER,
    ROTATE,
}

/// <summary>
/// Turns its object about z by speed degrees a second, counter-clockwise unless clockWise.
/// ROTATION keeps one way; ANIMATION_BOUNCE swings back after each half turn. Direction FOREVER
/// never stops; otherwise the motion stops after one turn (one swing) unless loop is set.
/// strSoundName is the looped sound SceneView plays on the object.
/// </summary>
public class MoveScript : MonoBehaviour
{
    public ENUM_ANIMATION_SCRIPT type;
    public ENUM_DIRECTION direction;
    public bool clockWise;
    public float speed;
    public bool loop;
    public string strSoundName;

    private float m_fTurned;

    void Update()
    {
        float step = speed * Time.deltaTime;
        m_fTurned += step;
        transform.Rotate(new Vector3(0f, 0f, clockWise ? -step : step));
        float cycle = type == ENUM_ANIMATION_SCRIPT.ANIMATION_BOUNCE ? 180f : 360f;
        if (m_fTurned < cycle)
        {
            return;
        }
        m_fTurned -= cycle;
        if (type == ENUM_ANIMATION_SCRIPT.ANIMATION_BOUNCE)
        {
            clockWise = !clockWise;
        }
        if (direction != ENUM_DIRECTION.FOREVER && !loop)
        {
            enabled = false;
        }
    }
}
