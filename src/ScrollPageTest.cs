/*
 * Exercises a paged scroll list: 162 placeholder items across 9 pages, i.e. 18 per page. Page 0 is
 * prepared at start, and each page becomes prepared when it turns current. Each item shows one of
 * four icons chosen by its index.
 */
using UnityEngine;
using Game.UI.UIComponent;
using Game.UI.Builder;
using System.Collections.Generic;

public class ScrollPageTest : MonoBehaviour
{

	private KScrollPage _scrollPage;
	private KList _content;

	public ScrollPageTest()
	{

	}

	protected void Start()
	{
		_scrollPage = GetComponent<KScrollPage>();
		_scrollPage.TotalPage = 9;
		
		_content = _scrollPage.GetChildComponent<KList>("mask/content");
		_content.SetPadding(20, 9, 20, 10);
		_content.SetGap(19, 19);
		_content.SetDirection(KList.KListDirection.LeftToRight, 1, 1);
		List<object> list = new List<object>();
		for (int i=0; i<162; i++)
		{
			list.Add(new object());
		}
		_content.SetDataList<TestListItem>(list);
		_content.PrepareItemPage(0);
		_scrollPage.onCurrentPageChanged.AddListener(OnPageChanged);
	}

	private void OnPageChanged(KScrollPage scrollPage, int page)
	{
		Logger.Log("Page: " + page);
		_content.PrepareItemPage(page);
	}

	protected void Update()
	{

	}

	/// <summary>
	/// Awake finds four icon children and a background and hides the icons; Prepare and Unprepare
	/// show and hide them.
	/// </summary>
	public class TestListItem : KList.KListItemBase
	{
		private List<GameObject> _iconGoList;
		private GameObject _bg;
		public TestListItem():base()
		{
		}
	
		protected override void Awake()
		{
            _iconGoList = new List<GameObject>();
			for (int i=0; i<4; i++)
			{
				GameObject iconGo =  GetChild("Image_equipIcon" + i);
				iconGo.SetActiveExt(false);
				_iconGoList.Add(iconGo);
			}
            _bg = GetChild("ScaleImage_sharedGridBg");
		}
		
		/// <summary>
		/// The first matching test wins: a multiple of 4 shows icon 0, else a multiple of 3 shows
		/// icon 3, else an even index icon 2, else icon 1. So 12 gives 0, 6 gives 3, 10 gives 2 and
		/// 7 gives 1. Icons shown earlier are not hidden here.
		/// </summary>
		public override int Index
		{
			set
			{
				base.Index = value;
				
				if (value % 4 == 0)
				{
					//预制第一种情况
					_iconGoList[0].SetActiveExt(true);
					
				}
				else if (value % 3 == 0)
				{
					//预制第二种情况
					_iconGoList[3].SetActiveExt(true);
				}
				else if (value % 2 == 0)
				{
					_iconGoList[2].SetActiveExt(true);
				}
				else
				{
					//预制第四种情况
					_iconGoList[1].SetActiveExt(true);
				}
			}
		}

		/// <summary>
		/// Makes the same choice as the Index setter, then also shows the background.
		/// </summary>
		public override void Prepare()
		{
			if(Index % 4 == 0)
			{
				//预制第一种情况
				_iconGoList[0].SetActiveExt(true);
				
			}
			else if (Index % 3 == 0)
			{
				//预制第二种情况
				_iconGoList[3].SetActiveExt(true);
			}
			else if (Index % 2 == 0)
			{
				_iconGoList[2].SetActiveExt(true);
			}
			else
			{
				//预制第四种情况
				_iconGoList[1].SetActiveExt(true);
			}
						
			_bg.SetActiveExt(true);
        
        }

        /// <summary>
        /// Hides all four icons and the background, undoing any Prepare.
        /// </summary>
        public override void Unprepare()
        {
            _iconGoList[0].SetActiveExt(false);
            _iconGoList[1].SetActiveExt(false);
            _iconGoList[2].SetActiveExt(false);
            _iconGoList[3].SetActiveExt(false);
            _bg.SetActiveExt(false);
		}
	}
}
