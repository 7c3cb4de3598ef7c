/*
 * Drives a physics death effect on a replacement model. SetReplaceGameObject gives the model a
 * heavy rigidbody and collects its "part_" nodes that have colliders as lighter separate bodies.
 * Active copies a reference object's pose onto the model and registers with IzCommonItemManager.
 * AddForce or AddForceAtPosition detaches the parts and throws everything. After deathTime,
 * OnUpdate fires the end callback once, reattaches the parts and deregisters. Colliders receive
 * whatever LoadDRSPhysicMaterial has stored at the time SetReplaceGameObject runs. OnUpdate clears
 * the model and the part list, so SetReplaceGameObject must be called again before reuse.
 */
using UnityEngine;
using Engine;
using System.Collections.Generic;

public class IzReplaceDeathShow : IzCommonItem
{
	public delegate void ON_END(IzReplaceDeathShow kRDS, object kArg);

	/// <summary>
	/// Counter shared by all instances; each constructor takes the next value as m_iID, starting at
	/// 0.
	/// </summary>
	private static int ms_iID = 0;

	/// <summary>
	/// One detachable piece: its object, its original parent for reattaching, an optional
	/// "force_pt" child where force is applied, and its share of the applied force.
	/// </summary>
	private class PART_INFO
	{
		public GameObject kPartGO;
		public Transform kParentTRS;
		public Transform kForcePt;
		public float fForceFactor;
	}

	private bool m_bActive;
	private GameObject m_kDeathGO;
	private Rigidbody m_kRig;
	private List<PART_INFO> m_listPI;

	private float m_fDeathTime;
	private float m_fDeathTick;
	private ON_END m_fnEnd;
	private object m_kArg;

	public int m_iID;
	private static PhysicMaterial ms_kDRSPhyMatl;

	public IzReplaceDeathShow()
	{
		m_iID = ms_iID++;
	}
	
	public static void LoadDRSPhysicMaterial()
	{
		string strURL = "PhysicMaterials/dra_actor.assetbundle";
		// Runs once the bundle has downloaded. Either failure path logs the URL and leaves the
		// shared material unset.
		ResourceManager.DownLoadCallBack fnLoadOK = delegate(object kData) {
			Engine.Resource kRes = ResourceManager.Instance.GetResource(strURL, false);
			if (kRes.MainAsset == null)
			{
				Logger.LogError("Load failed: " + strURL);
				return;
			}
			ms_kDRSPhyMatl = kRes.MainAsset as PhysicMaterial;
			if (ms_kDRSPhyMatl == null)
			{
				Logger.LogError("Load failed: " + strURL);
				return;
			}
			// Keeps the material alive across scene loads so later death shows can still assign
			// it.
			UnityEngine.Object.DontDestroyOnLoad(ms_kDRSPhyMatl);
		};
		ResourceManager.Instance.DownLoadBundle(strURL, fnLoadOK, 0);
	}

	public static PhysicMaterial drsPhysicMaterial
	{
		get { return ms_kDRSPhyMatl; }
	}

