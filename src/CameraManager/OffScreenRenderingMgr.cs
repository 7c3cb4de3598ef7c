/*
 * Draws the off-screen rendering layer through a hidden camera into low-resolution textures just
 * before the main camera renders, hidden behind models and front objects, while the main camera
 * stops drawing those layers. SetUpCamera must run first: it creates the disabled camera, kept
 * across scene loads, and adds a disabled RenderResultMerge component to the main camera, which
 * CamOn enables. Setting CamOn true allocates the textures and hooks RenderOffScreenImg into the
 * main camera's pre-render event; false undoes both and restores the layers.
 */
using UnityEngine;

namespace CameraManager
{
	public class OffScreenRenderingMgr
	{
		private GameObject m_objCamNode = null;
		private Transform m_transCam = null;
		
		private Camera m_camOffScreenRenderingCam = null;
		
		private RenderTexture m_texLowResDepth = null;
		private RenderTexture m_texTargetImg = null;
		
		/// <summary>
		/// Textures are 1/8 of the screen size: 1920x1080 gives 240x135 after flooring.
		/// </summary>
		private float m_fResolutionScale = 0.125f;
		
		private PostEffect.RenderResultMerge m_postResultMerge = null;
		private Material m_matResultMerge = null;
				
		private bool m_bIsActive = false;
		
		public OffScreenRenderingMgr ()
		{
			
		}
		
		public void SetUpCamera()
		{
			m_objCamNode = new GameObject();
			m_objCamNode.name = "OffScreenRenderingCam";
			
			m_camOffScreenRenderingCam = m_objCamNode.AddComponent<Camera>();
			m_transCam = m_objCamNode.GetComponent<Transform>();
			
			m_camOffScreenRenderingCam.clearFlags = CameraClearFlags.Nothing;
			m_camOffScreenRenderingCam.backgroundColor = new Color(0f, 0f, 0f, 0f);
			
			ResetCameraParam();
			
			m_camOffScreenRenderingCam.enabled = false;
			
			m_objCamNode.AddComponent<DepthCamera>();
			
			GameObject.DontDestroyOnLoad(m_objCamNode);
			
			m_postResultMerge = Singleton<CameraMgr>.Instance.MainCamera.gameObject.AddComponent<PostEffect.RenderResultMerge>();
			m_postResultMerge.enabled =false;
		}
		
		/// <summary>
		/// Copies near, far and field of view from the main camera so the depth lines up with it;
		/// re-run each time CamOn is set true.
		/// </summary>
		public void ResetCameraParam()
		{
			Cam.nearClipPlane = Singleton<CameraMgr>.Instance.MainCamera.nearClipPlane;
			Cam.farClipPlane = Singleton<CameraMgr>.Instance.MainCamera.farClipPlane;
			Cam.fieldOfView = Singleton<CameraMgr>.Instance.MainCamera.fieldOfView;	
		}
		
		public void RenderOffScreenImg()
		{
			// Pass 1 clears m_texTargetImg to transparent black.
			Cam.cullingMask = 1 << LayerMask.NameToLayer("Nothing");
			Cam.clearFlags = CameraClearFlags.Color;
			Cam.backgroundColor = new Color(0f, 0f, 0f, 0f);
			Cam.targetTexture = m_texTargetImg;
			Cam.Render();
			
			// Pass 2 clears the depth texture's colour to white and its depth buffer.
			Cam.backgroundColor = new Color(1f, 1f, 1f, 1f);
			Cam.targetTexture = m_texLowResDepth;
			Cam.Render();
			
			// Pass 3 draws models and front objects with the depth replacement shader, without
			// clearing, so their depth fills the buffer.
			Cam.clearFlags = CameraClearFlags.Nothing;
			Cam.cullingMask = (1 << LayerName.iModelLayer)|(1 << LayerName.iFrontObject);
			Cam.targetTexture = m_texLowResDepth;
			Cam.RenderWithShader(Shaders.Find("Custom/DepthRenderer"),null);
			
			// Pass 4 writes colour into the target image but tests against pass 3's depth, so the
			// off-screen layer is hidden behind those models; both textures have the same size.
			Cam.cullingMask = (1<<LayerName.iOffScreenRenderingLayer);
			Cam.SetTargetBuffers(m_texTargetImg.colorBuffer,m_texLowResDepth.depthBuffer);
			Cam.Render();
		}
		
		public bool CamOn
		{
			get { return m_bIsActive; }
			set 
			{
				m_bIsActive = value;
				m_postResultMerge.enabled = value;
				
				if(value)
				{
					// The main camera stops drawing these layers while active; the disabling
					// branch ORs them back.
					Singleton<CameraMgr>.Instance.MainCamera.cullingMask &= ~((1 << LayerName.iOffScreenRenderingLayer)|(1 << LayerName.iFrontObject));
					
					ResetCameraParam();
					m_texLowResDepth = new RenderTexture(Mathf.FloorToInt(Screen.width * m_fResolutionScale),Mathf.FloorToInt(Screen.height * m_fResolutionScale),24,RenderTextureFormat.ARGB32);							
					m_texTargetImg = new RenderTexture(Mathf.FloorToInt(Screen.width * m_fResolutionScale),Mathf.FloorToInt(Screen.height * m_fResolutionScale),24,RenderTextureFormat.ARGB32);
					
					m_matResultMerge.SetTexture("_SecondaryTex", m_texTargetImg);
					
					Singleton<CameraMgr>.Instance.CameraCtrl.onPreRender += RenderOffScreenImg;
				}
				else
				{
					Singleton<CameraMgr>.Instance.MainCamera.cullingMask |= (1 << LayerName.iOffScreenRenderingLayer)|(1 << LayerName.iFrontObject);
					
					if(m_texLowResDepth != null)
					{
						m_texLowResDepth.Release();
						m_texLowResDepth = null;
					}
					if(m_texTargetImg != null)
					{
						m_texTargetImg.Release();
						m_texTargetImg = null;
					}
					
					Singleton<CameraMgr>.Instance.CameraCtrl.onPreRender -= RenderOffScreenImg;
				}
			}
		}
		
		public Camera Cam
		{
			get { return m_camOffScreenRenderingCam; }
		}
		
		public RenderTexture DownSamplingDepth
		{
			get { return m_texLowResDepth; }
		}
		
		public RenderTexture TargetTexture
		{
			get { return m_texTargetImg; }
		}
	}
}
