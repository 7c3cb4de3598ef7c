/*
 * Runs timed whole-scene tint effects and a radial blur on the main camera. SetUp must run first:
 * it loads the shaders, adds a disabled RadialBlur component and hooks Update into the main camera
 * updater; Refresh then gathers the shared materials of the current scene's blink nodes. Each tint
 * effect swaps those materials to blinking shaders and stores a closure in its updater field; the
 * closure animates _BlinkColor each frame until it restores the original shaders, clears its field
 * and fires the callback.
 */
using UnityEngine;
using System.Collections.Generic;
using CameraManager;

namespace CameraManager
{
	public class SceneEffectMgr
	{		
		private Shader m_shaderSceneBlinking = null;
		private Shader m_shaderSceneBlinkingWithShadow = null;
		private Shader m_shaderMobileDiffuse = null;
		private Shader m_shaderMobileDiffuseWithShadow = null;
		private Shader m_shaderT4M4TBlinking = null;
		private Shader m_shaderT4M4TBlinkingWithShadow = null;
		private Shader m_shaderT4M4T = null;
		private Shader m_shaderT4M4TWithShadow = null;
		
		private Shader m_shaderRadialBlur = null;
		
		private PostEffect.RadialBlur m_postRadialBlur = null;
		
		/// <summary>
		/// Shared materials of SceneBlinkingNode0 to 9, filled by Refresh; changes reach every
		/// renderer sharing them.
		/// </summary>
		private List<Material> m_listTargetNodesMat = null;
		
		public enum SCENE_EFFECT_TYPE
		{
			BLINK_IN = 0,
			BLINK_OUT = 1,
			BLINK_INOUT = 2,
			FLASH = 3,
			MOTION_BLUR = 4,
		}
		
		public delegate void BLINK_COMPLETE_CALLBACK();
		/// <summary>
		/// Called by Update with the frame's delta time.
		/// </summary>
		public delegate void BLINK_UPDATER(float dt);
		
		public BLINK_UPDATER blinkIn;
		public BLINK_UPDATER blinkOut;
		public BLINK_UPDATER blinkInOut;
		public BLINK_UPDATER flash;
		
		public BLINK_UPDATER radialBlur;
		
		public SceneEffectMgr ()
		{
		}
		
		public void SetUp()
		{
			m_listTargetNodesMat = new List<Material>(10);
			
			m_shaderSceneBlinking = Shaders.Find("BattleEffect/SceneBlinking");
			m_shaderSceneBlinkingWithShadow = Shaders.Find("BattleEffect/SceneBlinkingWithShadow");
			m_shaderMobileDiffuse = Shaders.Find("Mobile/Diffuse");
			m_shaderMobileDiffuseWithShadow = Shaders.Find("Nature/DiffuseWithShadow"); 
			m_shaderT4M4TBlinking = Shaders.Find("BattleEffect/T4M4TSceneBlinking");
			m_shaderT4M4TBlinkingWithShadow = Shaders.Find("BattleEffect/T4M4TSceneBlinkingWithShadow"); 
			m_shaderT4M4T = Shaders.Find("T4MShaders/ShaderModel2/Diffuse/T4M 4 Textures");
			m_shaderT4M4TWithShadow = Shaders.Find("Nature/T4M4TexturesDiffuseWithShadow"); 
			
			Singleton<CameraMgr>.Instance.MainCamUpdater.onUpdate += Update;
						
			m_shaderRadialBlur = Shaders.Find("PostEffect/RadialBlur");
			
			Material mat = new Material(m_shaderRadialBlur);
			
			m_postRadialBlur = Singleton<CameraMgr>.Instance.MainCamera.gameObject.AddComponent<PostEffect.RadialBlur>();
			m_postRadialBlur.PostMat = mat;
			m_postRadialBlur.enabled = false;
		}
		
