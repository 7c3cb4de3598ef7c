/*
 * Shows a player profile panel, either for the local player or for another player, chosen by the
 * int id passed to startUp. InitPanel finds every child widget once and wires the fixed click
 * handlers through addClick. startUp then stores the id in m_CurId, shows the loading mask, sets
 * which controls the viewer may use, and sends the dan and like requests. The replies arrive as
 * GameDispatcher events registered in StartListeners and are ignored unless their id equals
 * m_CurId. Data for the local player is read from DataEntry.roleModel, and data for others from
 * danModel and friendModel.
 */
using System;
using System.Collections.Generic;
using Engine;
using UGUIExtend;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class KongjianPanel : BasePanel
{
	public delegate void CALLBACK(string value);

	/// <summary>
	/// Tracks which tab is showing, 1 or 2. The tab click handlers read it to decide whether to
	/// switch, and showInitPanel resets it to 1.
	/// </summary>
	private int m_ShowPanel = 1;

	private GameObject m_Tab;
	private GameObject m_Panel1;
	private GameObject m_Panel2;
	private Button m_Close;
	private GameObject m_Tab1;
	private GameObject m_Tab2;
	private GameObject m_Tip;
	private InputField m_TipName;
	private InputField m_TipLog;
	private Image m_BoyIcon;
	private Image m_girlIcon;
	private Button m_TipOk;
	private Button m_TipCan;
	private GameObject m_BoySelect;
	private GameObject m_GirlSelect;
	private GameObject m_Photo;
	private Button m_PMask;
	private Button m_Take;
	private Button m_Pick;

	private Button m_Wenhao;
	private Button m_Mail;
	private Text m_RongyuText;
	private GameObject m_DanGrid;
	private GameObject m_DanItem;
	private GameObject m_RoleGrid;
	private GameObject m_RoleItem;
	private Text m_Name;
	private Text m_Log;
	private Button m_TalkBtn;
	private Button m_Edit;
	private GameObject m_GuanzhuBtn;
	private Button m_Play;
	private Button m_Watch;
	private GameObject m_ZanBtn;
	private Text m_GuanzhuText;
	private Text m_FensiText;
	private Text m_XihuanText;
	private Text m_Num;
	private Text m_DanName;
	private Text m_Id;
	private Image m_DanIcon;
	private Image m_CupIcon;
	private Image m_CupIcon2;
	private Slider m_Slider;
	private Text m_Cup;
	private Image m_Sex;
	private RawImage m_Head1;
	private Button m_HeadShow;
	private Button m_ChangHead;
	private Text m_Label1, m_Label2, m_Label3, m_Label4, m_Label5, m_Label6, m_Label7, m_Label8, m_Label9;
	private RawImage m_Head2;
	private Image m_Coin;
	private Text m_CoinNum;
	/// <summary>
	/// Set by showDanStar and read by the question-mark button, which builds its "dan,star"
	/// argument from this field and m_CurStar.
	/// </summary>
	private int m_CurDan;
	private int m_CurStar;
	/// <summary>
	/// Id of the profile being shown, set in startUp. The event handlers compare incoming ids
	/// against it, so replies for a previously opened profile are dropped.
	/// </summary>
	private int m_CurId;


	private static KongjianPanel instance;

	public KongjianPanel()
	{
		base_name = PanelConst.KONGJIAN_PANEL;
	}

	/// <summary>
	/// Created lazily on first access and then reused, so every field keeps its value between
	/// openings of the panel.
	/// </summary>
	public static KongjianPanel Instance
	{
		get
		{
			if(instance==null)
			{
				instance = new KongjianPanel();
			}

			return instance;
		}
	}

	/// <summary>
	/// Every path looked up here must exist under uiSprite. Transform.Find returns null for a
	/// missing child, and the following .gameObject or GetComponent call then throws.
	/// </summary>
	public override void InitPanel(RectTransform uiSprite)
	{
		m_Tip = uiSprite.transform.Find("tip").gameObject;
		m_TipName = m_Tip.transform.Find("name").GetComponent<InputField>();
		m_TipLog = m_Tip.transform.Find("log").GetComponent<InputField>();
		m_BoyIcon = m_Tip.transform.Find("imageBoy").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_BoyIcon, "boy");
		m_girlIcon = m_Tip.transform.Find("imageGirl").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_girlIcon, "gril");
		m_BoySelect = m_Tip.transform.Find("boy").gameObject;
		m_GirlSelect = m_Tip.transform.Find("girl").gameObject;
		m_TipOk = m_Tip.transform.Find("btnOk").GetComponent<Button>();
		m_TipCan = m_Tip.transform.Find("btnCan").GetComponent<Button>();
		// The edit dialog and the photo chooser start hidden. showTip and the photo flow switch
		// them on.
		m_Tip.SetActiveExt(false);

		

		m_Mail = uiSprite.transform.Find("mail").GetComponent<Button>();
		SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");

		m_Photo = uiSprite.transform.Find("photo").gameObject;
		m_PMask = m_Photo.transform.Find("mask").GetComponent<Button>();
		m_Take = m_Photo.transform.Find("take").GetComponent<Button>();
		m_Pick = m_Photo.transform.Find("pick").GetComponent<Button>();
		m_Photo.SetActiveExt(false);

		m_Tab = uiSprite.transform.Find("tab").gameObject;
		m_Tab1 = m_Tab.transform.Find("1").gameObject;
		m_Tab2 = m_Tab.transform.Find("2").gameObject;
		m_Close = uiSprite.transform.Find("btnClose").GetComponent<Button>();
		m_Panel1 = uiSprite.transform.Find("1").gameObject;
		m_Panel2 = uiSprite.transform.Find("2").gameObject;
		m_RongyuText = m_Panel1.transform.Find("rongyu/Text").GetComponent<Text>();

		m_DanGrid = m_Panel1.transform.Find("dan/grid").gameObject;
		m_DanItem = m_DanGrid.transform.Find("item").gameObject;
		m_RoleGrid = m_Panel1.transform.Find("roleList/grid").gameObject;
		m_RoleItem = m_RoleGrid.transform.Find("item").gameObject;
		m_Name = m_Panel1.transform.Find("name").GetComponent<Text>();
		m_Log = m_Panel1.transform.Find("log").GetComponent<Text>();
		m_Edit = m_Panel1.transform.Find("editBtn").GetComponent<Button>();
		m_TalkBtn = m_Panel1.transform.Find("talkBtn").GetComponent<Button>();
		m_GuanzhuBtn = m_Panel1.transform.Find("guanzhuBtn").gameObject;
		m_Play = m_Panel1.transform.Find("play").GetComponent<Button>();
		m_Watch = m_Panel1.transform.Find("watch").GetComponent<Button>();
		m_ZanBtn = m_Panel1.transform.Find("zanBtn").gameObject;
		m_GuanzhuText = m_Panel1.transform.Find("guanzhu/text").GetComponent<Text>();
		m_FensiText = m_Panel1.transform.Find("fensi/text").GetComponent<Text>();
		m_XihuanText = m_Panel1.transform.Find("xihuan/text").GetComponent<Text>();
		m_Num = m_Panel1.transform.Find("num").GetComponent<Text>();

		m_DanName = m_Panel1.transform.Find("danName").GetComponent<Text>();

		m_DanIcon = m_Panel1.transform.Find("danIcon").GetComponent<Image>();
		m_CupIcon = m_Panel1.transform.Find("cupIcon").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_CupIcon, "cup");
		m_CupIcon2 = m_Panel1.transform.Find("some/cupIcon2").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_CupIcon2, "cup");
		m_Slider = m_Panel1.transform.Find("some/Slider").GetComponent<Slider>();

		m_Coin = m_Panel1.transform.Find("coin").GetComponent<Image>();
		m_CoinNum = m_Panel1.transform.Find("coinNum").GetComponent<Text>();

		m_Cup = m_Panel1.transform.Find("cup").GetComponent<Text>();
		m_Sex = m_Panel1.transform.Find("sex").GetComponent<Image>();
		m_Id = m_Panel1.transform.Find("id").GetComponent<Text>();

		m_Head1 = m_Panel1.transform.Find("icon").GetComponent<RawImage>();
		m_HeadShow = m_Panel1.transform.Find("ScaleImage_neikuang").GetComponent<Button>();

		m_ChangHead = m_Panel2.transform.Find("changeHead").GetComponent<Button>();
		m_Label1 = m_Panel2.transform.Find("label1").GetComponent<Text>();
		m_Label2 = m_Panel2.transform.Find("label2").GetComponent<Text>();
		m_Label3 = m_Panel2.transform.Find("label3").GetComponent<Text>();
		m_Label4 = m_Panel2.transform.Find("label4").GetComponent<Text>();
		m_Label5 = m_Panel2.transform.Find("label5").GetComponent<Text>();
		m_Label6 = m_Panel2.transform.Find("label6").GetComponent<Text>();
		m_Label7 = m_Panel2.transform.Find("label7").GetComponent<Text>();
		m_Label8 = m_Panel2.transform.Find("label8").GetComponent<Text>();
		m_Label9 = m_Panel2.transform.Find("label9").GetComponent<Text>();
		m_Head2 = m_Panel2.transform.Find("icon").GetComponent<RawImage>();

		m_Wenhao = m_Panel1.transform.Find("wenhao").GetComponent<Button>();
		SpriteManager.GetInstance().SetCachedImage(m_Wenhao.transform.GetComponent<Image>(), "wenhao");
		// Uses the values from the last showDanStar call. For example, dan 3 with star 2 sends
		// "3,2". Before any dan reply arrives it sends the field defaults "0,0".
		m_Wenhao.onClick.AddListener(() =>
			{
				string parama = m_CurDan + "," + m_CurStar;

				DanTipPanel.Instance.load(parama);
			});

		// Handlers are wired before showInitPanel, which only sets the initial tab state.
		addClick();
		showInitPanel();
	}
		
	/// <summary>
	/// Called from startUp for the local player, so the like grid fills at once from cached
	/// roleModel data before the server reply arrives.
	/// </summary>
	private void  showData(int id)
	{
		showZanList(id);
	}

	/// <summary>
	/// For the local player this fills the name, sex icon, sign, counts and id from roleModel. For
	/// others it fills only the counts and the follow and like button states from friendModel.
	/// Their name, sign, sex and id are written by showPanel2 instead.
	/// </summary>
	private void showZan(int id)
	{
		if (id == DataEntry.roleModel.RoleId) {
			m_Name.text = DataEntry.roleModel.NickName;
			SpriteManager.GetInstance().SetCachedImage(m_Sex, DataEntry.roleModel.Sex == 0 ? "gril" : "boy");
			m_Log.text = DataEntry.roleModel.QianMing;
			m_GuanzhuText.text = "关注" + DataEntry.roleModel.Guanzhu.ToString();
			m_FensiText.text = "粉丝" + DataEntry.roleModel.Fensi;
			m_XihuanText.text = "喜欢" + DataEntry.roleModel.Dianzan;
			m_Num.text = DataEntry.roleModel.Zan.ToString ();
            // The id is shown as uppercase hex of RoleId XOR DEFAUT_INT, with no padding. For
            // example, an XOR result of 255 displays as "编号:FF".
            m_Id.text = "编号:" + (DataEntry.roleModel.RoleId ^ PanelConst.DEFAUT_INT).ToString("X");
		}
		else {
			m_GuanzhuText.text = "关注" + DataEntry.friendModel.Guanzhu.ToString();
			m_FensiText.text = "粉丝" + DataEntry.friendModel.Fensi;
			m_XihuanText.text = "喜欢" + DataEntry.friendModel.Dianzan;
			m_Num.text = DataEntry.friendModel.Zan.ToString();
			// Each toggle has a "normal" and a "down" child, and exactly one is active. "down"
			// marks that this player is already followed.
			if (DataEntry.friendModel.IsGuanzhu)
			{
				m_GuanzhuBtn.transform.Find("normal").gameObject.SetActiveExt(false);
				m_GuanzhuBtn.transform.Find("down").gameObject.SetActiveExt(true);
			} else{
				m_GuanzhuBtn.transform.Find("normal").gameObject.SetActiveExt(true);
				m_GuanzhuBtn.transform.Find("down").gameObject.SetActiveExt(false);
			}
			if (DataEntry.friendModel.IsZan)
			{
				m_ZanBtn.transform.Find("normal").gameObject.SetActiveExt(false);
				m_ZanBtn.transform.Find("down").gameObject.SetActiveExt(true);
			} else {
				m_ZanBtn.transform.Find("normal").gameObject.SetActiveExt(true);
				m_ZanBtn.transform.Find("down").gameObject.SetActiveExt(false);
			}
		}
		
		
	}

	/// <summary>
	/// Rebuilds the like grid from the chosen list, reusing children by name. Children whose roleId
	/// is absent from the list are hidden, not destroyed. Duplicate roleIds find the same child, so
	/// only one entry shows.
	/// </summary>
	private void showZanList(int id)
	{
		List<Proto_p_role_brief_info> list;
		if (id == DataEntry.roleModel.RoleId)
		{
			list = DataEntry.roleModel.Zanlist;
		}
		else
		{
			list = DataEntry.friendModel.Zanlist;
		}

		// Hides every child first, including the template m_RoleItem, so only entries present in
		// the new list end up visible.
		for (int i = 0; i < m_RoleGrid.transform.childCount; i++)
		{
			m_RoleGrid.transform.GetChild(i).gameObject.SetActiveExt(false);
		}

		for (int i = 0; i < list.Count; i++)
		{
			GameObject item = null;
			// A per-iteration copy, so each click lambda reads its own entry rather than the final
			// loop value.
			int index = i;
			// Children are named by roleId, so a player already in the grid reuses the same object
			// across refreshes.
			if (m_RoleGrid.transform.Find(list[i].roleId.ToString()) != null)
			{
				item = m_RoleGrid.transform.Find(list[i].roleId.ToString()).gameObject;
			}
			if (item == null)
			{
				item = m_RoleItem.Instantiate();
				item.transform.SetParent(m_RoleGrid.transform, false);
				item.name = list[i].roleId.ToString();
			}
			item.SetActiveExt(true);

			Button box = item.transform.Find("icon").GetComponent<Button>();
			// Reused children keep their old listeners. Without clearing them, one click would run
			// every load added by earlier refreshes.
			box.onClick.RemoveAllListeners();
			// Destroys this panel and reopens the singleton for the clicked player. list is
			// captured by reference, so the entry is read at click time.
			box.onClick.AddListener(() => {
				DestroyPanel();
				Instance.load(list[index].roleId);
			});




			// Players without a nickname are labelled with the same hex id form used for the
			// profile id.
			if (string.IsNullOrEmpty(list[i].nick))
			{
				item.transform.Find("name").GetComponent<Text>().text = (list[i].roleId ^ PanelConst.DEFAUT_INT).ToString("X");
			}
			else {
				item.transform.Find("name").GetComponent<Text>().text = list[i].nick;
			}
			SpriteManager.GetInstance().SetHeadRawImage(item.transform.Find("icon").GetComponent<RawImage>(), list[i].photo_id.ToString());
		}
	}

	/// <summary>
	/// totalNum comes from the star count of the current dan's configuration. Grid items named "0"
	/// to "totalNum-1" are shown, and the first curNum of them are lit. For example, starNum 5 with
	/// star 3 lights items 0, 1 and 2 and leaves 3 and 4 dark.
	/// </summary>
	private void showDanStar(int id)
	{

		int totalNum = 0;
		int curNum = 0;
		if (id == DataEntry.roleModel.RoleId)
		{
			totalNum = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).starNum;
			m_DanName.text = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).san + DataEntry.roleModel.Star + "星";
			m_CurDan = DataEntry.roleModel.Dan;
			m_Cup.text = DataEntry.roleModel.Cup.ToString();
			SpriteManager.GetInstance().SetCachedImage(m_DanIcon, DataEntry.danModel.getDanIcon(DataEntry.roleModel.Dan));
			curNum = DataEntry.roleModel.Star;
			m_CurStar = curNum;
		} else {
			// For other players the dan, star and cup values are taken from danModel, which holds
			// the fetched profile.
			totalNum = DataEntry.danModel.getDan(DataEntry.danModel.Dan).starNum;
			m_DanName.text = DataEntry.danModel.getDan(DataEntry.danModel.Dan).san + DataEntry.danModel.Star + "星";
			m_Cup.text = DataEntry.danModel.Cup.ToString();
			m_CurDan = DataEntry.danModel.Dan;
			SpriteManager.GetInstance().SetCachedImage(m_DanIcon, DataEntry.danModel.getDanIcon(DataEntry.danModel.Dan));
			curNum = DataEntry.danModel.Star;
			m_CurStar = curNum;
		}

		// Hides all items first, so a dan with fewer stars than the previously shown one leaves
		// the extra items hidden.
		int childCount = m_DanGrid.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			m_DanGrid.transform.GetChild(i).gameObject.SetActiveExt(false);
		}
		for (int i = 0; i < totalNum; i++)
		{

			GameObject item = null;
			if (m_DanGrid.transform.Find(i.ToString()) != null)
			{
				item = m_DanGrid.transform.Find(i.ToString()).gameObject;
			}
			if (item == null)
			{
				item = m_DanItem.Instantiate();
				item.transform.SetParent(m_DanGrid.transform, false);
				item.name = i.ToString();
			}
			if (curNum > i)
			{
				item.transform.Find("up").gameObject.SetActiveExt(true);
				item.transform.Find("down").gameObject.SetActiveExt(false);
			} else
			{
				item.transform.Find("down").gameObject.SetActiveExt(true);
				item.transform.Find("up").gameObject.SetActiveExt(false);
			}
			item.SetActiveExt(true);
		}

	}

	/// <summary>
	/// Fills the second tab's statistics. For other players it also writes the name, id, sign and
	/// sex on the first tab, because showZan does not.
	/// </summary>
	private void showPanel2(int id)
	{
		if (id == DataEntry.roleModel.RoleId)
		{
			m_RongyuText.text = "荣誉点" + DataEntry.roleModel.Rongyu.ToString();
			m_Label1.text = DataEntry.roleModel.Label1.ToString();
			m_Label2.text = DataEntry.roleModel.Label2.ToString();
			m_Label3.text = DataEntry.roleModel.Label3.ToString();
			m_Label4.text = DataEntry.roleModel.Rongyu.ToString();
			m_Label5.text = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).san;
			m_Label6.text = DataEntry.roleModel.MaxCup.ToString();

			Proto_rankplayerinfo item = DataEntry.danModel.GetDanByCup(DataEntry.roleModel.Cup);
			// GetDanByCup maps the current cup count to a rank entry. When its grade is 0, Label7
			// is left untouched and keeps whatever text it had before.
			if (item.grade != 0)
			{
				m_Label7.text = DataEntry.danModel.getDan(item.grade).san;
			}

			m_Label8.text = DataEntry.roleModel.Label8.ToString();
			m_Label9.text = DataEntry.roleModel.Label9.ToString();

			SpriteManager.GetInstance().SetHeadRawImage(m_Head1, DataEntry.roleModel.PhotoID.ToString());
			SpriteManager.GetInstance().SetHeadRawImage(m_Head2, DataEntry.roleModel.PhotoID.ToString());
		}
		else
		{

			m_Name.text = DataEntry.danModel.NickName;
			m_Id.text = "编号:" + (DataEntry.danModel.Id ^ PanelConst.DEFAUT_INT).ToString("X");
			m_Log.text = DataEntry.danModel.Qianmin;

			SpriteManager.GetInstance().SetCachedImage(m_Sex, DataEntry.danModel.Sex == 0 ? "gril" : "boy");

			m_RongyuText.text = "荣誉点" + DataEntry.danModel.Rongyu.ToString();
			m_Label1.text = DataEntry.danModel.Label1.ToString();
			m_Label2.text = DataEntry.danModel.Label2.ToString();
			m_Label3.text = DataEntry.danModel.Label3.ToString();
			m_Label4.text = DataEntry.danModel.Rongyu.ToString();
			m_Label5.text = DataEntry.danModel.getDan(DataEntry.danModel.Dan).san;
			m_Label6.text = DataEntry.danModel.MaxCup.ToString();

			Proto_rankplayerinfo item = DataEntry.danModel.GetDanByCup(DataEntry.danModel.Cup);
			if (item.grade != 0)
			{
				m_Label7.text = DataEntry.danModel.getDan(item.grade).san;
			}

			m_Label8.text = DataEntry.danModel.Label8.ToString();
			m_Label9.text = DataEntry.danModel.Label9.ToString();
				
			SpriteManager.GetInstance().SetHeadRawImage(m_Head1, DataEntry.danModel.Photo.ToString());
			SpriteManager.GetInstance().SetHeadRawImage(m_Head2, DataEntry.danModel.Photo.ToString());
		}

	}

	/// <summary>
	/// Resets to tab 1 with tab 1's "down" look active. startUp calls it so every opening starts on
	/// the first tab.
	/// </summary>
	private void showInitPanel()
	{
		m_ShowPanel = 1;
		m_Tab1.transform.Find("normal").gameObject.SetActiveExt(false);
		m_Tab1.transform.Find("down").gameObject.SetActiveExt(true);
		m_Tab2.transform.Find("normal").gameObject.SetActiveExt(true);
		m_Tab2.transform.Find("down").gameObject.SetActiveExt(false);
		m_Panel1.SetActiveExt(true);
		m_Panel2.SetActiveExt(false);
	}

	private void addClick()
	{
		m_Close.onClick.AddListener(() =>
			{
				ClosePanel();
			});

		// Only acts when tab 2 is showing. Clicking the active tab does nothing.
		m_Tab1.transform.GetComponent<Button>().onClick.AddListener(() =>
			{
				if (m_ShowPanel == 1)
				{} else if (m_ShowPanel == 2)
				{
					m_Tab1.transform.Find("normal").gameObject.SetActiveExt(false);
					m_Tab1.transform.Find("down").gameObject.SetActiveExt(true);
					m_Tab2.transform.Find("normal").gameObject.SetActiveExt(true);
					m_Tab2.transform.Find("down").gameObject.SetActiveExt(false);
					m_ShowPanel = 1;
					m_Panel1.SetActiveExt(true);
					m_Panel2.SetActiveExt(false);
				}
			});
		// Only acts when tab 1 is showing, mirroring the tab 1 handler.
		m_Tab2.transform.GetComponent<Button>().onClick.AddListener(() =>
			{
				if (m_ShowPanel == 1)
				{
					m_Tab2.transform.Find("normal").gameObject.SetActiveExt(false);
					m_Tab2.transform.Find("down").gameObject.SetActiveExt(true);
					m_Tab1.transform.Find("normal").gameObject.SetActiveExt(true);
					m_Tab1.transform.Find("down").gameObject.SetActiveExt(false);
					m_ShowPanel = 2;
					m_Panel1.SetActiveExt(false);
					m_Panel2.SetActiveExt(true);
				} else if (m_ShowPanel == 2)
				{
				}
			});

		m_Edit.onClick.AddListener(() =>
			{
				showTip();

			});
		// Validates the edit dialog and sends SetInfo. A rejected name or sign shows a red tip and
		// returns with the dialog still open. On success the dialog stays open here and is closed
		// by onRoleInfoChanged.
		m_TipOk.onClick.AddListener(() =>
			{

				int sex;
				// An active "normal" child on the boy selector means boy is chosen, which gives
				// sex 1. This matches showTip, where Sex 0 selects girl.
				if (m_BoySelect.transform.Find("normal").gameObject.activeSelf)
				{
					sex = 1;
				} else
				{
					sex = 0;
				}


				string sign;
				// If the field still holds the hint that showTip appends, or is empty, the default
				// sign is sent instead of the text.
				if (m_TipLog.text.Contains(PanelConst.DEFAUT_SIGNTIP) || string.IsNullOrEmpty(m_TipLog.text))
				{
					sign = PanelConst.DEFAUT_SIGN;
				} else {
					sign = m_TipLog.text;
				}


				// The name is checked before the sign, so when both fail only message 1060
				// appears.
				if (StringFilterUtil.IsFilter(m_TipName.text))
				{
					string content2 = StringFilterUtil.GetMsgByMessageID(1060);
					QuickTips.ShowRedQuickTips(content2);
					return;
				}

				if (StringFilterUtil.IsFilter(sign))
				{
					string content2 = StringFilterUtil.GetMsgByMessageID(1061);
					QuickTips.ShowRedQuickTips(content2);
					return;
				}


					
				ProtoRequest.SetInfo(m_TipName.text, sex, sign);

			});
		m_TipCan.onClick.AddListener(() =>
			{
				m_Tip.SetActiveExt(false);
			});
		// The boy and girl selectors act as a pair. Clicking the one already chosen does nothing,
		// and otherwise the choice moves over.
		m_GirlSelect.transform.GetComponent<Button>().onClick.AddListener(() =>
			{
				if (m_GirlSelect.transform.Find("normal").gameObject.activeSelf)
				{
				} else
				{
					m_GirlSelect.transform.Find("normal").gameObject.SetActiveExt(true);
					m_BoySelect.transform.Find("normal").gameObject.SetActiveExt(false);
				}
			});
		m_BoySelect.transform.GetComponent<Button>().onClick.AddListener(() =>
			{
				if (m_BoySelect.transform.Find("normal").gameObject.activeSelf)
				{
				} else
				{
					m_GirlSelect.transform.Find("normal").gameObject.SetActiveExt(false);
					m_BoySelect.transform.Find("normal").gameObject.SetActiveExt(true);
				}
			});
		m_ChangHead.onClick.AddListener(() =>
			{
				HeadPanel.Instance.load();
			});
		m_PMask.onClick.AddListener(() =>
			{
				m_Photo.SetActiveExt(false);
			});
		// On Android this opens the camera and registers a callback that uploads the picture saved
		// as localCachePath + "Photos/" + value + ".png". On other platforms it only closes the
		// chooser. The chooser closes immediately, before the callback runs.
		m_Take.onClick.AddListener(() =>
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					PluginTool.Instance.OpenCamera("temple");
					DataEntry.roleModel.SetCameraCallBack(value =>
						{
							string temppath = URL.localCachePath + "Photos/" + value + ".png";
							UtilsForLua.SendPhoto(temppath);


						});
				}

				m_Photo.SetActiveExt(false);
			});
		// Same flow as the camera button, but the image comes from the photo picker.
		m_Pick.onClick.AddListener(() =>
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					PluginTool.Instance.OpenPhoto("temple");
					DataEntry.roleModel.SetCameraCallBack(value =>
						{
							string temppath = URL.localCachePath + "Photos/" + value + ".png";
							UtilsForLua.SendPhoto(temppath);


						});
				}
				m_Photo.SetActiveExt(false);
			});

		// When the sign field is focused while still holding the default sign, it is cleared so
		// the player types into an empty field.
		UGUIEventHandlerBase.AddListener(m_TipLog.gameObject, UGUIEventType.OnSelect, (GameObject go, BaseEventData baseEvent) =>
			{
				if (m_TipLog.text.Contains(PanelConst.DEFAUT_SIGN))
				{
					m_TipLog.text = string.Empty;
				}

			});
		// When unread chats are stacked, this pops the newest one, opens the chat on it, and
		// dispatches three events so views can refresh their mail icons. This panel's own onMail
		// handles C2C_MESSAGE_KONGJIAN. With no unread chats it opens the chat panel empty.
		m_Mail.onClick.AddListener(() =>
			{
				if(DataEntry.newChatmodel.m_ChatStack.Count > 0 ){
			
					UIChatpanel.Instance.load(DataEntry.newChatmodel.m_ChatStack.Pop());
					GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_KONGJIAN);
					GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);
					GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_FRIEND);
				} else {
					UIChatpanel.Instance.load();
				}
				
			});

		m_Watch.onClick.AddListener(() =>
			{
				ProtoRequest.ObserverPlayer(m_CurId);
			});

		m_TalkBtn.onClick.AddListener(() =>
			{
				// The name and photo come from danModel, which holds the viewed player's fetched
				// profile.
				FriendPanel.Talk(m_CurId, DataEntry.danModel.NickName, DataEntry.danModel.Photo);
			});

		// Validates the local player's Name before joining the viewed player. Empty shows 1053,
		// ten or more characters shows 1054, and filtered text shows 1005. Each failure returns
		// without sending ReqFollowEnter.
		m_Play.onClick.AddListener(() =>
			{

				if (DataEntry.roleModel.Name == string.Empty)
				{
					string content = StringFilterUtil.GetMsgByMessageID(1053);
					QuickTips.ShowRedQuickTips(content);
					return;
				}
				if (DataEntry.roleModel.Name.Length >= 10)
				{
					string content = StringFilterUtil.GetMsgByMessageID(1054);
					QuickTips.ShowRedQuickTips(content);
					return;
				}
				if (StringFilterUtil.IsFilter(DataEntry.roleModel.Name))
				{
					string content = StringFilterUtil.GetMsgByMessageID(1005);
					QuickTips.ShowRedQuickTips(content);
					return;
				}

				ProtoRequest.ReqFollowEnter(m_CurId, (sbyte) DataEntry.roleModel.ProtoId, DataEntry.roleModel.Name, DataEntry.roleModel.SkillID);

			});


	}

	/// <summary>
	/// Prefills the edit dialog from roleModel. When the saved sign equals the default, the hint
	/// DEFAUT_SIGNTIP is appended, which both the OK handler and the OnSelect handler recognise.
	/// </summary>
	public void showTip()
	{

		m_Tip.SetActiveExt(true);
		if (DataEntry.roleModel.Sex == 0)
		{

			m_BoySelect.transform.Find("normal").gameObject.SetActiveExt(false);
			m_GirlSelect.transform.Find("normal").gameObject.SetActiveExt(true);
		} else
		{
			m_BoySelect.transform.Find("normal").gameObject.SetActiveExt(true);
			m_GirlSelect.transform.Find("normal").gameObject.SetActiveExt(false);
		}

		m_TipName.text = DataEntry.roleModel.NickName;

		if (DataEntry.roleModel.QianMing.Equals(PanelConst.DEFAUT_SIGN))
		{
			m_TipLog.text = PanelConst.DEFAUT_SIGN + PanelConst.DEFAUT_SIGNTIP;
		} else
		{
			m_TipLog.text = DataEntry.roleModel.QianMing;
		}

	}


	/// <summary>
	/// obj must be a boxed int. Unboxing a null or another type throws before any request is sent.
	/// </summary>
	public override void startUp(object obj = null)
	{
		base.startUp();
		DataEntry.roleModel.ShowLoadingMask(true);

		// The mail icon uses "mail1" while unread chats are waiting and "mail2" otherwise. onMail
		// keeps it updated afterwards.
		if(DataEntry.newChatmodel.m_ChatStack.Count > 0 ){

			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail1");
		} else {
			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");
		}
		m_CurId = (int) obj;

		// The listener is replaced on each opening. The header only opens HeadPanel when the shown
		// profile is the local player's.
		m_HeadShow.transform.GetComponent<Button>().onClick.RemoveAllListeners();
		m_HeadShow.transform.GetComponent<Button>().onClick.AddListener(() =>
			{

				if (m_CurId == DataEntry.roleModel.RoleId)
				{
					HeadPanel.Instance.load();
				}

			});


		// Resets the tab state, then sends both requests. The results reach onDanInfo and
		// onZanInfo through events.
		showInitPanel();
		ProtoRequest.ReqDan((int) obj);
		ProtoRequest.ReqZan((int) obj);
		// For the local player, follow, play and watch are hidden and the like button shows as
		// already pressed. Editing, the "some" block and the coin count are shown.
		if ((int) obj == DataEntry.roleModel.RoleId)
		{


			m_ChangHead.gameObject.SetActiveExt(true);
			m_GuanzhuBtn.SetActiveExt(false);
			m_Play.gameObject.SetActiveExt(false);
			m_Watch.gameObject.SetActiveExt(false);
			m_ZanBtn.transform.Find("normal").gameObject.SetActiveExt(false);
			m_ZanBtn.transform.Find("down").gameObject.SetActiveExt(true);

			showData(DataEntry.roleModel.RoleId);


			m_Edit.gameObject.SetActiveExt(true);
			m_Panel1.transform.Find("some").gameObject.SetActiveExt(true);

			m_Coin.gameObject.SetActiveExt(true);
			SpriteManager.GetInstance().SetCachedImage(m_Coin, "jiaonang");
			m_CoinNum.gameObject.SetActiveExt(true);
			m_CoinNum.text = "x" + DataEntry.roleModel.Coin;
		} else
		{
			m_Panel1.transform.Find("some").gameObject.SetActiveExt(false);
			m_ChangHead.gameObject.SetActiveExt(false);
			m_GuanzhuBtn.SetActiveExt(true);
			m_Play.gameObject.SetActiveExt(true);
			m_Watch.gameObject.SetActiveExt(true);

			m_Edit.gameObject.SetActiveExt(false);
			m_CoinNum.gameObject.SetActiveExt(false);
			m_Coin.gameObject.SetActiveExt(false);

			// Both follow handlers are replaced on each opening because they capture this
			// opening's obj. The toggle flips at once, without waiting for a reply.
			m_GuanzhuBtn.transform.Find("normal").GetComponent<Button>().onClick.RemoveAllListeners();
			m_GuanzhuBtn.transform.Find("normal").GetComponent<Button>().onClick.AddListener(() =>
			{
				ProtoRequest.ReqGuanzhu((int) obj);
				m_GuanzhuBtn.transform.Find("normal").gameObject.SetActiveExt(false);
				m_GuanzhuBtn.transform.Find("down").gameObject.SetActiveExt(true);

				GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_GUANZHU, (int) obj);

			}
			);

			m_GuanzhuBtn.transform.Find("down").GetComponent<Button>().onClick.RemoveAllListeners();
			// Unfollowing asks for confirmation first. The alert hands the last argument, the
			// viewed id, back to the callback as id.
			m_GuanzhuBtn.transform.Find("down").GetComponent<Button>().onClick.AddListener(() =>
			{
				AlertManager.GetInstance().showAlert("是否取消关注?",  id =>
					{
					ProtoRequest.ReqQuxiaoGuanzhu((int) id);
						m_GuanzhuBtn.transform.Find("normal").gameObject.SetActiveExt(true);
						m_GuanzhuBtn.transform.Find("down").gameObject.SetActiveExt(false);
					GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_QUXIAO_GUANZHU, (int) obj);
					},
					null,
					(int) obj
					);
			}
			);
				
			// Only the "normal" child gets a handler, so a like cannot be withdrawn from this
			// panel.
			m_ZanBtn.transform.Find("normal").GetComponent<Button>().onClick.RemoveAllListeners();
			m_ZanBtn.transform.Find("normal").GetComponent<Button>().onClick.AddListener(() =>
			{
				ProtoRequest.ReqDianZan((int) obj);

				m_ZanBtn.transform.Find("normal").gameObject.SetActiveExt(false);
				m_ZanBtn.transform.Find("down").gameObject.SetActiveExt(true);
			}
			);
		}

	}

	private void cancelGuanzhu(object obj)
	{
	}

	/// <summary>
	/// Registers the same delegates that RemoveListeners removes, so the two lists must stay in
	/// step.
	/// </summary>
	public override void StartListeners()
	{
		base.StartListeners();
		GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_DAN_INFO, onDanInfo);
		GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_ZAN_INFO, onZanInfo);
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_ROLEINFO_CHANGED, onRoleInfoChanged);
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_PHOTO_CHANGE_KONGJIAN, onPhotoChange);
		GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MESSAGE_KONGJIAN, onMail);
	}
		
	/// <summary>
	/// Refreshes the mail icon when the chat stack changes, using the same rule as startUp.
	/// </summary>
	void onMail()
	{
		if(DataEntry.newChatmodel.m_ChatStack.Count > 0 ){

			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail1");
		} else {
			SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");
		}
	}
		
	/// <summary>
	/// Only the local player's own profile shows the new head. For other profiles the event is
	/// ignored.
	/// </summary>
	void onPhotoChange()
	{
		if (m_CurId == DataEntry.roleModel.RoleId)
		{
			SpriteManager.GetInstance().SetHeadRawImage(m_Head1, DataEntry.roleModel.PhotoID.ToString());
			SpriteManager.GetInstance().SetHeadRawImage(m_Head2, DataEntry.roleModel.PhotoID.ToString());
		}
			
	}

	/// <summary>
	/// Closes the edit dialog and writes the local player's new name, sign and sex to the first
	/// tab.
	/// </summary>
	private void onRoleInfoChanged()
	{
		m_Tip.SetActiveExt(false);
		m_Name.text = DataEntry.roleModel.NickName;
		m_Log.text = DataEntry.roleModel.QianMing;
		SpriteManager.GetInstance().SetCachedImage(m_Sex, DataEntry.roleModel.Sex == 0 ? "gril" : "boy");
	}

	/// <summary>
	/// The like reply is the only place that hides the loading mask shown in startUp.
	/// </summary>
	private void onZanInfo(int arg1)
	{
		if (m_CurId == arg1)
		{
			showZan(arg1);
			showZanList(arg1);
			DataEntry.roleModel.ShowLoadingMask(false);
		}
	}

	/// <summary>
	/// A dan reply for the shown id refreshes the stars, the progress bar and the second tab.
	/// </summary>
	private void onDanInfo(int arg1)
	{
		if (m_CurId == arg1)
		{
			showDanStar(arg1);
			showSome();
			showPanel2(arg1);
		}
	}

	/// <summary>
	/// The progress bar always uses roleModel, whichever profile is shown. A next score of 0 shows
	/// a full bar with "max". Otherwise the bar value is (Cup - score) / (next - score), with the
	/// numerator cast to float so the division is fractional. For example, score 100 and next 200
	/// give 0.5 at cup 150, 0.05 raised to 0.1 at cup 105, and 0 at cup 100.
	/// </summary>
	public void showSome()
	{
		if (DataEntry.danModel.GetNextScore(DataEntry.roleModel.Dan, DataEntry.roleModel.Star) == 0)
		{
			m_Slider.value = 1; 
			m_Slider.transform.Find("Text").GetComponent<Text>().text =( DataEntry.roleModel.Cup).ToString() + "/" + "max";

		} else
		{
			float temp = (float)(DataEntry.roleModel.Cup - DataEntry.danModel.GetScore(DataEntry.roleModel.Dan, DataEntry.roleModel.Star))
			/ (DataEntry.danModel.GetNextScore(DataEntry.roleModel.Dan, DataEntry.roleModel.Star)
			- DataEntry.danModel.GetScore(DataEntry.roleModel.Dan, DataEntry.roleModel.Star));
			// An exact 0 stays empty. Any other value below 0.1, negatives included, is raised to
			// 0.1 so some progress stays visible.
			if (temp == 0)
			{
				m_Slider.value = 0;
			} else if (temp < 0.1)
			{
				m_Slider.value = 0.1f;
			} else
			{
				m_Slider.value = temp;
			}
			m_Slider.transform.Find("Text").GetComponent<Text>().text = DataEntry.roleModel.Cup +
			"/" + DataEntry.danModel.GetNextScore(DataEntry.roleModel.Dan, DataEntry.roleModel.Star);

		}

	}

	/// <summary>
	/// Removes the listeners added in StartListeners, so events stop updating this panel once it is
	/// shut.
	/// </summary>
	public override void RemoveListeners()
	{
		base.RemoveListeners();
		GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_DAN_INFO, onDanInfo);
		GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_ZAN_INFO, onZanInfo);
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_ROLEINFO_CHANGED, onRoleInfoChanged);
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_PHOTO_CHANGE_KONGJIAN, onPhotoChange);
		GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MESSAGE_KONGJIAN, onMail);
	}
}
