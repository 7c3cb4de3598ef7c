/*
 * Drives one shop cell: it shows an item's name, price and icon, and CheckWear syncs its lock,
 * cart, expired and favourite markers. It also switches the cell's toggle on or off to match what
 * the current fitting avatar wears. SetItem stores the item and asks the mall window to recheck
 * all cells. A suit in slot 16 turns off the toggle of every piece it covers.
 */
using System;
using System.Collections.Generic;
using Engine.Utility;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

// shop ui 中各个具体道具对象
public class UIShopItem : MonoBehaviour {
    public enum ShopItemType
    {
        SIT_BOY_TYPE = 1,
        SIT_GIRL_TYPE = 2,
        SIT_ASEXUAL_TYPE = 3,
        SIT_SUIT_TYPE = 5,
        SIT_PROP_TYPE = 10,
    }
    public Text m_ItemName;
    public Image m_ItemTexture;
    public Text m_ItemPrice;
    /// <summary>
    /// Used only when set; checkFavorite skips the favourite mark without it.
    /// </summary>
    private Toggle m_FavoritesToggle;

    // 和道具对应的页签
    public Toggle toggle;

    // 锁容器
    public GameObject locker;

    // 道具容器
    public GameObject itemGo;

    // 移除容器
    public GameObject removeGo;

    // 购物车容器
    public GameObject cartGo;

    // 显示模式
    public enum State
    {
        NORMAL,
        INTRO,
    }

    private State mState;
    public State state
    {
        get
        {
            return mState;
        }
        // A real change of state sets isTurning, which stays set until OnTurnFinal clears it.
        set
        {
            var old = mState;
            mState = value;
            if(old != mState)
            {
                isTurning = true;
                switch(mState)
                {
                case State.NORMAL:
                    break;
                case State.INTRO:
                    break;
                }
            }
        }
    }
    bool isTurning = false;

    // 道具类型
    public ShopItemType m_Type { get; set; }

    public DB_Item m_ShopItem { get; private set; }

    public void OnTurnFinal()
    {
        isTurning = false;
    }

    public void ResetTurn()
    {
    }

    public void OnBtnIntro()
    {
        state = State.INTRO;
    }

	bool isCheckWear = true;

	// 检查当前道具在模型上是否被穿戴
	public void CheckWear()
	{
		// Returns before any marker is touched when the cell has no item or there is no fitting
		// avatar yet.
		if (m_ShopItem == null)
			return;

		checkFavorite();
		if (UIShopData.GetCurrentAvatar() == null)
			return;

		checkSex();

        var item = m_ShopItem;

        if (item == null)
            return;

		// Item types from 100 up always have the toggle off and skip the lock and cart checks.
		if (item.Type >= 100)
		{
			toggle.isOn = false;
			return;
		}

		Avatar scAvatar = UIShopData.GetCurrentAvatar();

		// 判断是否拥有
        if (DataEntry.roleModel.HasAvatarItem(item.Type, item.ID)) {
            transform.Find("Cell_Avatar/Locked").gameObject.SetActive(false);
            cartGo.SetActive(false);
		} else {
            transform.Find("Cell_Avatar/Locked").gameObject.SetActive(true);
            string text = item.unlocktype == UIShopData.UnlockType.Buy ? "可购买" : "活动获得";
            transform.Find("Cell_Avatar/Locked/Txt_Condition").GetComponent<Text>().text = text;
            // The cart mark shows on an unowned item only while the current avatar wears it in
            // that item's type slot.
            cartGo.SetActive(m_ShopItem.ID == scAvatar.GetEquipedItemID(item.Type));
		}

        Transform dueItem = transform.Find("Cell_Avatar/Expired");
        if (dueItem != null) {
            dueItem.gameObject.SetActive(DataEntry.roleModel.IsExpiredItem(item.ID));
        }

        // The handler removes itself from OnAssembled before it runs and is then called directly,
        // so the toggle is set from the avatar's current equipment.
        Action<Avatar> action = null;
        action = (avatar) => {
            scAvatar.OnAssembled -= action;

            if (avatar == scAvatar) {

                int skirtId = avatar.GetEquipedItemID(16);
                // A slot-16 item is on only when it is the suit worn. Any other item is off if the
                // worn suit's SuitEquips lists it, and otherwise on when it is the item worn in
                // its type slot.
                if (item.Type == 16) {
                    toggle.isOn = item.ID == skirtId;
                } else {
                    if (skirtId > 0) {
                        DB_Item skirtData = AvatarTable.Instance.GetItem(skirtId);
                        var suitList = Utility.str2IntList(skirtData.SuitEquips);
                        if (suitList.IndexOf(item.ID) >= 0) {
                            toggle.isOn = false;
                            return;
                        }
                    }

                    if (m_ShopItem.ID == scAvatar.GetEquipedItemID(item.Type)) {

                        // 触发一次开关事件来产生拼装
                        bool oldValue = toggle.isOn;
                        toggle.isOn = true;
                    } else {
                        toggle.isOn = false;
                    }
                }
            }
        };
        action.Invoke(scAvatar);
	}

	// 检查是否收藏
	private void checkFavorite()
	{
		if(m_FavoritesToggle)
		{
			List<int> FavoritesList = UIShopData.GetCollectItemIDList();
			// Starts off and turns on only when this item's ID is in the favourites list.
			m_FavoritesToggle.isOn = false;
			foreach (int value in FavoritesList) {
				if (value == m_ShopItem.ID) {
					m_FavoritesToggle.isOn = true;
					break;
				}
			}
		}
	}

	private void checkSex()
	{
	}

    /// <summary>
    /// Uses the same name format as UIShopData.GetItemIcon, so both lead to the same sprite.
    /// </summary>
    public static string get_item_icon_file_name(DB_Item item) {
        return "Avatar_" + item.ID;
    }

	public void SetItem(DB_Item dbItem)
	{
		ResetTurn ();

		m_ShopItem = dbItem;
		string name = string.Empty;
        string spriteName = string.Empty;
        string studioName = string.Empty;
        // The table's Name field holds a message ID, so it must parse as an integer or int.Parse
        // throws.
        name = StringFilterUtil.GetMsgByMessageID(int.Parse(dbItem.Name));
        studioName = dbItem.AssetName;
        spriteName = get_item_icon_file_name(dbItem);

		SetItmeName (name);
		SetItemIntro (dbItem.Desc);
		// Shows the higher of the two costs, for example gold 0 and diamond 60 shows "60".
		SetItemPrice(Mathf.Max(dbItem.goldcost, dbItem.diamondcost).ToString());
		LoadItemIcon (spriteName);

		isCheckWear = true;
        // Asks the window to recheck cells now that this one holds a new item.
        UIShoppingMallWindow.CheckItem();
	}

	public void SetItmeName(string name)
	{
        if (m_ItemName)
        {
            m_ItemName.text = name;
        }
	}

    public void SetItemIntro(string intro)
    {
    }

    public void SetItemPrice(string parice)
	{
        if(m_ItemPrice)
        {
            m_ItemPrice.text = parice;
        }
	}

	private void LoadItemIcon(string asset)
	{
		SpriteManager.SetImage (m_ItemTexture, asset);
        m_ItemTexture.enabled = true;
	}
}