		public void Refresh()
		{
			m_listTargetNodesMat.Clear();
			
			PropsProxy proxy = SceneController.Instance.CurScenePropsProxy;
			
			if(proxy == null) return;
			// Only SceneBlinkingNode0 to 9 are looked up; absent ones are skipped.
			for(int i = 0;i < 10;++ i)
			{
				string strScenBlinkNode = "SceneBlinkingNode" + i;
				GameObject objScenBlinkNode = proxy.GetGameObject(strScenBlinkNode);
				if(objScenBlinkNode != null)
				{
				 	m_listTargetNodesMat.Add(objScenBlinkNode.GetComponent<Renderer>().sharedMaterial);	
				}
			}
		}
		
		/// <summary>
		/// Nulls the four tint updaters, so a new tint effect cancels a running one without its
		/// callback, then moves each material to the blinking shader that keeps its shadow variant;
		/// an already blinking shader maps to itself, so repeat calls change nothing.
		/// </summary>
		public void PrepareForBlinking()
		{
			if(m_listTargetNodesMat == null) return;
			
			blinkIn = null;
			blinkOut = null;
			blinkInOut = null;
			flash = null;
			
			for(int i = 0, length = m_listTargetNodesMat.Count;i < length;++i)
			{
				Material m = m_listTargetNodesMat[i];
				if(Utils.MatIsTransformFromTerrain(m))
				{
					m.shader = (m.shader == m_shaderT4M4TWithShadow || m.shader == m_shaderT4M4TBlinkingWithShadow) ? m_shaderT4M4TBlinkingWithShadow : m_shaderT4M4TBlinking;
				}
				else
				{
					m.shader = (m.shader == m_shaderMobileDiffuseWithShadow || m.shader == m_shaderSceneBlinkingWithShadow) ? m_shaderSceneBlinkingWithShadow : m_shaderSceneBlinking;
				}
			}
		}
		
		public void Update(float dt)
		{
			if(blinkIn != null)
			{
				blinkIn(dt);
			}
			if(blinkOut != null)
			{
				blinkOut(dt);
			}
			if(blinkInOut != null)
			{
				blinkInOut(dt);
			}
			if(flash != null)
			{
				flash(dt);
			}
			if(radialBlur != null)
			{
				radialBlur(dt);
			}
		}
		
		/// <summary>
		/// Reverses PrepareForBlinking: only blinking-with-shadow shaders go back to the shadowed
		/// plain shader, everything else to the non-shadow one.
		/// </summary>
		public void ClearOnBlinkComplete()
		{
			if(m_listTargetNodesMat == null) return;
			
			for(int i = 0, length = m_listTargetNodesMat.Count;i < length;++i)
			{
				Material m = m_listTargetNodesMat[i];
				if(Utils.MatIsTransformFromTerrain(m))
				{
					m.shader = (m.shader == m_shaderT4M4TBlinkingWithShadow) ? m_shaderT4M4TWithShadow : m_shaderT4M4T;
				}
				else
				{
					m.shader = (m.shader == m_shaderSceneBlinkingWithShadow) ? m_shaderMobileDiffuseWithShadow : m_shaderMobileDiffuse;
				}
			}
		}

		private void SetTint(Color color)
		{
			for(int i = 0, length = m_listTargetNodesMat.Count;i < length;++i)
			{
				m_listTargetNodesMat[i].SetColor("_BlinkColor",color);	
			}
		}
		
		public void BlinkIn(Color color, float time, float A,BLINK_COMPLETE_CALLBACK callback = null)
		{
			BLINK_UPDATER tmp = null;
			
			float lastTime = time;
			float revEplased = time;
			
			tmp = delegate(float dt) {
				// A time of zero or less finishes on the first Update.
				revEplased -= dt;
				if(revEplased <= 0f)
				{
					ClearOnBlinkComplete();
					
					blinkIn = null;
					if(callback != null)
					{
						callback();	
					}
				}
				else
				{
					// Weight runs from 1 to 0, so the tint starts at color*A and fades to white:
					// with time 2, after 0.5 s the weight is 0.75.
					SetTint(Color.Lerp(Color.white,color * A,revEplased / lastTime));
				}
			};
			
			PrepareForBlinking ();
			blinkIn = tmp;			
		}
		
