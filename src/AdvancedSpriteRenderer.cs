using UnityEngine;

/// <summary>
/// Sprite drawn on the ground for skill cursors: tint, radial fill (0 to 1 of a full turn) and size
/// in world units. Nothing is drawn here; the values are kept.
/// </summary>
public class AdvancedSpriteRenderer : MonoBehaviour
{
    public Color color = Color.white;
    public float fillAmount = 1f;
    public Vector2 size = Vector2.one;

    public void SetSize(float width, float height)
    {
        size = new Vector2(width, height);
    }
}
