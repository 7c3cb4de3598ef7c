using UnityEngine;

/// <summary>
/// Per-GameObject frame hook: whoever holds it adds handlers to onUpdate, onLateUpdate or onGUI,
/// which run while the GameObject is active.
/// </summary>
public class Updater : MonoBehaviour
{
    public delegate void ON_UPDATE(float dt);

    public ON_UPDATE onUpdate;
    public ON_UPDATE onLateUpdate;
    public ON_UPDATE onGUI;

    void Update()
    {
        if (onUpdate != null)
        {
            onUpdate(Time.deltaTime);
        }
    }

    void LateUpdate()
    {
        if (onLateUpdate != null)
        {
            onLateUpdate(Time.deltaTime);
        }
    }

    void OnGUI()
    {
        if (onGUI != null)
        {
            onGUI(Time.deltaTime);
        }
    }
}
