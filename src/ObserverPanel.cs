/*
 * Spectator panel. It offers an exit button and a drop-down list of up to fifteen players whose
 * camera can be followed. Opening the list hides every item, then fills them in order from
 * EntityManager's player list. The two dictionaries are keyed by the same 1-based slot index.
 * Clicking an item reads that index back from the clicked object's name to find the player's gid.
 * Exiting asks for confirmation first and then sends the leave request.
 */
using System.Collections.Generic;
using Engine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ObserverPanel : BasePanel
{
	/// <summary>
	/// Slot index 1 to 15 mapped to its list item, filled once in InitAllItems.
	/// </summary>
	private Dictionary<int, GameObject> m_dicItems = new Dictionary<int, GameObject>();
	/// <summary>
	/// Slot index mapped to the gid of the player shown there; it is rebuilt each time the list
	/// opens.
	/// </summary>
	private Dictionary<int, int> m_dicPlayer = new Dictionary<int, int>();
	private static int MAX_ITEMSIZE = 15;
	private static ObserverPanel instance;
	private Button m_BtnExist;
	private Button m_curPlayerBtn;
	private GameObject m_selectGo;
	
	/// <summary>
	/// Whether the player list is open; OnShow and item clicks reset it to closed.
	/// </summary>
	private bool m_togle;
	private int m_curObserIndex;

	public ObserverPanel()
	{
		base_name = PanelConst.OBSERVER_PANEL;
	}

	public static ObserverPanel Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ObserverPanel();
			}
			return instance;
		}
	}

	public override void InitPanel(RectTransform uiSprite)
	{
		base.InitPanel(uiSprite);
		m_BtnExist = uiSprite.transform.Find("btnExist").GetComponent<Button>();
		m_curPlayerBtn = uiSprite.transform.Find("playerList/curPlayerBtn").GetComponent<Button>();
		m_selectGo = uiSprite.transform.Find("playerList/select").gameObject;
		InitAllItems();
		addClick();
	}

	private void addClick()
	{
		m_BtnExist.onClick.AddListener(() =>
		{
			AlertManager.GetInstance().showAlert("是否确定退出观战?", (kObject) =>
			{
				ExistObserver();
			}, null, null, null, 0, "确定", "取消");
		});
		m_curPlayerBtn.onClick.AddListener(() =>
		{
			TogglePlayers();
		}); 
	}
	

	public override void startUp(object obj = null)
	{
		base.startUp(obj); 	
	}
	
	public override void StartListeners()
	{
		base.StartListeners();
	}

	public override void RemoveListeners()
	{
		base.RemoveListeners();
	}

	public override void OnShow()
	{	
		m_togle = false;
		m_selectGo.SetActive(m_togle);
	}
	
	
	/// <summary>
	/// The eye icon is only switched on here; HideAllItems switches it off first, so only the
	/// currently observed role keeps it.
	/// </summary>
	private void UpdateItem(int index,int gid,string name,int RoleId)
	{
		if (index >= 1 && index <= MAX_ITEMSIZE)
		{
			GameObject item = m_dicItems[index];
			if (item == null)
			{
				return;
			}
			GameObject itemTxt = item.transform.Find("nameTxt" + index).gameObject;
			Text txt = itemTxt.transform.Find("txt").GetComponent<Text>();
			GameObject imgeGo = itemTxt.transform.Find("eyeImg").gameObject;
			if (RoleId == EntityMainRole.Instance.observerID)
			{
				imgeGo.SetActive(true);
			}
			txt.text = name;
			item.SetActive(true);
			m_dicPlayer[index] = gid;
		}		
	}

	private void InitAllItems()
	{
		for (int i = 1; i <= MAX_ITEMSIZE; i++)
		{
			GameObject item = m_selectGo.transform.Find("list/grid/item" + i).gameObject;
			m_dicItems[i] = item;
			Button itemBtn = item.transform.Find("nameTxt" + i).GetComponent<Button>();
			itemBtn.onClick.AddListener(()=>
			{
				ChangeObsClick();
			});
		}		
	}

	/// <summary>
	/// Closes the list whatever the outcome, then turns the clicked button's name into a slot
	/// index.
	/// </summary>
	private void ChangeObsClick()
	{
		GameObject clickGo = EventSystem.current.currentSelectedGameObject;
		m_togle = false;
		m_selectGo.SetActive(m_togle);
		if (clickGo == null)
		{
			return;
		}
		// Drops the 7-character "nameTxt" prefix, so "nameTxt12" becomes key 12.
		string str = clickGo.name.Substring(7, clickGo.name.Length-7);
		int key =int.Parse(str);
		int gid;
		// A key with no entry leaves gid at 0, and the check below ignores that case.
		m_dicPlayer.TryGetValue(key, out gid);
		if (gid>0)
		{
			EntityBase entityBase = EntityManager.Instance.GetEntity(gid);
			if (entityBase != null)
			{
				EntityMainRole.Instance.Scene.focusTarget = entityBase;
				// Moves the scene focus onto the chosen entity and records its RoleId, which
				// UpdateItem later compares to mark the observed player.
				EntityMainRole.Instance.observerID = (entityBase as EntityPlayer).RoleId;
			}
			else
			{
				string _msgFilterStr = StringFilterUtil.GetMsgByMessageID(1044);
				QuickTips.ShowRedQuickTips(_msgFilterStr);
			}
		}
	}

	private void HideAllItems()
	{
		for (int i = 1; i <= MAX_ITEMSIZE; i++)
		{
			GameObject item = m_dicItems[i];
			item.SetActive(false);
			Image imgeGo = item.transform.Find("nameTxt" + i+"/eyeImg").GetComponent<Image>();
			SpriteManager.GetInstance().SetCachedImage(imgeGo, "eye", false);		
			imgeGo.gameObject.SetActive(false);
		}	
		m_dicPlayer.Clear();
	}
	
	/// <summary>
	/// Each click flips the list open or closed; only opening it rebuilds the items.
	/// </summary>
	private void TogglePlayers()
	{
		m_togle = !m_togle;
		m_selectGo.SetActive(m_togle);
		if (m_togle)
		{
			HideAllItems();
			List<EntityBase> playerList = EntityManager.GetInstance().GetPlayerList();
			for (int i = 0; i <= playerList.Count - 1; i++)
			{
				string NameStr = (playerList[i] as EntityPlayer).Name;
				int gid = playerList[i].gid;
				int RoleId = (playerList[i] as EntityPlayer).RoleId;
				// Players past the fifteenth have no slot and are not listed.
				if (i + 1 > MAX_ITEMSIZE)
				{
					break;
				}
				UpdateItem(i+1, gid, NameStr,RoleId);
			}
		}
	}

	private void ExistObserver()
	{
		ProtoRequest.LeaveObserverMode();
	}
}
