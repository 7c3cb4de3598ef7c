/*
 * Singleton that calls OnUpdate on each registered IzModelPhantom once per Update. Removals
 * requested through RemoveFromActive are queued and applied at the start of the next Update, so a
 * phantom can request its own removal from inside OnUpdate without changing the list being
 * iterated.
 */
using UnityEngine;
using System.Collections.Generic;

public class IzModelPhantomManager
{
	public static IzModelPhantomManager ms_kSig;
	
	private List<IzModelPhantom> m_listPht;
	private List<IzModelPhantom> m_listNeedRemove;

	public IzModelPhantomManager()
	{
		if (ms_kSig != null)
		{
			Logger.LogError("This is a singlon: IzModelPhantomManager");
			return;
		}
		ms_kSig = this;
		m_listPht = new List<IzModelPhantom>();
		m_listNeedRemove = new List<IzModelPhantom>();
	}
	
	public void AddToActive(IzModelPhantom kPht)
	{
		m_listPht.Add(kPht);
	}
	
	public void RemoveFromActive(IzModelPhantom kPht)
	{
		m_listNeedRemove.Add(kPht);
	}
	
	private void ImplRemove()
	{
		for (int i = 0; i < m_listNeedRemove.Count; i++)
			m_listPht.Remove(m_listNeedRemove[i]);
		m_listNeedRemove.Clear();
	}
	
	public void Update(float fIntervalTime)
	{
		ImplRemove();
		for (int i = 0; i < m_listPht.Count; i++)
		{
			m_listPht[i].OnUpdate(fIntervalTime);
		}
	}
}
