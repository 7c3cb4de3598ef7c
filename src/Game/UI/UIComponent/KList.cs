using System.Collections.Generic;
using UnityEngine;

namespace Game.UI.UIComponent
{
	/// <summary>
	/// A list of items cloned from the content's first child (the template, hidden), one per datum.
	/// Items are laid from the top left in blocks of topToDownCount rows by leftToRightCount columns,
	/// the blocks going left to right. A page holds the items over TotalPage of the KScrollPage above
	/// (all of them without one); items are prepared a page at a time and unprepared when more than
	/// one page away from the page prepared last.
	/// </summary>
	public class KList : MonoBehaviour
	{
		public enum KListDirection
		{
			LeftToRight,
		}

		/// <summary>
		/// One item of a KList. Index is its place in the data list; Prepare fills it when its page
		/// comes into view and Unprepare empties it again.
		/// </summary>
		public class KListItemBase : MonoBehaviour
		{
			public virtual int Index { get; set; }

			protected virtual void Awake()
			{
			}

			public virtual void Prepare()
			{
			}

			public virtual void Unprepare()
			{
			}

			/// <summary>
			/// The first GameObject named name below this item (any depth), or null.
			/// </summary>
			protected GameObject GetChild(string name)
			{
				foreach (Transform child in GetComponentsInChildren<Transform>(true))
				{
					if (child != transform && child.name == name)
					{
						return child.gameObject;
					}
				}
				return null;
			}
		}

		private int m_iPaddingTop;
		private int m_iPaddingRight;
		private int m_iPaddingBottom;
		private int m_iPaddingLeft;
		private int m_iTopToDownGap;
		private int m_iLeftToRightGap;
		private KListDirection m_eDirection = KListDirection.LeftToRight;
		private int m_iTopToDownCount = 1;
		private int m_iLeftToRightCount = 1;
		private GameObject m_kTemplate;
		private List<KListItemBase> m_kItems = new List<KListItemBase>();
		private List<bool> m_kPrepared = new List<bool>();

		public void SetPadding(int top, int right, int bottom, int left)
		{
			m_iPaddingTop = top;
			m_iPaddingRight = right;
			m_iPaddingBottom = bottom;
			m_iPaddingLeft = left;
			Layout();
		}

		public void SetGap(int topToDownGap, int leftToRightGap)
		{
			m_iTopToDownGap = topToDownGap;
			m_iLeftToRightGap = leftToRightGap;
			Layout();
		}

		public void SetDirection(KListDirection direction, int topToDownCount, int leftToRightCount)
		{
			m_eDirection = direction;
			m_iTopToDownCount = Mathf.Max(1, topToDownCount);
			m_iLeftToRightCount = Mathf.Max(1, leftToRightCount);
			Layout();
		}

		/// <summary>
		/// Replaces the items: the old ones are unprepared and destroyed, and one TItem is made for
		/// each datum, with Index set to its place in dataList. None is prepared yet.
		/// </summary>
		public void SetDataList<TItem>(List<object> dataList) where TItem : KListItemBase
		{
			for (int i = 0; i < m_kItems.Count; i++)
			{
				if (m_kPrepared[i])
				{
					m_kItems[i].Unprepare();
				}
				Destroy(m_kItems[i].gameObject);
			}
			m_kItems.Clear();
			m_kPrepared.Clear();
			if (m_kTemplate == null)
			{
				m_kTemplate = transform.GetChild(0).gameObject;
				m_kTemplate.SetActive(false);
			}
			for (int i = 0; i < dataList.Count; i++)
			{
				GameObject go = Instantiate(m_kTemplate);
				go.name = m_kTemplate.name + i;
				go.transform.SetParent(transform, false);
				go.SetActive(true);
				TItem item = go.AddComponent<TItem>();
				item.Index = i;
				m_kItems.Add(item);
				m_kPrepared.Add(false);
			}
			Layout();
		}

		/// <summary>
		/// Prepares the items of page and unprepares those more than one page away from it.
		/// </summary>
		public void PrepareItemPage(int page)
		{
			int perPage = ItemsPerPage;
			for (int i = 0; i < m_kItems.Count; i++)
			{
				int itemPage = i / perPage;
				if (itemPage == page && !m_kPrepared[i])
				{
					m_kItems[i].Prepare();
					m_kPrepared[i] = true;
				}
				else if (Mathf.Abs(itemPage - page) > 1 && m_kPrepared[i])
				{
					m_kItems[i].Unprepare();
					m_kPrepared[i] = false;
				}
			}
		}

		private int ItemsPerPage
		{
			get
			{
				KScrollPage scrollPage = GetComponentInParent<KScrollPage>();
				if (scrollPage == null || m_kItems.Count == 0)
				{
					return Mathf.Max(1, m_kItems.Count);
				}
				return (m_kItems.Count + scrollPage.TotalPage - 1) / scrollPage.TotalPage;
			}
		}

		private void Layout()
		{
			if (m_kTemplate == null)
			{
				return;
			}
			RectTransform templateRect = m_kTemplate.transform as RectTransform;
			Vector2 size = templateRect != null ? templateRect.sizeDelta : Vector2.zero;
			int blockSize = m_iTopToDownCount * m_iLeftToRightCount;
			int columns = 0;
			int rows = 0;
			for (int i = 0; i < m_kItems.Count; i++)
			{
				int inBlock = i % blockSize;
				int row = inBlock / m_iLeftToRightCount;
				int column = i / blockSize * m_iLeftToRightCount + inBlock % m_iLeftToRightCount;
				columns = Mathf.Max(columns, column + 1);
				rows = Mathf.Max(rows, row + 1);
				Vector2 pos = new Vector2(m_iPaddingLeft + column * (size.x + m_iLeftToRightGap), -(m_iPaddingTop + row * (size.y + m_iTopToDownGap)));
				RectTransform itemRect = m_kItems[i].transform as RectTransform;
				if (itemRect != null)
				{
					itemRect.anchorMin = itemRect.anchorMax = itemRect.pivot = new Vector2(0, 1);
					itemRect.anchoredPosition = pos;
				}
				else
				{
					m_kItems[i].transform.localPosition = pos;
				}
			}
			RectTransform content = transform as RectTransform;
			if (content != null)
			{
				content.sizeDelta = new Vector2(m_iPaddingLeft + m_iPaddingRight + columns * (size.x + m_iLeftToRightGap) - (columns > 0 ? m_iLeftToRightGap : 0),
					m_iPaddingTop + m_iPaddingBottom + rows * (size.y + m_iTopToDownGap) - (rows > 0 ? m_iTopToDownGap : 0));
			}
		}
	}
}
