/*
 * Produces fading afterimage copies of a reference GameObject. While active, OnUpdate clones the
 * object every produce interval up to a cap. Each clone loses its animation and physics and has
 * its materials switched to a phantom shader. The modulate-color alpha of each clone then fades to
 * zero over the fade-out time, and the clone is destroyed. Active, Deactive and OnUpdate share
 * registration with IzModelPhantomManager: an instance joins the manager's update list on first
 * activation and leaves only once it is inactive and its last clone is gone, so clones keep fading
 * after Deactive. SetRefGameObject must be called before Active.
 */
using UnityEngine;
using System.Collections.Generic;

public class IzModelPhantom
{
	protected bool m_bActive;
	protected GameObject m_kRefGO;
	protected int m_iMaxPhantom;
	protected List<PHANTOM_GEOMETRY_INFO> m_listPGI;
	protected string m_strModulateShaderParamName;
	protected string m_strLightScaleShaderParamName;
	protected Shader m_kPhantomShader;
	protected Color m_colorMod;
	protected float m_fColorLight;
	protected float m_fFadeOutTime;
	protected float m_fProduceIntervalTime;
	/// <summary>
	/// Time accumulated toward the next clone. Active preloads it with the full interval, so the
	/// first OnUpdate after activation produces a clone immediately if the cap allows.
	/// </summary>
	protected float m_fProduceIntervalTick;
	protected List<string> m_listExceptObjectName;

	public IzModelPhantom()
	{
		m_bActive = false;
		m_fFadeOutTime = 1.0f;
		m_fProduceIntervalTime = 0.2f;
		m_iMaxPhantom = 5;
		m_kPhantomShader = Shaders.Find("JQT4/Transparent/RimPhantom");
		m_strModulateShaderParamName = "_ModulateColor";
		m_strLightScaleShaderParamName = "_ColorLight";
		m_colorMod.r = 0.1f;
		m_colorMod.g = 0.3f;
		m_colorMod.b = 1;
		m_colorMod.a = 1;
		m_fColorLight = 0.2f;
		m_listPGI = new List<PHANTOM_GEOMETRY_INFO>();
	}
	/// <summary>
	/// Copies the cap, color, fade-out time, produce interval and a separate copy of the exclusion
	/// list. The reference object, light scale and shader parameter names take the constructor
	/// defaults, and the copy starts inactive.
	/// </summary>
	public IzModelPhantom Clone()
	{
		IzModelPhantom kPht = new IzModelPhantom();
		kPht.m_iMaxPhantom = m_iMaxPhantom;
		kPht.m_colorMod = m_colorMod;
		kPht.m_fFadeOutTime = m_fFadeOutTime;
		kPht.m_fProduceIntervalTime = m_fProduceIntervalTime;
		if (m_listExceptObjectName != null)
		{
			kPht.m_listExceptObjectName = new List<string>();
			kPht.m_listExceptObjectName.AddRange(m_listExceptObjectName);
		}
		return kPht;
	}
	/// <summary>
	/// Nodes in later clones whose transform name matches an entry are destroyed; duplicate names
	/// are ignored.
	/// </summary>
	public void AddExceptObjectName(string strName)
	{
		if (m_listExceptObjectName == null)
			m_listExceptObjectName = new List<string>();
		if (m_listExceptObjectName.IndexOf(strName) == -1)
			m_listExceptObjectName.Add(strName);
	}
	public void SetRefGameObject(GameObject kRefGO)
	{
		m_kRefGO = kRefGO;
	}

	public void SetProduceIntervalTime(float fTime)
	{
		m_fProduceIntervalTime = fTime;
	}

	public void SetMaxPhantomNum(int iNum)
	{
		m_iMaxPhantom = iNum;
	}

	public void SetModulateColor(Color colorMod)
	{
		m_colorMod = colorMod;
	}

	public void SetColorLight(float fColorLight)
	{
		m_fColorLight = fColorLight;
	}

	public void SetFadeOutTime(float fFadeOutTime)
	{
		m_fFadeOutTime = fFadeOutTime;
	}

	public void Active()
	{
		Logger.Log("Active phantom: " + m_kRefGO.name + " time: " + Time.time);

		// An instance can still be registered after Deactive while old clones fade. Checking both
		// conditions keeps a reactivation from adding it to the manager list a second time.
		bool bRegistered = m_bActive || m_listPGI.Count > 0;
		m_bActive = true;
		m_fProduceIntervalTick = m_fProduceIntervalTime;
		if (!bRegistered)
			IzModelPhantomManager.ms_kSig.AddToActive(this);
	}

	public void Deactive()
	{
		if (m_bActive == false)
			return;
		Logger.Log("Deactive phantom: " + m_kRefGO.name + " time: " + Time.time);

		m_bActive = false;
		// While clones are still fading, removal is left to OnUpdate, which requests it when the
		// last one is destroyed.
		if (m_listPGI.Count == 0)
			IzModelPhantomManager.ms_kSig.RemoveFromActive(this);
	}