	public void SetReplaceGameObject(string strURL, GameObject kGO)
	{
		m_kDeathGO = kGO;

		m_kRig = kGO.GetComponent<Rigidbody>();
		if (m_kRig == null)
			m_kRig = kGO.AddComponent<Rigidbody>();
		// Drag and angular drag scale with mass, so mass 20 gives 2 for both.
		m_kRig.mass = 20;
		m_kRig.drag = m_kRig.mass * 0.1f;
		m_kRig.angularDrag = m_kRig.mass * 0.1f;
		m_kRig.useGravity = true;
		m_kRig.isKinematic = false;
		if (kGO.GetComponent<Collider>() != null)
		{
			kGO.GetComponent<Collider>().material = ms_kDRSPhyMatl;
		}

		IzNodeTraveler.ON_WALK fnWalk = delegate(Transform kNodeTRS) {
			// Any node whose name contains "part_" anywhere becomes a part, not only a name that
			// starts with it. Nodes without a collider are skipped with a warning.
			if (kNodeTRS.name.IndexOf("part_") == -1)
				return true;
			PART_INFO kPI = new PART_INFO();
			kPI.kPartGO = kNodeTRS.gameObject;
			if (kPI.kPartGO.GetComponent<Collider>() == null)
			{
				Logger.LogWarn("Can not find collider on: " + kPI.kPartGO.name);
				return true;
			}
			kPI.kParentTRS = kNodeTRS.parent;
			if (m_listPI == null)
			{
				m_listPI = new List<PART_INFO>();
			}

			Rigidbody kPIRig = kPI.kPartGO.GetComponent<Rigidbody>();
			if (kPIRig == null)
				kPIRig = kPI.kPartGO.AddComponent<Rigidbody>();
			// With the main mass of 20, a part weighs 3, with drag 0.3 and angular drag 0.03. Its
			// force factor is 3 / 20 × 0.5 = 0.075, so it receives 7.5% of the applied power
			// before jitter.
			kPIRig.mass = m_kRig.mass * 0.15f;
			kPIRig.drag = kPIRig.mass * 0.1f;
			kPIRig.angularDrag = kPIRig.drag * 0.1f;
			kPIRig.useGravity = true;
			kPIRig.isKinematic = false;
			kPI.fForceFactor = kPIRig.mass / m_kRig.mass * 0.5f;
			if (kPI.kPartGO.GetComponent<Collider>() != null)
			{
				kPI.kPartGO.GetComponent<Collider>().material = ms_kDRSPhyMatl;
			}
			
			kPI.kForcePt = kNodeTRS.Find("force_pt");
			
			m_listPI.Add(kPI);
			return true;
		};
		IzNodeTraveler.TravelNodeFirstStop(kGO.transform, fnWalk);
	}

	public Rigidbody rig
	{
		get { return m_kRig; }
	}

	public float deathTime
	{
		get { return m_fDeathTime; }
		set { m_fDeathTime = value; }
	}

	public void SetEndCallback(ON_END fnEnd, object kArg = null)
	{
		m_fnEnd = fnEnd;
		m_kArg = kArg;
	}

	public override void Reset()
	{
		m_bActive = false;
		m_fDeathTick = 0;
	}

	public void Active(GameObject kRefGO)
	{
		m_fDeathTick = 0;
		m_bActive = true;

		if (kRefGO != null)
		{
			Transform kRefTRS = kRefGO.transform;
			Transform kDeathTRS = m_kDeathGO.transform;
			// The model takes the reference's local transform. Each of its nodes then copies the
			// local transform of the first same-named node under the reference, so the effect
			// starts in the reference's current pose. Nodes with no match keep their own
			// transform.
			kDeathTRS.localPosition = kRefTRS.localPosition;
			kDeathTRS.localRotation = kRefTRS.localRotation;
			kDeathTRS.localScale = kRefTRS.localScale;
			
			Transform kRefSubTRS;
			IzNodeTraveler.ON_WALK fnWalk = delegate(Transform kTRS) {
				kRefSubTRS = IzNodeTraveler.FindFirstNodeByName(kRefTRS, kTRS.name);
				if (kRefSubTRS == null)
					return true;
				kTRS.localPosition = kRefSubTRS.localPosition;
				kTRS.localRotation = kRefSubTRS.localRotation;
				kTRS.localScale = kRefSubTRS.localScale;
				return true;
			};
			IzNodeTraveler.TravelNodeFirstStop(kDeathTRS, fnWalk);
		}

		if (m_kRig != null)
			m_kRig.velocity = Vector3.zero;
	
		IzCommonItemManager<IzReplaceDeathShow>.ms_kSig.Active(this);
	}
	
