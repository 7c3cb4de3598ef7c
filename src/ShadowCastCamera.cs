using UnityEngine;

/// <summary>
/// Sits on ShadowCasterMgr's orthographic camera: the shadow map it renders into (Tex), the global light
/// direction and how dark the shadows are (0 none, 1 black).
/// </summary>
public class ShadowCastCamera : MonoBehaviour
{
    public RenderTexture Tex;
    public Vector3 GlobalLightDir = new Vector3(-0.25f, -1f, -0.22f);
    public float ShadowFactor = 0.5f;
}
