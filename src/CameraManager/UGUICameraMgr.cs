/*
 * Holds the chat-root, root and HUD canvas cameras in one shared instance and returns them by
 * type; setting the root camera also prepares a disabled black-and-white effect on
 * GameTools.UICanvasCamera.
 */
using UnityEngine;
using Engine;

namespace CameraManager
{
	public class UGUICameraMgr
	{
		private static UGUICameraMgr m_kInstance;
		private Camera 	m_camChatRootCanvas 		= null;	
		private Camera 	m_camRootCanvas 			= null;	
		private Camera 	m_camHudCanvas 				= null;
		
		public PostEffect.BlackAndWhite UICameraBlackAndWhite = null;

		
		/// <summary>
		/// A second construction throws, so callers go through Instance or GetInstance, which
		/// builds the instance on first use.
		/// </summary>
		public UGUICameraMgr ()
		{
			if( m_kInstance == null)
			{
				m_kInstance = this;
			}
			else
			{
				throw(new System.Exception("UGUICameraMgr is a singleton!"));		
			}
		}

		public static UGUICameraMgr GetInstance()
		{
			if(m_kInstance == null)
			{
				new UGUICameraMgr();
			}
			
			return m_kInstance;
		}	
		
		public static UGUICameraMgr Instance{ get { return GetInstance(); } }
		
		#region Properties

		public Camera ChatRootCamera
		{ 
			get { return m_camChatRootCanvas; } 
			set { m_camChatRootCanvas = value; }
		}
		
		public Camera RootCamera
		{ 
			get { return m_camRootCanvas; } 
			set 
			{
				m_camRootCanvas = value;
				
				// The effect goes on GameTools.UICanvasCamera, not on the assigned camera; it is
				// added only if missing and disabled again on every set.
				if (!GameTools.UICanvasCamera.GetComponent<PostEffect.BlackAndWhite> ())
				{
					GameTools.UICanvasCamera.AddComponent<PostEffect.BlackAndWhite> ();
				}
				UICameraBlackAndWhite = GameTools.UICanvasCamera.GetComponent<PostEffect.BlackAndWhite>();
				UICameraBlackAndWhite.enabled = false;
				
			}
		}
		
		public Camera HudCamera
		{ 
			get { return m_camHudCanvas; } 
			set { m_camHudCanvas = value; }
		}
		#endregion
		public Camera GetCamera(UGUI_CAM_TYPE type = UGUI_CAM_TYPE.ROOT_CANVAS_CAM)
		{
			switch(type)
			{
				case UGUI_CAM_TYPE.CHAT_ROOT_CANVAS_CAM:
					return ChatRootCamera;
				case UGUI_CAM_TYPE.ROOT_CANVAS_CAM:
					return RootCamera;
				case UGUI_CAM_TYPE.HUD_CANVAS_CAM:
					return HudCamera;
				// Unlisted types fall back to the root camera.
				default:
					return RootCamera;
			}
		}
	}

}
