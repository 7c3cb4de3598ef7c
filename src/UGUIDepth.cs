using UnityEngine;

/// <summary>
/// Draws an effect shown on the UI at the sorting order order: its renderers take the order when it
/// starts. isUI marks an effect made of UI graphics, which keep the canvas order instead.
/// </summary>
public class UGUIDepth : MonoBehaviour
{
    public bool isUI;
    public int order;

    void Start()
    {
        if (isUI)
        {
            return;
        }
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].sortingOrder = order;
        }
    }
}
