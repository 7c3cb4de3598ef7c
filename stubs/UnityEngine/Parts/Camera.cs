// Stand-in for Unity's Camera (UnityEngine): kept settings and a simple perspective/orthographic projection, no rendering.
using System;

namespace UnityEngine;

public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

public sealed class Camera : Behaviour
{
    public RenderTexture targetTexture { get; set; }
    public int cullingMask { get; set; } = -1;
    public float nearClipPlane { get; set; } = 0.3f;
    public float farClipPlane { get; set; } = 1000f;
    public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
    public float fieldOfView { get; set; } = 60f;
    public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
    public bool orthographic { get; set; }
    public float orthographicSize { get; set; } = 5f;
    /// <summary>
    /// These two matrices are stored values that start at identity and change only when set,
    /// whereas Unity computes them from the transform and the projection settings; the point and
    /// ray methods below never read them.
    /// </summary>
    public Matrix4x4 worldToCameraMatrix { get; set; } = Matrix4x4.identity;
    public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

    public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
    public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

    // The first enabled camera of an active scene object tagged "MainCamera".
    public static Camera main
    {
        get
        {
            foreach (var root in EngineLoop.RootObjects)
                foreach (var cam in root.GetComponentsInChildren<Camera>())
                    if (cam.isActiveAndEnabled && cam.gameObject.CompareTag("MainCamera")) return cam;
            return null;
        }
    }

    /// <summary>
    /// Render does nothing in this stub, while Unity draws the camera's view into its target.
    /// </summary>
    public void Render() { }
    public void RenderWithShader(Shader shader, string replacementTag) { }
    /// <summary>
    /// Only the color buffer's texture is kept as targetTexture; the depth buffer argument has no
    /// effect here.
    /// </summary>
    public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer) { targetTexture = colorBuffer.owner; }

    float Aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
    float TanHalf => MathF.Tan(fieldOfView * 0.5f * MathF.PI / 180f);

    // x,y in [0,1] across the view, z = distance in front of the camera along its forward axis.
    public Vector3 WorldToViewportPoint(Vector3 position)
    {
        Transform t = transform;
        Vector3 d = position - t.position;
        float x = Vector3.Dot(d, t.right), y = Vector3.Dot(d, t.up), z = Vector3.Dot(d, t.forward);
        float sx, sy;
        if (orthographic) { sx = x / (orthographicSize * Aspect); sy = y / orthographicSize; }
        else
        {
            float w = z == 0f ? 1e-6f : z;
            sx = x / (w * TanHalf * Aspect); sy = y / (w * TanHalf);
        }
        return new Vector3((sx + 1f) * 0.5f, (sy + 1f) * 0.5f, z);
    }

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 v = WorldToViewportPoint(position);
        return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
    }

    public Ray ScreenPointToRay(Vector3 position)
    {
        Transform t = transform;
        float sx = pixelWidth > 0 ? position.x / pixelWidth * 2f - 1f : 0f;
        float sy = pixelHeight > 0 ? position.y / pixelHeight * 2f - 1f : 0f;
        if (orthographic)
            return new Ray(t.position + t.right * (sx * orthographicSize * Aspect) + t.up * (sy * orthographicSize), t.forward);
        Vector3 dir = t.forward + t.right * (sx * TanHalf * Aspect) + t.up * (sy * TanHalf);
        return new Ray(t.position, dir.normalized);
    }
}