	public void AddForce(Vector3 vec3ForceDir, float fForcePower, ForceMode eMode = ForceMode.Impulse)
	{
		if (m_kRig != null)
		{
			m_kRig.AddForce(vec3ForceDir * fForcePower, eMode);
		}
		if (m_listPI != null)
		{
			for (int i = 0; i < m_listPI.Count; i++)
			{
				// Unparenting lets each part move independently of the main body under its own
				// rigidbody.
				m_listPI[i].kPartGO.transform.parent = null;
				// The factor is jittered by up to ±0.03, so 0.075 ranges from 0.045 to 0.105.
				float fForceFactor = m_listPI[i].fForceFactor + UnityEngine.Random.Range(-0.03f, 0.03f);
				// vec3ForceDir carries over between iterations. Each part adds a random vertical
				// bias to the direction left by the previous part and renormalizes, so the average
				// upward tilt grows along the list. For example, (1,0,0) plus 0.4 becomes about
				// (0.93,0.37,0).
				vec3ForceDir.y += UnityEngine.Random.Range(-0.2f, 0.4f);
				vec3ForceDir.Normalize();
				if (m_listPI[i].kForcePt != null)
				{
					m_listPI[i].kPartGO.GetComponent<Rigidbody>().AddForceAtPosition(vec3ForceDir * fForcePower * fForceFactor, m_listPI[i].kForcePt.position, eMode);
				}
				else
				{
					m_listPI[i].kPartGO.GetComponent<Rigidbody>().AddForce(vec3ForceDir * fForcePower * fForceFactor, eMode);
				}
			}
		}
	}

	public void AddForceAtPosition(Vector3 vec3ForceDir, float fForcePower, Vector3 vec3Pos, ForceMode eMode = ForceMode.Impulse)
	{
		if (m_kRig != null)
		{
			m_kRig.AddForceAtPosition(vec3ForceDir * fForcePower, vec3Pos, eMode);
		}
		if (m_listPI != null)
		{
			for (int i = 0; i < m_listPI.Count; i++)
			{
				m_listPI[i].kPartGO.transform.parent = null;
				// Jitter here is ±0.1 rather than ±0.03. The main body takes the force at vec3Pos,
				// while each part still uses its own force point or its center.
				float fForceFactor = m_listPI[i].fForceFactor + UnityEngine.Random.Range(-0.1f, 0.1f);
				vec3ForceDir.y += UnityEngine.Random.Range(-0.2f, 0.4f);
				vec3ForceDir.Normalize();
				if (m_listPI[i].kForcePt != null)
				{
					m_listPI[i].kPartGO.GetComponent<Rigidbody>().AddForceAtPosition(vec3ForceDir * fForcePower * fForceFactor, m_listPI[i].kForcePt.position, eMode);
				}
				else
				{
					m_listPI[i].kPartGO.GetComponent<Rigidbody>().AddForce(vec3ForceDir * fForcePower * fForceFactor, eMode);
				}
			}
		}
	}

	public override void OnUpdate(float fIntervalTime)
	{
		if (m_bActive == false)
			return;
		m_fDeathTick += fIntervalTime;
		// The end callback is cleared after its call, so it fires once per SetEndCallback.
		if (m_fDeathTick >= m_fDeathTime)
		{
			if (m_fnEnd != null)
			{
				m_fnEnd(this, m_kArg);
				m_fnEnd = null;
				m_kArg = null;
			}
			if (m_listPI != null)
			{
				for (int i = 0; i < m_listPI.Count; i++)
				{
					// Parts return to their recorded parents, restoring the hierarchy. Setting
					// parent keeps their world position, so they stay wherever physics left them.
					m_listPI[i].kPartGO.transform.parent = m_listPI[i].kParentTRS;
				}
				m_listPI.Clear();
			}
			m_listPI = null;
			m_kDeathGO = null;
			m_bActive = false;
			IzCommonItemManager<IzReplaceDeathShow>.ms_kSig.Deactive(this);
		}
	}
}
