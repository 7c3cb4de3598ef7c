/*
 * Pools IzSprint objects and updates the active ones. GetSprint hands out a cached or new sprint.
 * Active pushes a sprint onto the front of a doubly linked list threaded through the sprints' own
 * m_kPre/m_kNext fields, while Deactive only queues it. Update first unlinks each queued sprint
 * and returns it to the cache, then walks the list calling OnUpdate. A sprint that releases itself
 * during the walk therefore stays linked until the next Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class IzSprintManager
{
	public static IzSprintManager ms_kSig;

	private HashSet<IzSprint> m_listCache;
	
	private IzSprint m_kActiveRoot;
	private HashSet<IzSprint> m_listDeactive;

	public IzSprintManager()
	{
		if (ms_kSig != null)
		{
			Logger.LogError("This is a singlon: IzSprintCache");
			return;
		}
		ms_kSig = this;
		m_listCache = new HashSet<IzSprint>();
		m_listDeactive = new HashSet<IzSprint>();
	}

	public IzSprint GetSprint()
	{
		IzSprint kSprint;
		if (m_listCache.Count > 0)
		{
			// Takes whichever entry the enumerator yields first, since HashSet order is
			// unspecified.
			HashSet<IzSprint>.Enumerator it = m_listCache.GetEnumerator();
			it.MoveNext();
			kSprint = it.Current;
			m_listCache.Remove(kSprint);
		}
		else
		{
			kSprint = new IzSprint();
		}
		// Release returns immediately for a sprint that is not active.
		kSprint.Release();
		return kSprint;
	}
	
	public void Active(IzSprint kSprint)
	{
		kSprint.m_kNext = m_kActiveRoot;
		kSprint.m_kPre = null;
		if (m_kActiveRoot != null)
			m_kActiveRoot.m_kPre = kSprint;
		m_kActiveRoot = kSprint;
	}

	public void Deactive(IzSprint kSprint)
	{
		// The HashSet absorbs repeated Deactive calls for one sprint before the next Update.
		m_listDeactive.Add(kSprint);
	}

	private void ReclaimSprint(IzSprint kSprint)
	{
		if (kSprint.m_kPre != null)
			kSprint.m_kPre.m_kNext = kSprint.m_kNext;
		if (kSprint.m_kNext != null)
			kSprint.m_kNext.m_kPre = kSprint.m_kPre;
		if (kSprint == m_kActiveRoot)
			m_kActiveRoot = kSprint.m_kNext;
		kSprint.m_kPre = null;
		kSprint.m_kNext = null;
		m_listCache.Add(kSprint);
	}

	public void Update(float fIntervalTime)
	{
		HashSet<IzSprint>.Enumerator it = m_listDeactive.GetEnumerator();
		while (it.MoveNext())
		{
			ReclaimSprint(it.Current);
		}
		m_listDeactive.Clear();

		IzSprint kCurr = m_kActiveRoot;
		while (kCurr != null)
		{
			kCurr.OnUpdate(fIntervalTime);
			kCurr = kCurr.m_kNext;
		}
	}
}
