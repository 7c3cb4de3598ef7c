/*
 * Renders a shadow map from a hidden orthographic camera and publishes it, with its matrices and
 * light direction, as global shader values, while switching the battle scene's shadow-receiver
 * materials between shadowed and plain shaders. SetUpCamera creates the camera once and
 * (re)allocates the map; CamOn hooks RenderShadowMap into the main camera's pre-render event,
 * which refreshes the globals and redraws each frame. Quality picks the map size and turns the
 * camera on or off.
 */
using UnityEngine;

namespace CameraManager
{
	public class ShadowCasterMgr
	{
		public enum SHADOW_TYPE
		{
			SOFT = 0,
			HARD = 1,
		}
		
		public enum SHADOW_QUALITY
		{
			HIGH = 0,
			MEDIUM = 1,
			LOW = 2,
			NONE = 3,
		}
		
		private GameObject 	m_objCamNode = null;
		private Transform 	m_transCam = null;
		
		private Shader m_shaderDepthRenderer = null;
		private Camera 		m_camShadowCastCam = null;
		private RenderTexture m_texShadowMap = null;
		private ShadowCastCamera m_casterCtrl = null;
		
		/// <summary>
		/// Map sizes per quality: HIGH 1024, MEDIUM 512, LOW 256, all square.
		/// </summary>
		private readonly int HIGH_QUALITY_TEX_WIDTH	= 1024;
		private readonly int HIGH_QUALITY_TEX_HEIGHT = 1024;
		
		private readonly int MEDIUM_QUALITY_TEX_WIDTH	= 512;
		private readonly int MEDIUM_QUALITY_TEX_HEIGHT = 512;
		
		private readonly int LOW_QUALITY_TEX_WIDTH	= 256;
		private readonly int LOW_QUALITY_TEX_HEIGHT	= 256;
		
		private bool 		m_bIsActive = false;

		private SHADOW_QUALITY m_shadowQuality;

		public ShadowCasterMgr ()
		{
			
		}
		
		public void SetUpCamera(int texWidth = 1024,int texHeight = 1024)
		{
			m_shaderDepthRenderer = Shaders.Find("Custom/DepthRenderer");
			
			if(m_texShadowMap != null)
			{
				m_texShadowMap.Release();
			}
			
			// The camera node is built only on the first call; later calls only swap the texture.
			if(m_objCamNode == null)
			{
				m_objCamNode = new GameObject();
				m_objCamNode.name = "ShadowCastCam";
				
				m_camShadowCastCam = m_objCamNode.AddComponent<Camera>();
				m_transCam = m_objCamNode.GetComponent<Transform>();
				
				m_camShadowCastCam.clearFlags = CameraClearFlags.Color;
				m_camShadowCastCam.orthographic = true;
				m_camShadowCastCam.backgroundColor = new Color(1f, 1f, 1f, 1f);
				m_camShadowCastCam.farClipPlane = 400f;

				m_camShadowCastCam.enabled = false;
				
				m_casterCtrl =  m_objCamNode.AddComponent<ShadowCastCamera>();
				
				GameObject.DontDestroyOnLoad(m_objCamNode);
			}
			
			m_texShadowMap = new RenderTexture(texWidth,texHeight,24,RenderTextureFormat.ARGB32);
			m_camShadowCastCam.targetTexture = m_texShadowMap;
			
			
			// An empty-mask render fills the fresh map with the white background before anything
			// is drawn into it.
			m_camShadowCastCam.cullingMask = 0;
			m_camShadowCastCam.Render();
			
			SetShadowParams();
			
			m_camShadowCastCam.cullingMask = (1 << LayerName.iModelLayer) | (1 << LayerName.iNPCLayer) | (1 << LayerName.iShadowProjectorLayer);
			m_casterCtrl.Tex = m_texShadowMap;
		}
		
		public void SetShadowParams()
		{
			if(m_camShadowCastCam == null) return;
			
			Vector4 projParams;
			Vector3 globalShadowLightDir;
			// Packs (1, near, far, 1/far); with far 400 the last is 0.0025.
			projParams = new Vector4(1.0f,m_camShadowCastCam.nearClipPlane,m_camShadowCastCam.farClipPlane,1 / m_camShadowCastCam.farClipPlane);
			// Fixed light direction, stored on the caster component for RenderShadowMap.
			globalShadowLightDir = new Vector3(-0.25f, -1f, -0.22f);
			m_camShadowCastCam.orthographicSize = 10f;	
			m_casterCtrl.GlobalLightDir = globalShadowLightDir;

			// The Vector3 becomes a Vector4 with w 0 here, so the inverse-transpose of the view
			// matrix turns it as a direction into camera space.
			globalShadowLightDir = Singleton<CameraMgr>.Instance.MainCamera.worldToCameraMatrix.inverse.transpose * globalShadowLightDir;
		
			Shader.SetGlobalTexture("_CustomShadowMap0",m_texShadowMap);
			Shader.SetGlobalMatrix("_ShadowCasterVPMatrix",Matrix4x4.identity);
			Shader.SetGlobalMatrix("_ShadowCasterVMatrix",Matrix4x4.identity);
			Shader.SetGlobalVector("_CustomLightDir",globalShadowLightDir.normalized);
			Shader.SetGlobalVector("_ShadowCasterProjParams", projParams);
		}
		
		public void Refresh()
		{
			// Flips the active state rather than forcing it on, then matches the receiver shaders
			// to it.
			CamOn = !CamOn;
			
			ResetSceneMatShader();
		}
		
