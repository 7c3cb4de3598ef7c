/*
 * Drives a two-tab friend screen with eight reusable rows per page: a followed list and a second
 * list read from m_FensiList. It also has a hex-id search, a profile popup, a per-row action menu
 * and a remark editor. InitPanel caches every UI reference and wires the fixed buttons once, so it
 * must run before startUp, which uses those references. startUp selects tab 1 and requests page 1
 * of both lists. Server replies arrive as dispatcher events registered in StartListeners;
 * showGrid1 or showGrid2 then rebuild the rows from DataEntry.friendModel and hide the loading
 * mask.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using System;
using Engine;

/// <summary>
/// 好友界面
/// </summary>
public class FriendPanel : BasePanel
{
	private GameObject m_Tab;
	private GameObject m_Tab1;
	private GameObject m_Tab2;
	private GameObject m_Panel1;
	private GameObject m_Panel2;
	private Button m_Mail;
	private Button m_Close;
	private GameObject m_Grid1;
	private GameObject m_Grid2;
	private GameObject m_Check1;
	private GameObject m_Check2;
	private Button m_Left1;
	private Button m_Left2;
	private Button m_Right1;
	private Button m_Right2;
	private Text m_Page1;
	private Text m_Page2;
	/// <summary>
	/// Which tab is visible: 1 for the followed list, 2 for the second list. The tab handlers
	/// compare against it so that clicking the active tab does nothing.
	/// </summary>
	private int m_ShowPanel = 1;
	private bool m_CheckFlag1 = false;
	private bool m_CheckFlag2 = false;
	/// <summary>
	/// Current 1-based page of each list. The arrow handlers keep it between 1 and the matching
	/// m_SumPage value before requesting that page.
	/// </summary>
	private int m_CurPage1 = 1;
	private int m_CurPage2 = 1;
	/// <summary>
	/// Page totals recomputed in showGrid1 and showGrid2 from the model's counts. They start at 1
	/// so the label reads "1/1" before any reply arrives.
	/// </summary>
	private int m_SumPage1 = 1;
	private int m_SumPage2 = 1;

	private Button m_Search;
	private InputField m_Input;

	private GameObject m_RoleTip;
	private RawImage m_TipRaw;
	private Image m_TipSex;
	private Text m_TipName;
	private Text m_TipId;
	private Image m_TipDanIcon;
	private GameObject m_TipDan;
	private Button m_TipClose;
	private Button m_TipMask;

	private GameObject m_BzTip;
	private InputField m_BzInput;
	private Button m_BzConfirm;
	private Button m_BzClose;
	private Button m_BzMask;

	private GameObject m_BtnTip;
	private Button m_BtnCancel;
	private Button m_BtnBZ;
	private Button m_BtnMask;

	/// <summary>
	/// The "info" object of the row whose "point" button was pressed last. onRemark writes the
	/// confirmed remark into it, so it must be set before a remark reply can arrive.
	/// </summary>
	private GameObject m_CurItem;
	/// <summary>
	/// Only tags the panel with its PanelConst name; every UI reference stays null until InitPanel
	/// runs.
	/// </summary>
	public FriendPanel()
	{
		base_name = PanelConst.FRIEND_PANEL;
	}
	private static FriendPanel instance;
	/// <summary>
	/// Lazily creates one shared panel on first access and returns that same object afterwards.
	/// </summary>
	public static FriendPanel Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new FriendPanel();
			}
			return instance;
		}
	}
	/// <summary>
	/// Resolves every child by its hierarchy path, so renaming a node in the prefab breaks the
	/// matching Find here. It also hides the three popups, puts the default search text in the box
	/// and then calls addClick to attach the fixed listeners.
	/// </summary>
	public override void InitPanel(RectTransform uiSprite)
	{
		m_Tab = uiSprite.transform.Find("tab").gameObject;
		m_Tab1 = m_Tab.transform.Find("1").gameObject;
		m_Tab2 = m_Tab.transform.Find("2").gameObject;

		m_Panel1 = uiSprite.transform.Find("1").gameObject;
		m_Panel2 = uiSprite.transform.Find("2").gameObject;
		m_Close = uiSprite.transform.Find("btnClose").GetComponent<Button>();

		m_Grid1 = m_Panel1.transform.Find("list/grid").gameObject;
		m_Grid2 = m_Panel2.transform.Find("list/grid").gameObject;

		m_Check1 = m_Panel1.transform.Find("check").gameObject;
		m_Check2 = m_Panel2.transform.Find("check").gameObject;

		m_Left1 = m_Panel1.transform.Find("left").GetComponent<Button>();
		m_Left2 = m_Panel2.transform.Find("left").GetComponent<Button>();

		m_Right1 = m_Panel1.transform.Find("right").GetComponent<Button>();
		m_Right2 = m_Panel2.transform.Find("right").GetComponent<Button>();

		m_Page1 = m_Panel1.transform.Find("page").GetComponent<Text>();
		m_Page2 = m_Panel2.transform.Find("page").GetComponent<Text>();

		m_Mail = uiSprite.transform.Find("mail").GetComponent<Button>();
		// Starts with the "mail2" icon; startUp and onMail switch to "mail1" while unread chats
		// are waiting.
		SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");

		m_Input = uiSprite.transform.Find("search/InputField").GetComponent<InputField>();
		m_Input.text = PanelConst.DEFAUT_SEARCH;
		m_Search = uiSprite.transform.Find("search/btn").GetComponent<Button>();

		m_RoleTip = uiSprite.transform.Find("roleTip").gameObject;
		m_RoleTip.SetActiveExt(false);
		m_TipRaw = m_RoleTip.transform.Find("icon").GetComponent<RawImage>();
		m_TipSex = m_RoleTip.transform.Find("sex").GetComponent<Image>();
		m_TipName = m_RoleTip.transform.Find("name").GetComponent<Text>();
		m_TipId = m_RoleTip.transform.Find("id").GetComponent<Text>();
		m_TipDanIcon = m_RoleTip.transform.Find("danIcon").GetComponent<Image>();
		m_TipDan = m_RoleTip.transform.Find("danList").gameObject;
		m_TipClose = m_RoleTip.transform.Find("btnClose").GetComponent<Button>();
		m_TipMask = m_RoleTip.transform.Find("mask").GetComponent<Button>();

		m_BzTip = uiSprite.transform.Find("BZTip").gameObject;
		m_BzTip.SetActiveExt(false);
		m_BzInput = m_BzTip.transform.Find("InputField").GetComponent<InputField>();
		m_BzConfirm = m_BzTip.transform.Find("Confirm").GetComponent<Button>();
		m_BzClose = m_BzTip.transform.Find("btnClose").GetComponent<Button>();
		m_BzMask = m_BzTip.transform.Find("mask").GetComponent<Button>();

		m_BtnTip = uiSprite.transform.Find("btnTip").gameObject;
		m_BtnTip.SetActiveExt(false);
		m_BtnCancel = m_BtnTip.transform.Find("panel/cancel").GetComponent<Button>();
		m_BtnBZ = m_BtnTip.transform.Find("panel/beizhu").GetComponent<Button>();
		m_BtnMask = m_BtnTip.transform.Find("mask").GetComponent<Button>();

		addClick();
	}

	/// <summary>
	/// Resets both lists to page 1 and requests both pages at once. It is used on open and after
	/// any follow or unfollow from the popups, so both tabs come back fresh. The mask stays up
	/// until a grid handler hides it.
	/// </summary>
	private void initData()
	{
		m_CurPage1 = 1;
		m_CurPage2 = 1;
		ProtoRequest.ReqGuanzhuList(m_CurPage1);
		ProtoRequest.ReqDianzanList(m_CurPage2);
		DataEntry.roleModel.ShowLoadingMask(true);
	}
	/// <summary>
	/// Wires the handlers that never change target, so it is called once from InitPanel. Row
	/// buttons are rebound on each refresh in the grid methods instead.
	/// </summary>
	private void addClick()
	{
		//关闭
		m_Close.onClick.AddListener(() =>
		                            {
			ClosePanel();
		});
		//跳转到聊天页面
		m_Mail.onClick.AddListener(() =>
		                           {
			// m_ChatStack holds unread conversations. Popping one opens the chat on it and removes
			// it from the stack. The three dispatches then let the other screens and this panel's
			// onMail recheck the stack and update their mail icons.
			if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
			{
				UIChatpanel.Instance.load(DataEntry.newChatmodel.m_ChatStack.Pop());
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_KONGJIAN);
				GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);
				GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_FRIEND);
			}
			else
			{
				// With no unread chat, the chat panel opens without a target.
				UIChatpanel.Instance.load();
			}
		});

		m_Input.gameObject.AddListener(UGUIExtend.UGUIEventType.POINTER_CLICK, (GameObject a, BaseEventData b) =>
		                               {
			// Clears the box on click only while it still holds the default prompt, so text the
			// user typed is kept.
			if (m_Input.text.Contains(PanelConst.DEFAUT_SEARCH))
			{
				m_Input.text = string.Empty;
			}
		});

		m_Search.onClick.AddListener(() => {
			string searchName = m_Input.text;
			// An empty box shows message 1052 and sends nothing.
			if(string.IsNullOrEmpty(searchName))
			{
				string searchMsg = StringFilterUtil.GetMsgByMessageID(1052);
				QuickTips.ShowRedQuickTips(searchMsg);
				return;
			}

			int searchId = 0;
			int id = 0;

			try
			{
				// The text is read as a hex number, the same form the rows and popup display. For
				// example, "1A" parses to 26. The XOR with PanelConst.DEFAUT_INT then undoes the
				// display encoding, because XOR with the same value twice gives back the original
				// id.
				searchId = Convert.ToInt32(searchName, 16);
				id = searchId ^ PanelConst.DEFAUT_INT;

				ProtoRequest.SearchFriend(id);
			}
			catch (FormatException)
			{
				string st = StringFilterUtil.GetMsgByMessageID(1051);
				QuickTips.ShowRedQuickTips(st);
			}
		});

		m_TipClose.onClick.AddListener(() => {
			m_RoleTip.SetActiveExt(false);
		});
		
		m_TipMask.onClick.AddListener(() => {
			m_RoleTip.SetActiveExt(false);
		});

		m_BzClose.onClick.AddListener(() => {
			m_BzTip.SetActiveExt(false);
		});
		
		m_BzMask.onClick.AddListener(() => {
			m_BzTip.SetActiveExt(false);
		});
		
		m_BtnMask.onClick.AddListener(() => {
			m_BtnTip.SetActiveExt(false);
		});

		//上一页
		m_Left1.onClick.AddListener(() =>
		                            {
			// Page 1 is the lower bound, so the arrow does nothing there.
			if (m_CurPage1 == 1)
			    return;

			m_CurPage1 -= 1;
			// The label is updated before the reply arrives. The rows still show the old page
			// until the C2C_GUANZHU_LIST event reaches showGrid1.
			m_Page1.text = m_CurPage1 + "/" + m_SumPage1;
			ProtoRequest.ReqGuanzhuList(m_CurPage1);
			DataEntry.roleModel.ShowLoadingMask(true);
		});

		m_Left2.onClick.AddListener(() =>
		                            {
			if (m_CurPage2 == 1)
			    return;
			m_CurPage2 -= 1;
			m_Page2.text = m_CurPage2 + "/" + m_SumPage2;
			ProtoRequest.ReqDianzanList(m_CurPage2);
			DataEntry.roleModel.ShowLoadingMask(true);
		});
		//下一页
		m_Right1.onClick.AddListener(() =>
		                             {
			// Stops at the last known page. m_SumPage1 comes from the latest reply, so the bound
			// follows the server's count.
			if (m_CurPage1 == m_SumPage1)
			    return;
			m_CurPage1 += 1;
			m_Page1.text = m_CurPage1 + "/" + m_SumPage1;
			ProtoRequest.ReqGuanzhuList(m_CurPage1);
			DataEntry.roleModel.ShowLoadingMask(true);
		});

		m_Right2.onClick.AddListener(() =>
		                             {
			if (m_CurPage2 == m_SumPage2)
			    return;
			m_CurPage2 += 1;
			m_Page2.text = m_CurPage2 + "/" + m_SumPage2;
			ProtoRequest.ReqDianzanList(m_CurPage2);
			DataEntry.roleModel.ShowLoadingMask(true);
		});

		//关注
		m_Tab1.transform.GetComponent<Button>().onClick.AddListener(() =>
		                                                             {
			// Ignores clicks on the tab that is already active, so the visible page is not reset
			// or re-requested.
			if (m_ShowPanel == 1)
			    return;
			#region 
			// Requests page 1 without raising the loading mask. The label below uses the previous
			// total until showGrid1 recomputes it.
			ProtoRequest.ReqGuanzhuList(1);

			m_Tab1.transform.Find("normal").gameObject.SetActiveExt(false);
			m_Tab1.transform.Find("down").gameObject.SetActiveExt(true);
			
			m_Tab2.transform.Find("normal").gameObject.SetActiveExt(true);
			m_Tab2.transform.Find("down").gameObject.SetActiveExt(false);
			
			m_ShowPanel = 1;
			
			m_Panel1.SetActiveExt(true);
			m_Panel2.SetActiveExt(false);

			m_CurPage1 = 1;
			m_Page1.text = m_CurPage1 + "/" + m_SumPage1;
			#endregion
		});
		//点赞
		m_Tab2.transform.GetComponent<Button>().onClick.AddListener(() =>
		                                                             {
			if (m_ShowPanel == 2)
			    return;
			#region 
			// Mirrors the first tab: it requests page 1 of the second list, swaps the normal and
			// down states of both tabs and shows panel 2.
			ProtoRequest.ReqDianzanList(1);

			m_Tab2.transform.Find("normal").gameObject.SetActiveExt(false);
			m_Tab2.transform.Find("down").gameObject.SetActiveExt(true);
			
			m_Tab1.transform.Find("normal").gameObject.SetActiveExt(true);
			m_Tab1.transform.Find("down").gameObject.SetActiveExt(false);
			
			m_ShowPanel = 2;

			m_Panel1.SetActiveExt(false);
			m_Panel2.SetActiveExt(true);

			m_CurPage2 = 1;
			m_Page2.text = m_CurPage2 + "/" + m_SumPage2;
			#endregion
		});
	}

	#region 基类
	/// <summary>
	/// Runs on each opening. It requests fresh data, sets the mail icon from the unread stack and
	/// always lands on tab 1, whatever tab was shown when the panel closed.
	/// </summary>
	public override void startUp(System.Object obj = null)
	{
		initData();
		//如果消息栈中有 表示有消息没有读
		if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail1");
		else
			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");

		#region 
		m_Tab1.transform.Find("normal").gameObject.SetActiveExt(false);
		m_Tab1.transform.Find("down").gameObject.SetActiveExt(true);
		
		m_Tab2.transform.Find("normal").gameObject.SetActiveExt(true);
		m_Tab2.transform.Find("down").gameObject.SetActiveExt(false);
		
		m_ShowPanel = 1;
		
		m_Panel1.SetActiveExt(true);
		m_Panel2.SetActiveExt(false);
		m_Page1.text = m_CurPage1 + "/" + m_SumPage1;
		#endregion
	}

	/// <summary>
	/// Each event registered here has a matching removal in RemoveListeners. Adding one without the
	/// other would keep a handler on the dispatcher after the panel stops listening.
	/// </summary>
	public override void StartListeners()
	{
		base.StartListeners();
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_GUANZHU_LIST, showGrid1);
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_ZAN_LIST, showGrid2);
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MESSAGE_FRIEND, onMail);
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_FOLLOW_ENTER, onEnter);
		GameDispatcher.AddEventListener<Proto_p_role_brief_info, bool>(CSharpGameEvent.C2C_FRIEND_SEARCH, onSearch);
		GameDispatcher.AddEventListener<string>(CSharpGameEvent.C2C_REMARK, onRemark);
	}

	/// <summary>
	/// Handles the server's C2C_REMARK reply to RemarkName. It writes to the row saved in m_CurItem
	/// rather than searching the grid.
	/// </summary>
	private void onRemark(string name)
	{
		m_CurItem.transform.Find("remark").GetComponent<Text>().text = "(" + name + ")";
	}

	/// <summary>
	/// The bool from the search reply decides whether the popup opens with the unfollow button
	/// (true) or the follow button (false).
	/// </summary>
	private void onSearch(Proto_p_role_brief_info param, bool flag)
	{
		showRoleTip(param.nick, param.roleId, param.grade, param.star, param.photo_id, param.sex, flag);
	}

	/// <summary>
	/// A successful follow-enter reply destroys this panel instead of just closing it.
	/// </summary>
	private void onEnter()
	{
		DestroyPanel();
	}

	/// <summary>
	/// Rechecks the unread stack whenever C2C_MESSAGE_FRIEND is dispatched, including right after
	/// the mail button pops a chat.
	/// </summary>
	private void onMail()
	{
		if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail1");
		else
			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");
	}

	/// <summary>
	/// Draws the star row for a rank. It first hides every child, then shows one child per star the
	/// rank allows and lights those below the player's star count. For example, with starNum 5 and
	/// star 3, children 0 to 2 show "up" and children 3 and 4 show "down".
	/// </summary>
	private void showDanList(int dan, GameObject danGrid, int star)
	{
		int total = DataEntry.danModel.getDan(dan).starNum;
		Transform danGridTrans = danGrid.transform;

		int showNum = danGridTrans.childCount;
		for (int k = 0; k < showNum; ++k)
		{
			danGridTrans.GetChild(k).gameObject.SetActiveExt(false);
		}

		for (int i = 0; i < total; ++i)
		{
			GameObject go = null;
			// Children are found by their index as a name. A missing one is cloned from child 0,
			// so the grid needs at least one child even when it is hidden.
			if (danGridTrans.Find(i.ToString()) != null)
			{
				go = danGridTrans.Find(i.ToString()).gameObject;
			}
			if (go == null)
			{
				go = (GameObject)GameObjectExt.Instantiate(danGridTrans.GetChild(0).gameObject, false);
				go.transform.SetParent(danGridTrans, false);
				go.name = i.ToString();
			}
			if (star > i)
			{
				go.transform.Find("up").gameObject.SetActiveExt(true);
				go.transform.Find("down").gameObject.SetActiveExt(false);
			}
			else
			{
				go.transform.Find("down").gameObject.SetActiveExt(true);
				go.transform.Find("up").gameObject.SetActiveExt(false);
			}
			go.SetActiveExt(true);
		}
	}

	private void showGrid1()
	{
		#region 
		// GzPage is treated as an item count at eight rows per page. A count of 0 gives 1 page, 8
		// gives (8-1)/8+1 = 1, and 17 gives 16/8+1 = 3.
		m_SumPage1 = DataEntry.friendModel.GzPage == 0 ? 1 : (DataEntry.friendModel.GzPage - 1) / 8 + 1;
		m_Page1.text = m_CurPage1 + "/" + m_SumPage1;
		#endregion

		List<Proto_p_concern_fan_info> imfoList = DataEntry.friendModel.m_GuanzhuList;
		#region 
		// Hides the "info" part of all eight rows first, so rows beyond the new list length stay
		// empty instead of showing the previous page.
		for (int j = 0; j < 8; j ++)
		{
			m_Grid1.transform.GetChild(j).Find("info").gameObject.SetActiveExt(false);
		}
		for (int i = 0; i < imfoList.Count; i++)
		{
			// Rows are named item1 to item8, so list index i maps to item(i+1).
			GameObject go = m_Grid1.transform.Find("item" + (i + 1)).gameObject;
			Transform goTrans = go.transform.Find("info");
            goTrans.gameObject.SetActiveExt(true);
			// The loop variable of a for statement is one shared variable, so lambdas that used i
			// would all see its final value. This copy gives each click handler its own index.
			int index = i;
			//昵称
			if (string.IsNullOrEmpty(imfoList[index].nick))
			{
				// Without a nick, the row shows the encoded hex id, the same form the search box
				// accepts.
				goTrans.Find("name").GetComponent<Text>().text = (imfoList[i].roleId ^ PanelConst.DEFAUT_INT).ToString("X");
			}
			else
			{
				goTrans.Find("name").GetComponent<Text>().text = imfoList[i].nick;
			}
			//备注
			if (string.IsNullOrEmpty(imfoList[i].remarkName))
			{
				// When the remark is empty, the empty string is written, which clears any remark
				// left from a previous page; otherwise it is shown in brackets.
				goTrans.Find("remark").GetComponent<Text>().text = imfoList[i].remarkName;
			}
			else
			{
				goTrans.Find("remark").GetComponent<Text>().text = "(" + imfoList[i].remarkName + ")";
			}
			//性别
			SpriteManager.GetInstance().SetCachedImage(goTrans.Find("sex").GetComponent<Image>(), imfoList[i].sex == 0 ? "gril" : "boy");
			//段位
			goTrans.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(imfoList[i].grade).san;
			//段位Icon
			SpriteManager.GetInstance().SetCachedImage(goTrans.Find("danIcon").GetComponent<Image>(), DataEntry.danModel.getDanIcon(imfoList[i].grade));
			//星级
			showDanList(imfoList[i].grade, goTrans.Find("danList/grid").gameObject, imfoList[i].star);
			//友情值
			goTrans.Find("you").GetComponent<Text>().text = imfoList[i].friend_value + "点";
			//登陆状态
			goTrans.Find("state").GetComponent<Text>().text = imfoList[i].online == 0 ? "离线" : "在线";
			//动态数
			goTrans.Find("dongtai").GetComponent<Text>().text = imfoList[i].ffa_count.ToString();

			go.SetActiveExt(true);

			// Rows are reused on every refresh, so old handlers are removed first. Otherwise each
			// refresh would add another listener, and one click would open or send several times.
			go.GetComponent<Button>().onClick.RemoveAllListeners();
			go.GetComponent<Button>().onClick.AddListener(() =>
			                                              {
				KongjianPanel.Instance.load(imfoList[index].roleId);
			});


			#region 
			Button btnTalk = goTrans.Find("talk").GetComponent<Button>();

			btnTalk.onClick.RemoveAllListeners();
			btnTalk.onClick.AddListener(() =>
			                            {
				Talk(imfoList[index].roleId, imfoList[index].nick, imfoList[index].photo_id);
			});
			#endregion

			#region 
			Button btnFollow = goTrans.Find("play").GetComponent<Button>();
			// The follow-enter button is only shown for players whose online flag is non-zero.
			if (imfoList[i].online == 0)
			{
				btnFollow.gameObject.SetActiveExt(false);
			}
			else
			{
				btnFollow.gameObject.SetActiveExt(true);
			}

			btnFollow.onClick.RemoveAllListeners();
			btnFollow.onClick.AddListener(() =>
			                              {
				// Before following into a game, the player's own name must be non-empty, at most 9
				// characters and not caught by the word filter. Each failure shows its own message
				// and sends nothing.
				if (DataEntry.roleModel.Name == string.Empty)
				{
					string st = StringFilterUtil.GetMsgByMessageID(1053);
					QuickTips.ShowRedQuickTips(st);
					return;
				}
				else if (DataEntry.roleModel.Name.Length >= 10)
				{
					string st = StringFilterUtil.GetMsgByMessageID(1054);
					QuickTips.ShowRedQuickTips(st);
					return;
				}
				else if (StringFilterUtil.IsFilter(DataEntry.roleModel.Name))
				{
					string st = StringFilterUtil.GetMsgByMessageID(1049);
					QuickTips.ShowRedQuickTips(st);
					return;
				}

				ProtoRequest.ReqFollowEnter(imfoList[index].roleId, (sbyte)DataEntry.roleModel.ProtoId, DataEntry.roleModel.Name, DataEntry.roleModel.SkillID);
			});
			#endregion

			#region
			Button point = goTrans.Find("point").GetComponent<Button>();
			point.onClick.RemoveAllListeners();
			point.onClick.AddListener(() =>
			{
				// Saves the row before opening the menu, because a remark reply later updates this
				// saved row through onRemark.
				m_CurItem = goTrans.gameObject;
				showBtnTip(imfoList[index].roleId, imfoList[index].remarkName, new Vector2(point.transform.position.x, point.transform.position.y), index);
			});
			#endregion
		}
		#endregion

		// The mask raised by the page request is hidden only once the rows are filled.
		DataEntry.roleModel.ShowLoadingMask(false);
	}

	private void showGrid2()
	{
		// Same page formula as showGrid1, using FsPage: a count of 0 gives 1 page, otherwise
		// (count-1)/8+1.
		m_SumPage2 = DataEntry.friendModel.FsPage == 0 ? 1 : (DataEntry.friendModel.FsPage - 1) / 8 + 1;
		m_Page2.text = m_CurPage2 + "/" + m_SumPage2;

		List<Proto_p_concern_fan_info> imfoList = DataEntry.friendModel.m_FensiList;
		#region 
		for (int j = 0; j < 8; j ++)
		{
			m_Grid2.transform.GetChild(j).Find("info").gameObject.SetActiveExt(false);
		}
		for (int i = 0; i < imfoList.Count; i++)
		{
			GameObject go = m_Grid2.transform.Find("item" + (i + 1)).gameObject;
			Transform goTrans = go.transform.Find("info");
            goTrans.gameObject.SetActiveExt(true);
			int index = i;

			//昵称
			if (string.IsNullOrEmpty(imfoList[index].nick))
			{
				goTrans.Find("name").GetComponent<Text>().text = (imfoList[i].roleId ^ PanelConst.DEFAUT_INT).ToString("X");
			}
			else
			{
				goTrans.Find("name").GetComponent<Text>().text = imfoList[i].nick;
			}
			//性别
			SpriteManager.GetInstance().SetCachedImage(goTrans.Find("sex").GetComponent<Image>(), imfoList[i].sex == 0 ? "gril" : "boy");
			//段位
			goTrans.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(imfoList[i].grade).san;
			//段位Icon
			SpriteManager.GetInstance().SetCachedImage(goTrans.Find("danIcon").GetComponent<Image>(), DataEntry.danModel.getDanIcon(imfoList[i].grade));
			//星级
			showDanList(imfoList[i].grade, goTrans.Find("danList/grid").gameObject, imfoList[i].star);
			//友情值
			string friend_value = StringFilterUtil.GetMsgByMessageID(1100);
			// Texts 1102 and 1101 are chosen by the online flag for the state label in this list,
			// where the first list uses fixed online and offline strings.
			string guanzhu = StringFilterUtil.GetMsgByMessageID(1102);
			string weiguanzhu = StringFilterUtil.GetMsgByMessageID(1101);
			goTrans.Find("you").GetComponent<Text>().text = imfoList[i].friend_value + friend_value;
			//登陆状态
			goTrans.Find("state").GetComponent<Text>().text = imfoList[i].online == 0 ? weiguanzhu : guanzhu;
			//动态数
			goTrans.Find("dongtai").GetComponent<Text>().text = imfoList[i].ffa_count.ToString();

			go.SetActiveExt(true);

			go.GetComponent<Button>().onClick.RemoveAllListeners();
			go.GetComponent<Button>().onClick.AddListener(() =>
			                                              {
				KongjianPanel.Instance.load(imfoList[index].roleId);
			});



			#region 
			Button btnGuanzhu = goTrans.Find("guanzhu/normal").GetComponent<Button>();
			Button btnQuxiaoGuanzhu = goTrans.Find("guanzhu/down").GetComponent<Button>();
			btnGuanzhu.onClick.RemoveAllListeners();
			btnQuxiaoGuanzhu.onClick.RemoveAllListeners();
			// The button state flips right after sending ReqGuanzhu, without waiting for a reply;
			// the grid is not re-requested.
			btnGuanzhu.onClick.AddListener(() =>
			                               {
				ProtoRequest.ReqGuanzhu(imfoList[index].roleId);

				goTrans.Find("guanzhu/normal").gameObject.SetActiveExt(false);
				goTrans.Find("guanzhu/down").gameObject.SetActiveExt(true);
			});
			btnQuxiaoGuanzhu.onClick.AddListener(() =>
			                                     {
				string st = StringFilterUtil.GetMsgByMessageID(1103);
				// The role id is passed to showAlert as its argument object and cast back to int
				// in the confirm callback. The button state is restored only if the user confirms.
				AlertManager.GetInstance().showAlert(st, (kObject) =>
				                                     {
					ProtoRequest.ReqQuxiaoGuanzhu((int)kObject);

					goTrans.Find("guanzhu/normal").gameObject.SetActiveExt(true);
					goTrans.Find("guanzhu/down").gameObject.SetActiveExt(false);
				}, null, imfoList[index].roleId);
			});

			// The concern flag from the server sets which of the two states is visible on each
			// refresh. This overrides any flip made earlier by a click.
			if (imfoList[i].concern == 0)
			{
				goTrans.Find("guanzhu/normal").gameObject.SetActiveExt(true);
				goTrans.Find("guanzhu/down").gameObject.SetActiveExt(false);
			}
			else
			{
				goTrans.Find("guanzhu/normal").gameObject.SetActiveExt(false);
				goTrans.Find("guanzhu/down").gameObject.SetActiveExt(true);
			}
			#endregion

			#region 
			Button btnTalk = goTrans.Find("talk").GetComponent<Button>();
			
			btnTalk.onClick.RemoveAllListeners();
			btnTalk.onClick.AddListener(() =>
			                            {
				Talk(imfoList[index].roleId, imfoList[index].nick, imfoList[index].photo_id);
			});

			#endregion
		}
		#endregion

		DataEntry.roleModel.ShowLoadingMask(false);
	}

	/// <summary>
	/// Removes the same six handlers StartListeners added, with the same delegate and event pairs.
	/// </summary>
	public override void RemoveListeners()
	{
		base.RemoveListeners();
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_GUANZHU_LIST, showGrid1);
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_ZAN_LIST, showGrid2);
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MESSAGE_FRIEND, onMail);
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_FOLLOW_ENTER, onEnter);
		GameDispatcher.RemoveEventListener<Proto_p_role_brief_info, bool>(CSharpGameEvent.C2C_FRIEND_SEARCH, onSearch);
		GameDispatcher.RemoveEventListener<string>(CSharpGameEvent.C2C_REMARK, onRemark);
	}
	#endregion

	#region
	/// <summary>
	/// Fills the profile popup with the search result and rebinds its follow and unfollow buttons
	/// to this id. Both buttons call initData after their request, so both lists reload from page
	/// 1.
	/// </summary>
	private void showRoleTip(string name, int id, int dan, int star, int head, int sex, bool isGuanzhu)
	{
		m_RoleTip.SetActiveExt(true);

		// Sets the "uiShader" material before loading the head picture chosen by the photo id.
		m_TipRaw.material = Singleton<MaterialMgr>.GetInstance().GetMaterialByName("uiShader", string.Empty);
		SpriteManager.GetInstance().SetHeadRawImage(m_TipRaw, head.ToString());

		if (string.IsNullOrEmpty(name))
		{
			m_TipName.text = (id ^ PanelConst.DEFAUT_INT).ToString("X");
		}
		else
		{
			m_TipName.text = name;
		}

		SpriteManager.GetInstance().SetCachedImage(m_TipSex, sex == 0 ? "gril" : "boy");
		// The id line always shows the encoded hex form, even when a nick is present.
		m_TipId.text = (id ^ PanelConst.DEFAUT_INT).ToString("X");
		SpriteManager.GetInstance().SetCachedImage(m_TipDanIcon, DataEntry.danModel.getDanIcon(dan));
		showDanList(dan, m_TipDan.transform.Find("grid").gameObject, star);

		Button btnQuxiaoGuanzhu = m_RoleTip.transform.Find("guanzhu/down").GetComponent<Button>();
		btnQuxiaoGuanzhu.onClick.RemoveAllListeners();
		btnQuxiaoGuanzhu.onClick.AddListener(() =>
		                                     {
			string st = StringFilterUtil.GetMsgByMessageID(1103);
			AlertManager.GetInstance().showAlert(st, (roleId) =>
			                                     {
				ProtoRequest.ReqQuxiaoGuanzhu((int)roleId);
				
				m_RoleTip.transform.Find("guanzhu/normal").gameObject.SetActiveExt(true);
				m_RoleTip.transform.Find("guanzhu/down").gameObject.SetActiveExt(false);
				
				initData();
			}, null, id);
		});

		Button btnGuanzhu = m_RoleTip.transform.Find("guanzhu/normal").GetComponent<Button>();
		btnGuanzhu.onClick.RemoveAllListeners();
		btnGuanzhu.onClick.AddListener(() =>
		                               {
			ProtoRequest.ReqGuanzhu(id);
			
			m_RoleTip.transform.Find("guanzhu/normal").gameObject.SetActiveExt(false);
			m_RoleTip.transform.Find("guanzhu/down").gameObject.SetActiveExt(true);
			
			initData();
		});

		if (isGuanzhu)
		{
			m_RoleTip.transform.Find("guanzhu/normal").gameObject.SetActiveExt(false);
			m_RoleTip.transform.Find("guanzhu/down").gameObject.SetActiveExt(true);
		}
		else
		{
			m_RoleTip.transform.Find("guanzhu/normal").gameObject.SetActiveExt(true);
			m_RoleTip.transform.Find("guanzhu/down").gameObject.SetActiveExt(false);
		}
	}

	/// <summary>
	/// Opens the remark editor filled with the current remark. It rejects empty text, unchanged
	/// text and filtered text with messages 1056, 1057 and 1058. The popup closes only after
	/// RemarkName is sent.
	/// </summary>
	private void setBeizhuName(int id, string name)
	{
		m_BzTip.SetActiveExt(true);
		m_BzInput.text = name;
		
		m_BzConfirm.onClick.RemoveAllListeners();
		m_BzConfirm.onClick.AddListener(() =>
		{
			if (string.IsNullOrEmpty(m_BzInput.text))
			{
				string st = StringFilterUtil.GetMsgByMessageID(1056);
				QuickTips.ShowRedQuickTips(st);
				return;
			}
			else if (m_BzInput.text.Equals(name))
			{
				string st = StringFilterUtil.GetMsgByMessageID(1057);
				QuickTips.ShowRedQuickTips(st);
				return;
			}
			else if (StringFilterUtil.IsFilter(m_BzInput.text))
			{
				string st = StringFilterUtil.GetMsgByMessageID(1058);
				QuickTips.ShowRedQuickTips(st);
				return;
			}
			
			ProtoRequest.RemarkName(id, m_BzInput.text);
			m_BzTip.SetActiveExt(false);
		});
	}

	/// <summary>
	/// Places the action menu beside the pressed "point" button. Rows with index 5 to 7 get the
	/// menu 1.6 units above it; rows 0 to 4 get it 2 units below.
	/// </summary>
	private void showBtnTip(int id, string name, Vector2 vect, int index)
	{
		if (index > 4)
		{
			m_BtnTip.transform.Find("panel").position = new Vector3(vect.x, vect.y + 1.6f, 0f);
		}
		else
		{
			m_BtnTip.transform.Find("panel").position = new Vector3(vect.x, vect.y - 2f, 0f);
		}

		m_BtnTip.SetActiveExt(true);

		// Both menu buttons are rebound on each opening, so they act on the id and remark of the
		// row that opened the menu.
		m_BtnBZ.onClick.RemoveAllListeners();
		m_BtnBZ.onClick.AddListener(() =>
		{
			m_BtnTip.SetActiveExt(false);
			setBeizhuName(id, name);
		});

		m_BtnCancel.onClick.RemoveAllListeners();
		// Unfollowing from the menu asks for confirmation with message 1104. It then reloads both
		// lists through initData.
		m_BtnCancel.onClick.AddListener(() =>
		{
			m_BtnTip.SetActiveExt(false);
			string st = StringFilterUtil.GetMsgByMessageID(1104);
			AlertManager.GetInstance().showAlert(st, (roleId) =>
			{
				ProtoRequest.ReqQuxiaoGuanzhu((int)roleId);
				initData();
			}, null, id);
		});
	}

	/// <summary>
	/// 与该玩家聊天: the chat opens on that player, named by the nick or, without one, by the
	/// encoded id.
	/// </summary>
	public static void Talk(int roleId, string nick, int photoId)
	{
		string name = string.Empty;
		if (string.IsNullOrEmpty(nick))
		{
			name = (roleId ^ PanelConst.DEFAUT_INT).ToString("X");
		}
		else
		{
			name = nick;
		}
		// The chat panel receives one comma-joined string. For example, roleId 42, nick "Ace" and
		// photo 3 give "42,Ace,3".
		UIChatpanel.Instance.load(roleId + "," + name + "," + photoId);
	}
	#endregion
}
