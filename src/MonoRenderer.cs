using UnityEngine;

/// <summary>
/// Renderer hook an entity may hold on its model.
/// </summary>
public class MonoRenderer : MonoBehaviour
{
}
