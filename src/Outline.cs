/*
 * Pulses the material's outline every frame between start and end width and colour, driven by the
 * sine of time since level load.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Outline : MonoBehaviour
{

    public Material mat;
    public Color startColor = Color.black;
    public Color endColor = Color.white;

    public float startWidth = 0.001f;
    public float endWidth = 0.005f;

    void Start()
    {
    
    }

    void Update()
    {
        if (mat == null) return;

        float t = Mathf.Sin(Time.timeSinceLevelLoad);
        // Lerp clamps t to 0..1, so while the sine is negative the start values hold; at about
        // 1.57 s the end values are reached.
        float width = Mathf.Lerp(startWidth, endWidth, t);
        Color color = Color.Lerp(startColor, endColor, t);

        mat.SetFloat("_Outline", width);
        mat.SetColor("_OutlineColor", color);
    }
}