		public void RenderShadowMap()
		{
			Matrix4x4 vpMat = Cam.projectionMatrix * Cam.worldToCameraMatrix;
			// Recomputed every frame because the main camera's view changes.
			Vector3 lightDirInCameraSpace = Singleton<CameraMgr>.Instance.MainCamera.worldToCameraMatrix.inverse.transpose * m_casterCtrl.GlobalLightDir;
			
			Shader.SetGlobalMatrix("_ShadowCasterVPMatrix",vpMat);
			Shader.SetGlobalMatrix("_ShadowCasterVMatrix",Cam.worldToCameraMatrix);
			Shader.SetGlobalFloat("_ShadowFactor", m_casterCtrl.ShadowFactor);
			Shader.SetGlobalVector("_CustomLightDir",lightDirInCameraSpace.normalized);
				
		    // With the RenderType tag, only objects whose tag matches a subshader of the depth
		    // shader are drawn.
		    Cam.RenderWithShader(m_shaderDepthRenderer, "RenderType");
		}
		
		public void ResetSceneMatShader()
		{
			// Only battle scenes are touched; ShadowReciver0 to 4 are looked up and absent ones
			// skipped.
			if(SceneController.Instance.CurrentScene.SceneType != (int)SceneController.SceneMode.battle_scene) return;
			
			PropsProxy proxy = SceneController.Instance.CurScenePropsProxy;
			
			if(proxy == null) return;
			
			for(int i = 0;i < 5;++ i)
			{
				string strShadowReciver = "ShadowReciver" + i;
				GameObject objShadowReciver = proxy.GetGameObject(strShadowReciver);
				if(objShadowReciver != null)
				{
					if(m_bIsActive)
					{
						if(Utils.ObjectIsTransformFromTerrain(objShadowReciver))
						{
							objShadowReciver.GetComponent<Renderer>().sharedMaterial.shader = Shaders.Find("Nature/T4M4TexturesDiffuseWithShadow");
						}
						else
						{
							objShadowReciver.GetComponent<Renderer>().sharedMaterial.shader = Shaders.Find("Nature/DiffuseWithShadow");
						}
					}
					else
					{
						if(Utils.ObjectIsTransformFromTerrain(objShadowReciver))
						{
							objShadowReciver.GetComponent<Renderer>().sharedMaterial.shader = Shaders.Find("T4MShaders/ShaderModel2/Diffuse/T4M 4 Textures");
						}
						else
						{
							objShadowReciver.GetComponent<Renderer>().sharedMaterial.shader = Shaders.Find("Mobile/Diffuse");
						}					
					}
				}	
			}
		}
		
		#region Properties
		
		public bool CamOn 
		{ 
			get { return m_bIsActive; }
			set 
			{ 
				// Repeated values are ignored, so the handler is never added twice.
				if(m_bIsActive == value) return; 
				
				m_bIsActive = value;
				if(m_bIsActive)
					Singleton<CameraMgr>.Instance.CameraCtrl.onPreRender += RenderShadowMap;
				else
				{
					Singleton<CameraMgr>.Instance.CameraCtrl.onPreRender -= RenderShadowMap;
					// Turning off renders once with an empty mask so the map is cleared to white
					// rather than keeping the last shadows; the mask is then restored.
					int cullingMask = Cam.cullingMask;
					Cam.cullingMask = 0;
					Cam.Render();
					Cam.cullingMask = cullingMask;
				}
			}
		}
		
		public Camera Cam
		{
			get { return m_camShadowCastCam; }	
		}
		
		public RenderTexture ShadowMap
		{
			get { return m_texShadowMap; }
		}
		
		public SHADOW_QUALITY Quality
		{
			set {
				// Checks the old quality: if it is not NONE and the camera is off, the camera is
				// turned back on even when the value is unchanged.
				if(m_shadowQuality != SHADOW_QUALITY.NONE && !CamOn)
				{
					CamOn = true;
					ResetSceneMatShader();
				}

				// A same value stops here without resizing: m_shadowQuality starts as HIGH, so on
				// a fresh instance setting HIGH only turns the camera on.
				if(m_shadowQuality == value) return;
				
				m_shadowQuality = value;
				
				int texWidth;
				int texHeight;
				
				switch(m_shadowQuality)
				{
				case SHADOW_QUALITY.HIGH:
					if(!CamOn)
					{
						CamOn = true;
					}
					ResetSceneMatShader();
					texWidth = HIGH_QUALITY_TEX_WIDTH;
					texHeight = HIGH_QUALITY_TEX_HEIGHT;
					break;
				case SHADOW_QUALITY.MEDIUM:
					if(!CamOn)
					{
						CamOn = true;
					}
					ResetSceneMatShader();
					texWidth = MEDIUM_QUALITY_TEX_WIDTH;
					texHeight = MEDIUM_QUALITY_TEX_HEIGHT;
					break;
				case SHADOW_QUALITY.LOW:
					if(!CamOn)
					{
						CamOn = true;
					}
					ResetSceneMatShader();
					texWidth = LOW_QUALITY_TEX_WIDTH;
					texHeight = LOW_QUALITY_TEX_HEIGHT;
					break;
				// NONE turns the camera off and plain shaders back on, keeping the current map.
				case SHADOW_QUALITY.NONE:
					CamOn = false;
					ResetSceneMatShader();
					return;
				// Values outside the enum fall back to HIGH's size.
				default:
					if(!CamOn)
					{
						CamOn = true;
					}
					ResetSceneMatShader();
					texWidth = HIGH_QUALITY_TEX_WIDTH;
					texHeight = HIGH_QUALITY_TEX_HEIGHT;
					break;
				}
				
				// Any new non-NONE quality rebuilds the map at its size, e.g. LOW gives 256x256.
				SetUpCamera(texWidth,texHeight);
			}
		}
		
		#endregion
	}
}