		public void BlinkOut(Color color, float time,float A, BLINK_COMPLETE_CALLBACK callback = null)
		{
			BLINK_UPDATER tmp = null;
			
			float lastTime = time;
			float revEplased = time;
			
			tmp = delegate(float dt) {
				revEplased -= dt;
				if(revEplased <= 0f)
				{
					ClearOnBlinkComplete();
					blinkOut = null;
					if(callback != null)
					{
						callback();	
					}
				}
				else
				{
					// Reverse of BlinkIn: starts white and moves toward color*A; on finish the
					// original shaders return, so the final tint is not held.
					SetTint(Color.Lerp(color * A,Color.white,revEplased / lastTime));
				}
			};
			
			PrepareForBlinking ();
			blinkOut = tmp;	
		}
		
		public void BlinkInOut(Color color,float inTime,float midTime,float outTime, float A, BLINK_COMPLETE_CALLBACK callback = null)
		{
			BLINK_COMPLETE_CALLBACK tmp = null;
			BLINK_COMPLETE_CALLBACK outOverCallback = callback;
			// BlinkIn's completion schedules BlinkOut after midTime through DelayCall, and
			// BlinkOut's completion fires the caller's callback; between the phases the original
			// shaders are back, since BlinkIn restores them before its callback.
			tmp = delegate() {
				Utils.DELAY_FUNC func = delegate(object param) {
					BlinkOut(color, outTime,A, outOverCallback);	
				};
				Utils.DelayCall(midTime,func,null,Singleton<CameraMgr>.Instance.MainCamUpdater);
			};
			BlinkIn(color,inTime,A,tmp);
		}
		
		public void Flash(Color color,float time,float freq,float A,BLINK_COMPLETE_CALLBACK callback = null)
		{
			BLINK_UPDATER tmp = null;
			
			float eplased = 0f;
			float oneTime = 1 / freq;
			// Duration rounds up to whole periods: time 1.1 and freq 2 give period 0.5 and
			// ceil(2.2)=3, so 1.5 s.
			float lastTime = oneTime * Mathf.CeilToInt(time / oneTime);
			
			float omega = 2f * Mathf.PI / oneTime;
			
			tmp = delegate(float dt) {
				eplased += dt;
				if(eplased >= lastTime)
				{
					ClearOnBlinkComplete();
					flash = null;		
					
					if(callback != null)
					{
						callback();	
					}
				}
				else
				{
					// Weight 0.5-0.5cos(omega*t) goes from 0 to 1 and back each period, so each
					// flash starts and ends at white.
					SetTint(Color.Lerp(Color.white,color,-0.5f * Mathf.Cos(omega * eplased) + 0.5f));
				}
			};
			
			PrepareForBlinking();
			flash = tmp;
		}
		
		/// <summary>
		/// Independent of the tint effects: PrepareForBlinking leaves radialBlur alone, but a
		/// second call replaces the running updater.
		/// </summary>
		public void RadialBlur(float time,float A,float pow,Vector2 center)
		{
			BLINK_UPDATER tmp = null;
			
			// Vector2 converts to Vector4 with z and w set to 0.
			Vector4 fCenter = center;
			
			m_postRadialBlur.A = A;
			m_postRadialBlur.Center = fCenter;
			
			float revEplased = time;
			
			tmp = delegate(float dt) {
				revEplased -= dt;
				if(revEplased <= 0f)
				{
					m_postRadialBlur.RemoveEffect();
					radialBlur = null;
				}
				else
				{
					// Strength decays as A*(remaining/time)^pow: pow 2 at the halfway point gives
					// 0.25A.
					float scale = Mathf.Pow(revEplased / time,pow);
					m_postRadialBlur.A = A * scale;
				}
			};
			
			m_postRadialBlur.ApplyEffect();
			radialBlur = tmp;
		}
	}
}
