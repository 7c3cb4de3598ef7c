/*
 * Runs a shop or closet window that lists avatar items of one type in a recycling grid and shows
 * what the current fitting avatar wears in a fixed row of slot buttons. ShowShopItem rebuilds
 * m_ShopItemList from purchased items when IsBag is set, or from the item table otherwise, then
 * sizes the grid to it; the grid calls OnResetPosition to bind a cell to a list index. The static
 * flag raised by CheckItem makes the next Update refresh the worn markers and the gold text once.
 * Show subscribes to the avatar's assembled event and Hide unsubscribes, so they are meant to be
 * called in pairs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIShoppingMallWindow : MonoBehaviour {
	public UIAvatarItemCart cart;
	public InfinityGridLayoutGroup dragPanel;

	public Button m_BuyAllButton;
	public bool IsBag = false;  //可查看已购买物品，属性面板为true

	public int m_MainTitleIndex {get;set;}
	public int m_ItemTitleIndex {get;set;}

	/// <summary>
	/// Static, so every instance shares one flag, and any code can ask for a refresh through
	/// CheckItem.
	/// </summary>
	public static bool m_CheckItemState =  true;
    public static void CheckItem()
    {
        m_CheckItemState = true;
    }

    private Text goldNumText;

    private List<DB_Item> m_ShopItemList = new List<DB_Item>();
	private List<UIShopItemGroup> Groups = new List<UIShopItemGroup>();
	/// <summary>
	/// Item type codes of the worn slots; UpdateWeared empties each one through SetWear, so each
	/// code needs a case there.
	/// </summary>
	private int[] types = new int[] { 50, 4, 10, 32,48, 9, 45 };

	void Awake(){
        // Awake runs before Start, so goldNumText is set before Start calls UpdateMoney.
        goldNumText = transform.transform.Find("Money/Money_A/Text").GetComponent<Text>();
	}

	void Start () {
		// Opened by hand rather than by ShopSystem.startUp: the fitting avatar the window shows is set up here.
		if (UIShopData.GetCurrentAvatar() == null) UIShopData.InitFittingAvatars(transform.Find("Content/Avatar/PlayerCamera/Model"));
		dragPanel.updateChildrenCallback += OnResetPosition;
		UpdateMoney();
        CheckItem();
    }

    public void InitPlayerInfo()
    {
        goldNumText.text = DataEntry.roleModel.Gold.ToString();
    }

    public void UpdateMoney()
    {
        InitPlayerInfo();
    }


	/// <summary>
	/// Binds the cell trans to list position index. Cells past the list are hidden: with 3 entries
	/// and 5 cells, the cells for indexes 3 and 4 are switched off.
	/// </summary>
	void OnResetPosition(int index, int i, Transform trans)
	{
		if (index >= m_ShopItemList.Count) {
			trans.gameObject.SetActive (false);
			return;
		} else {
			trans.gameObject.SetActive (true);
		}

		var go = trans.gameObject;
		var uiShopItem = go.GetComponent<UIShopItem>();

		// For a removable type, SetShopItems put a null at index 0, so that cell shows the remove
		// control and never reads the null entry.
		if (index == 0 && ItemUtils.IsRemovable(m_ItemTitleIndex))
		{
			uiShopItem.removeGo.SetActive(true);
			uiShopItem.itemGo.SetActive(false);
		}
		else
		{
			uiShopItem.removeGo.SetActive(false);
			uiShopItem.itemGo.SetActive(true);
			var item = m_ShopItemList[index];
			uiShopItem.SetItem(item);
		}
        // Rebinding a cell raises the flag, so worn markers are rechecked on the next Update.
        CheckItem();
    }

	public void RefreshShopItemList()
    {

		// The count includes the leading null placeholder when the type is removable.
		dragPanel.SetAmount (m_ShopItemList.Count);

		Debug.LogFormat("RefreshShopItemList >> Count {0}", m_ShopItemList.Count);
        CheckItem();
    }


	public void CheckWear()
	{
		// Only cells that both exist and map to a list entry are visited, since the grid may hold
		// more or fewer cells than the list.
		int length = Mathf.Min(m_ShopItemList.Count, dragPanel.Children.Count);
		for (int i = 0; i < length; i++) {
			var go = dragPanel.Children[i].gameObject;
			var uiShopItem = go.GetComponent<UIShopItem>();
			uiShopItem.CheckWear();
		}

		UpdateWeared();
	}

	/// <summary>
	/// 刷新右侧fixed列表
	/// </summary>
	public void UpdateWeared()
	{
		// Emptying every slot first means a slot whose item was taken off ends empty instead of
		// keeping its old item.
		for (int i = 0; i < types.Length; i++)
		{
			SetWear(types[i], null);
		}

		Avatar avatar = UIShopData.GetCurrentAvatar();
		List<int> equitItemIds = avatar.GetAllEquipedItems();
		for (int i = 0; i < equitItemIds.Count; i++)
		{
			// An id of 0 is skipped as an empty equipment slot.
			if(equitItemIds[i] == 0) continue;
			var item = AvatarTable.Instance.GetItem(equitItemIds[i]);
			SetWear(item.Type, item);
		}
	}

	/// <summary>
	/// Looks up the slot button by path on each call; types with no case fall to default and change
	/// nothing.
	/// </summary>
	public void SetWear(int type, DB_Item item)
	{
		switch (type)
		{
		case 50:
			ShopWearItem numTypeOne = transform.Find ("Content/Avatar/Btn_Hair").GetComponent<ShopWearItem> ();
			numTypeOne.SetItem (item);
			break;
		case 4:
			ShopWearItem numTypeTwo = transform.Find ("Content/Avatar/Btn_Face").GetComponent<ShopWearItem> ();
			numTypeTwo.SetItem (item);
			break;
		case 10:
			ShopWearItem numTypeThree = transform.Find ("Content/Avatar/Btn_Clothes").GetComponent<ShopWearItem> ();
			numTypeThree.SetItem (item);
			break;
		case 32:
			ShopWearItem numTypeFour = transform.Find ("Content/Avatar/Btn_Hat").GetComponent<ShopWearItem> ();
			numTypeFour.SetItem (item);
			break;
		case 48:
			ShopWearItem numTypeFive = transform.Find ("Content/Avatar/Btn_Facial").GetComponent<ShopWearItem> ();
			numTypeFive.SetItem (item);
			break;
		case 9:
			ShopWearItem numTypeSix = transform.Find ("Content/Avatar/Btn_Wing").GetComponent<ShopWearItem> ();
			numTypeSix.SetItem (item);
			break;
		case 45:
			ShopWearItem numTypeSeven = transform.Find ("Content/Avatar/Btn_Tail").GetComponent<ShopWearItem> ();
			numTypeSeven.SetItem (item);
			break;
		default:

			break;
		}
	}

	/// <summary>
	/// Selects the tab toggle for the type; types with no case are ignored.
	/// </summary>
	public void SetShowFilter(int type)
	{
		switch (type) {
		case 50:
			var numTypeOne = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Hair").GetComponent<Toggle> ();
			numTypeOne.isOn = true;
			break;
		case 4:
			var numTypeTwo = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Face").GetComponent<Toggle> ();
			numTypeTwo.isOn = true;
			break;
		case 10:
			var numTypeThree = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Clothes").GetComponent<Toggle> ();
			numTypeThree.isOn = true;
			break;
		case 32:
			var numTypeFour = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Hat").GetComponent<Toggle> ();
			numTypeFour.isOn = true;
			break;
		case 48:
			var numTypeFive = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Facial").GetComponent<Toggle> ();
			numTypeFive.isOn = true;
			break;
		case 9:
			var numTypeSix = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Wing").GetComponent<Toggle> ();
			numTypeSix.isOn = true;
			break;
		case 45:
			var numTypeSeven = transform.Find ("Content/Closet/Toggle_Tab/Toggle_Tail").GetComponent<Toggle> ();
			numTypeSeven.isOn = true;
			break;
		default:
			break;
		}
	}

	public void ResetTurn(){
		int length = Mathf.Min(m_ShopItemList.Count, dragPanel.Children.Count);
		for (int i = 0; i < length; i++) {
			var go = dragPanel.Children[i].gameObject;
			var uiShopItem = go.GetComponent<UIShopItem>();
			uiShopItem.ResetTurn();
		}
	}

    private void Update()
    {
        // Clearing the flag after the refresh gives at most one refresh per frame, however many
        // CheckItem calls came in between.
        if (m_CheckItemState)
        {
            CheckWear();
            UpdateMoney();
            m_CheckItemState = false;
        }
    }

    /// <summary>
    /// Lists type 4 and selects its tab before the window starts tracking the avatar.
    /// </summary>
    public void Show(){
		ShowShopItem (4);
		gameObject.SetActive(true);
		SetShowFilter (4);

		UIShopData.GetCurrentAvatar().OnAssembled += OnAvatarAssembled;
		CheckWear();
	}

	private void OnAvatarAssembled(Avatar obj)
	{
		UpdateWeared();
	}

	public void Hide(){
		gameObject.SetActive(false);
		UIShopData.GetCurrentAvatar().OnAssembled -= OnAvatarAssembled;
	}

	/// <summary>
	/// 刷新已拥有列表
	/// </summary>
	public void RefreshCollectShop(){
		// Only main title 6 reloads, and it reloads type 4 rather than the current
		// m_ItemTitleIndex.
		if (m_MainTitleIndex == 6) {
			ShowShopItem (4);
		}
	}

	/// <summary>
	/// 商店页面显示商品方式
	/// </summary>
	/// <param name="type">Type.</param>
	public void ShowShopItem(int type)
	{
		// ResetTurn runs before Clear because it limits itself by the list count; after clearing
		// it would touch no cells.
		ResetTurn();
		// Set before SetShopItems, which reads it to decide on the leading null.
		m_ItemTitleIndex = type;
		m_ShopItemList.Clear();

		var sex = UIShopData.GetCurrentAvatar().GetPlayer().sex;

		SetShopSuitItems(sex);
		
		var shopItems = IsBag ? DataEntry.roleModel.GetPurchasedItems(null, type) : AvatarTable.Instance.GetShowItemsByType(type, sex);

		SetShopItems(shopItems);
		RefreshShopItemList ();

		Debug.LogFormat("ShowShopItem >>> type {0}", type);
	}

	public void ShowMainTitleItem(){
	}

	/// <summary>
	/// 商店页面左侧显示小类的方式
	/// </summary>
	/// <param name="mainType">Main type.</param>
	public void ShowItemTitleItem(int mainType){
		// Called before Clear for the same reason as in ShowShopItem.
		ResetTurn();
		m_MainTitleIndex = mainType;
		m_ShopItemList.Clear();

		var shopTypes = AvatarTable.Instance.GetShopItemTypes(2, mainType);

	}

	private void SetShopItems(List<DB_Item> shopItems)
	{
		// The null placeholder shifts every item one place down, for example the first real item
		// moves to index 1.
		if (ItemUtils.IsRemovable(m_ItemTitleIndex))
		{
			m_ShopItemList.Add(null);
		}

		m_ShopItemList.AddRange(shopItems);
	}

	public void SetShopSuitItems(int sex)
	{
	}

	IEnumerator RepositionCoroutine(Transform trans)
	{
		yield return 0;
	}

	/// <summary>
	/// Only active children are destroyed; inactive ones stay under the parent.
	/// </summary>
	private void ClearItems (Transform parent) {
		foreach (Transform item  in parent) {
			if(item.gameObject.activeSelf)  Destroy(item.gameObject);
		}
	}

	/// <summary>
	/// Each group is cleared before its object is destroyed, then the list is emptied so it keeps
	/// no destroyed references.
	/// </summary>
	private void ClearGroups(){
		foreach (var group in Groups) {
			group.Clear ();
			Destroy (group.gameObject);
		}
		Groups.Clear ();
	}
}
