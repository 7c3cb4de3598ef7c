using UnityEngine;

/// <summary>
/// Marks the main camera while the login scene shows the role slots; the scene removes it when it
/// is torn down.
/// </summary>
public class LoginSceneCamera : MonoBehaviour
{
}
