using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// A horizontal scroll view split into TotalPage pages: a drag ends snapped to the nearest page,
	/// and each change of CurrentPage is reported through onCurrentPageChanged.
	/// </summary>
	public class KScrollPage : ScrollRect
	{
		public class KScrollPageEvent
		{
			private Action<KScrollPage, int> m_kListeners;

			public void AddListener(Action<KScrollPage, int> call)
			{
				m_kListeners += call;
			}

			public void Invoke(KScrollPage scrollPage, int page)
			{
				if (m_kListeners != null)
				{
					m_kListeners(scrollPage, page);
				}
			}
		}

		private readonly KScrollPageEvent m_kOnCurrentPageChanged = new KScrollPageEvent();
		private int m_iTotalPage = 1;
		private int m_iCurrentPage;

		public KScrollPageEvent onCurrentPageChanged
		{
			get { return m_kOnCurrentPageChanged; }
		}

		public int TotalPage
		{
			get { return m_iTotalPage; }
			set
			{
				m_iTotalPage = Mathf.Max(1, value);
				if (m_iCurrentPage >= m_iTotalPage)
				{
					CurrentPage = m_iTotalPage - 1;
				}
			}
		}

		/// <summary>
		/// Setting it scrolls the content to that page (clamped to the pages there are).
		/// </summary>
		public int CurrentPage
		{
			get { return m_iCurrentPage; }
			set
			{
				int page = Mathf.Clamp(value, 0, m_iTotalPage - 1);
				horizontalNormalizedPosition = m_iTotalPage > 1 ? (float)page / (m_iTotalPage - 1) : 0f;
				if (page != m_iCurrentPage)
				{
					m_iCurrentPage = page;
					m_kOnCurrentPageChanged.Invoke(this, page);
				}
			}
		}

		public override void OnEndDrag(PointerEventData eventData)
		{
			base.OnEndDrag(eventData);
			CurrentPage = Mathf.RoundToInt(horizontalNormalizedPosition * (m_iTotalPage - 1));
		}

		/// <summary>
		/// The T on the object at path below this one, or null.
		/// </summary>
		public T GetChildComponent<T>(string path) where T : Component
		{
			Transform child = transform.Find(path);
			return child != null ? child.GetComponent<T>() : null;
		}
	}
}