	private void ProducePhantom()
	{
		PHANTOM_GEOMETRY_INFO kInfo = new PHANTOM_GEOMETRY_INFO();
		kInfo.m_kPhtGO = GameObjectExt.Instantiate(m_kRefGO, true);
		if (m_listExceptObjectName != null && m_listExceptObjectName.Count > 0)
		{
			IzNodeTraveler.ON_WALK fnWalk = delegate(Transform kTraf)
			{
				if (m_listExceptObjectName.IndexOf(kTraf.name) != -1)
				{
					// Detaching takes the node out of the clone's hierarchy immediately,
					// regardless of when the destroy takes effect.
					kTraf.parent = null;
					kTraf.gameObject.Destroy();
				}
				return true;
			};
			IzNodeTraveler.TravelNodeFirstStop(kInfo.m_kPhtGO.transform, fnWalk);
		}
		kInfo.m_kPhtGO.transform.position = m_kRefGO.transform.position;

		int iLoop;
		Animator kAni = kInfo.m_kPhtGO.GetComponent<Animator>();
		if (kAni != null)
			kAni.enabled = false;
		// Physics components are removed so the clone stays where it was placed instead of falling
		// or colliding.
		Rigidbody kRig = kInfo.m_kPhtGO.GetComponent<Rigidbody>();
		if (kRig != null)
			GameObjectExt.Destroy(kRig);
		Collider kCollider = kInfo.m_kPhtGO.GetComponent<Collider>();
		if (kCollider != null)
			GameObjectExt.Destroy(kCollider);

		Renderer[] kRs = kInfo.m_kPhtGO.GetComponentsInChildren<Renderer>();
		for (iLoop = 0; iLoop < kRs.Length; iLoop++)
		{
			// Reading Renderer.material gives each renderer its own material instance. The index
			// check skips instances already collected, so each one is set up and faded once.
			if (kInfo.m_listMatl.IndexOf(kRs[iLoop].material) != -1)
				continue;
			kRs[iLoop].material.shader = m_kPhantomShader;
			kInfo.m_listMatl.Add(kRs[iLoop].material);
			kRs[iLoop].material.SetFloat(m_strLightScaleShaderParamName, m_fColorLight);
		}
		
		m_listPGI.Add(kInfo);
	}

	public void OnUpdate(float fIntervalTime)
	{
		if (m_listPGI.Count > 0)
		{
			int i;

			for (i = 0; i < m_listPGI.Count; i++)
			{
				// A clone whose tick has reached the fade-out time is destroyed. i is stepped back
				// so the element that shifted into slot i is not skipped.
				if (m_listPGI[i].m_fFadeOutTick >= m_fFadeOutTime)
				{
					m_listPGI[i].m_kPhtGO.Destroy();
					m_listPGI.RemoveAt(i);

					if (m_bActive == false && m_listPGI.Count == 0)
						IzModelPhantomManager.ms_kSig.RemoveFromActive(this);

					i--;
					continue;
				}

				int j;
				// Alpha fades linearly from the modulate color's alpha. With the default 1.0 s
				// fade, a tick of 0.25 gives fPercent 0.75 and alpha 1 × 0.75 = 0.75. The tick is
				// advanced after the color is applied.
				float fPercent = 1.0f - m_listPGI[i].m_fFadeOutTick / m_fFadeOutTime;
				Color colorMod = m_colorMod;
				colorMod.a *= fPercent;
				for (j = 0; j < m_listPGI[i].m_listMatl.Count; j++)
				{
					m_listPGI[i].m_listMatl[j].SetColor(m_strModulateShaderParamName, colorMod);
				}
				m_listPGI[i].m_fFadeOutTick += fIntervalTime;
			}
		}
		
		if (m_bActive == false)
			return;
		if (m_listPGI.Count < m_iMaxPhantom && m_fProduceIntervalTick >= m_fProduceIntervalTime)
		{
			// Subtracting the interval instead of zeroing the tick keeps leftover time: with
			// interval 0.2 and tick 0.25, 0.05 carries over. At most one clone is produced per
			// call, and the tick keeps growing while the cap is reached.
			m_fProduceIntervalTick -= m_fProduceIntervalTime;
			ProducePhantom();
		}
		m_fProduceIntervalTick += fIntervalTime;
	}
	
	/// <summary>
	/// Per-clone record holding the clone, the material instances whose color is faded, and the
	/// time elapsed since the clone was produced.
	/// </summary>
	protected class PHANTOM_GEOMETRY_INFO
	{
		public GameObject m_kPhtGO;
		public List<Material> m_listMatl;
		public float m_fFadeOutTick;
		public PHANTOM_GEOMETRY_INFO()
		{
			m_fFadeOutTick = 0.0f;
			m_listMatl = new List<Material>();
		}
	}
}
