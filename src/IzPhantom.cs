/*
 * Creates a quad whose material displays a render texture, and lets a caller render a camera into
 * that texture and move the quad to a local position. The quad is iMeshWidth wide, centered on x =
 * 0, and rises iMeshHeight from y = 0, so its pivot sits at the bottom edge center. The texture
 * resolution is chosen separately from the mesh size.
 */
using UnityEngine;

public class IzPhantom
{
	public bool m_bActive;
	public float m_fFadeOutTime;
	public RenderTexture m_kRT;
	public GameObject m_kPhtGO;
	public Transform m_kTRS;

	public IzPhantom(int iMeshWidth, int iMeshHeight, int iTexWidth, int iTexHeight)
	{
		m_fFadeOutTime = 0.0f;

		m_kRT = new RenderTexture(iTexWidth, iTexHeight, 16, RenderTextureFormat.ARGB32);
		m_kRT.antiAliasing = 2;
		m_kRT.Create();
		RenderTexture.active = null;

		m_kPhtGO = new GameObject();
		m_kPhtGO.name = "Phantom Mesh";
		MeshFilter kMeshF = m_kPhtGO.AddComponent<MeshFilter>();
		Mesh kMesh = kMeshF.mesh;
		kMesh.Clear();
		float fHalfW = 0.5f * iMeshWidth;
		Vector3[] kVs = new Vector3[4];
		kVs[0] = new Vector3(-fHalfW, iMeshHeight, 0.0f);
		kVs[1] = new Vector3( fHalfW, iMeshHeight, 0.0f);
		kVs[2] = new Vector3(-fHalfW, 0.0f, 0.0f);
		kVs[3] = new Vector3( fHalfW, 0.0f, 0.0f);
		kMesh.vertices = kVs;
		// Two triangles, 0-1-2 and 1-3-2, cover the quad using the corners top-left, top-right,
		// bottom-left and bottom-right.
		int[] kIs = new int[6];
		kIs[0] = 0;
		kIs[1] = 1;
		kIs[2] = 2;
		kIs[3] = 1;
		kIs[4] = 3;
		kIs[5] = 2;
		kMesh.triangles = kIs;
		// The top vertices get v = 1 and the bottom ones v = 0, so the rendered image appears
		// upright across the quad.
		Vector2[] kUVs = new Vector2[4];
		kUVs[0] = new Vector2(0, 1);
		kUVs[1] = new Vector2(1, 1);
		kUVs[2] = new Vector2(0, 0);
		kUVs[3] = new Vector2(1, 0);
		kMesh.uv = kUVs;
		MeshRenderer kMeshRder = m_kPhtGO.AddComponent<MeshRenderer>();
		kMeshRder.castShadows = false;
		kMeshRder.receiveShadows = false;
		kMeshRder.material.shader = Shaders.Find("JQT4/Transparent/NoLitVF");
		kMeshRder.material.mainTexture = m_kRT;
		
		m_kTRS = m_kPhtGO.transform;
	}

	public virtual void RenderToTexture(Camera kCam, Vector3 vec3Pos)
	{
		// The camera draws into m_kRT because it is set as the camera's target texture for the render.
		// The active target is left pointing at m_kRT afterwards.
		RenderTexture.active = m_kRT;
		RenderTexture kOldRT = kCam.targetTexture;
		kCam.targetTexture = m_kRT;
		kCam.Render();
		// Restoring the previous target lets the same camera keep rendering to its normal output.
		kCam.targetTexture = kOldRT;
		m_kTRS.localPosition = vec3Pos;
	}

	public virtual void Update(float fIntervalTime)
	{
		if (!m_bActive)
			return;
	}
}
