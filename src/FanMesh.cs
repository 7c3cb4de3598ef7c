using UnityEngine;

/// <summary>
/// Builds a flat fan (a circle sector) in the XZ plane into this object's MeshFilter: radius,
/// opening angle and start angle in degrees, measured from local +X toward +Z. The mesh is rebuilt
/// when a value changes.
/// </summary>
public class FanMesh : MonoBehaviour
{
    private const int SEGMENTS = 30;

    public float radius = 1f;
    public float angleDegree = 90f;
    public float startAngleDegree = 0f;

    private float m_fBuiltRadius = -1f;
    private float m_fBuiltAngle;
    private float m_fBuiltStart;

    void LateUpdate()
    {
        if (radius == m_fBuiltRadius && angleDegree == m_fBuiltAngle && startAngleDegree == m_fBuiltStart)
        {
            return;
        }
        m_fBuiltRadius = radius;
        m_fBuiltAngle = angleDegree;
        m_fBuiltStart = startAngleDegree;

        MeshFilter kFilter = GetComponent<MeshFilter>();
        if (kFilter == null)
        {
            return;
        }
        // Vertex 0 is the centre; vertices 1..SEGMENTS+1 run along the arc.
        Vector3[] vertices = new Vector3[SEGMENTS + 2];
        int[] triangles = new int[SEGMENTS * 3];
        for (int i = 0; i <= SEGMENTS; i++)
        {
            float rad = (startAngleDegree + angleDegree * i / SEGMENTS) * Mathf.Deg2Rad;
            vertices[i + 1] = new Vector3(Mathf.Cos(rad) * radius, 0f, Mathf.Sin(rad) * radius);
            if (i < SEGMENTS)
            {
                triangles[i * 3] = 0;
                triangles[i * 3 + 1] = i + 2;
                triangles[i * 3 + 2] = i + 1;
            }
        }
        Mesh kMesh = kFilter.mesh;
        kMesh.Clear();
        kMesh.vertices = vertices;
        kMesh.triangles = triangles;
        kMesh.RecalculateBounds();
    }
}
