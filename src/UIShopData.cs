/*
 * Holds the shop's shared static state, which is the player's avatar and an optional other-sex
 * model used for fitting, plus lists of favourite and to-buy item IDs. It also turns the avatar's
 * equipped slots into lists for buying, renewing and saving. InitFittingAvatars must run before
 * SwitchAvatar, GetCurrentAvatar or GetFittingItems, because it sets the current avatar. Most
 * helpers read MyAvatar.avatar directly, not the current fitting avatar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Engine;
using DG.Tweening;
using Engine.Utility;
using LuaFramework;
using System;

public class UIShopData
{
	public static Item_Button m_ItemButtonType = Item_Button.ID_DEFAULT;

	public static bool m_UpdateMoney = false;

	private static List<int> m_CollectItemIDList = new List<int>(); 	// 收藏ID列表
	/// <summary>
	/// Purchase IDs kept without duplicates; the shop system reads it after a successful buy.
	/// </summary>
	private static List<int> m_ItemIDList = new List<int>();

    private static Avatar tempAvatar;
    private static Avatar currentAvatar;

	public class UnlockType
	{
		public const int Buy = 0;
		public const int Activity = 1;
	}

	public enum Item_Button
	{
		ID_DEFAULT,				// 默认按钮状态
		IB_GIVE,				// 当按钮属于赠送时的状态
		IB_BUY,					// 当按钮属于购买时的状态
		IB_DESIRE,				// 本角色购置该道具时的状态
		IB_DEMAND,				// 其他角色要求本角色购置时的状态
	}

	// 初始化展示要着装到的模型
	public static void InitFittingAvatars(Transform root, bool keepExpired = false)
	{
        // The keepExpired flag chooses between the shop's avatar setup and the normal one.
        if (keepExpired) {
            DataEntry.roleModel.InitAvatarForShop();
        } else {
            DataEntry.roleModel.InitAvatar();
        }
		currentAvatar = MyAvatar.avatar;
        UIShopAvatarRect.avatarTrans = currentAvatar.transform;
        // Parents with worldPositionStays false and then resets the local pose, so the model sits
        // exactly at the root.
        currentAvatar.transform.SetParent(root, false);

        currentAvatar.transform.localPosition = Vector3.zero;
        currentAvatar.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Icon sprite names are the item ID with a prefix, for example item 1005 gives "Avatar_1005".
	/// </summary>
	public static string GetItemIcon(int id)
	{
        return "Avatar_" + id;
	}

	public static void DestroyTempAvatar()
	{
		if (tempAvatar == null)
			return;

		// Destroyed through the manager by role ID and then cleared, so the next switch builds a
		// fresh model.
		AvatarManager.Instance.DestroyAvata(tempAvatar.GetPlayer().roleID);
		tempAvatar = null;
	}

    // 切换性别时, 需要将性别改为另一性别, 当另一性别不存在时, 需要新建
    public static Avatar SwitchAvatar()
    {
        // 如果是相同性别
        if (currentAvatar.GetPlayer().sex == MyAvatar.Info.sex)
        {
            // 将原模型隐藏
            MyAvatar.avatar.gameObject.SetActive(false);

            // 检查是否存在另一性别的模型
            CreateTempAvatar();

            // 切换模型
            currentAvatar = tempAvatar;

            // 修正位置
            currentAvatar.transform.localPosition = MyAvatar.avatar.transform.localPosition;
        }
        else
        {
            // 隐藏另一性别的着装模型
            tempAvatar.gameObject.SetActive(false);

            // 切换模型
            currentAvatar = MyAvatar.avatar;
        }
        // Points dragging at the newly shown model, so rotation follows the switch.
        UIShopAvatarRect.avatarTrans = currentAvatar.transform;

        // 显示新模型
        currentAvatar.gameObject.SetActive(true);

		// Both branches end at the same fixed world pose, replacing the local position copied
		// above.
		currentAvatar.transform.position = new Vector3(-4.9f, -0.6f, -23.32f);
		currentAvatar.transform.rotation = Quaternion.Euler(0, -180, 0);

        return currentAvatar;
    }

    public static Avatar GetCurrentAvatar()
    {
        return currentAvatar;
    }

    public static bool CurrentAvatarIsTemp()
    {
        return currentAvatar == tempAvatar;
    }

    // 获取正在穿的装备
    public static List<int> GetFittingItems()
    {
        return currentAvatar.GetAllEquipedItems();
    }

    // 创建另一性别的模型
    private static void CreateTempAvatar()
    {
        if (tempAvatar != null)
            return;

        // Sex 1 gives 2, and any other value gives 1; a model already created is reused.
        int sex = MyAvatar.Info.sex == 1 ? 2 : 1;
        tempAvatar = AvatarManager.Instance.CreateTempAvatar(sex);
    }

    // 收藏ID
    public static void AddCollectItemID(int itemID)
    {
        // Duplicates are allowed, and Remove takes out only the first match.
        m_CollectItemIDList.Add(itemID);
    }

    public static void RemoveCollectItemID(int itemID)
    {
        m_CollectItemIDList.Remove(itemID);
    }

    public static List<int> GetCollectItemIDList()
    {
        return m_CollectItemIDList;
    }

    public static void ClearCollectItemIDList()
    {
        m_CollectItemIDList.Clear();
    }

    // 购买ID
    public static void AddItemID(int itemID)
    {
        // An ID already in the list is ignored, so each ID is bought once per request.
        if (!m_ItemIDList.Contains(itemID))
        {
            m_ItemIDList.Add(itemID);
        }
    }
    public static void RemoveItemID(int itemID)
    {
        m_ItemIDList.Remove(itemID);
    }

    public static List<int> GetItemIDList()
    {
        // Returns the list itself, so callers see later changes and can change it too.
        return m_ItemIDList;
    }

    public static void ClearItemIDList()
    {
        m_ItemIDList.Clear();
    }

    // 新买的装备列表
    public static List<SkinInfo> GetBuyedItems()
    {
        var listSkinInfo = new List<SkinInfo>();
        foreach (var itemID in m_ItemIDList)
        {
            // Skips IDs with no table entry and IDs the role does not own yet, so only items that
            // have actually been bought are reported.
            var dbItem = AvatarTable.Instance.GetItem(itemID);
            if(dbItem == null)
                continue;

            if(!DataEntry.roleModel.HasAvatarItem(itemID))
                continue;
            
            var skinInfo = new SkinInfo
            {
                position = dbItem.Type,
                skin_id = itemID,
            };
            listSkinInfo.Add(skinInfo);
        }
        
        return listSkinInfo;
    }

	// 修改了的装备, 发送给服务器
	public static List<SkinInfo> GetChangedItems()
	{
		var list = MyAvatar.avatar.GetAllEquipedItems();
		var list1 = new List<int>();
		var infors = MyAvatar.Info.equips;

		// 发送的时候如果穿了套装，应该把被套装遮住的装备都去掉
		int baseId = list[16];
		if (baseId > 0)
		{
			DB_Item db = AvatarTable.Instance.GetItem(baseId);
			var sIds = Utility.str2IntList(db.SuitEquips);
			foreach (var sId in sIds)
			{
				DB_Item sdb = AvatarTable.Instance.GetItem(sId);
				list[sdb.Type] = 0;
			}
		}

		// 准备要上传的装备信息
		for (int i = 0; i < 65; i++)
		{
			if (i < 17)
			{
				list1.Add(infors[i]);
			}
			else if (i >= 32 && i < 51)
			{
				list1.Add(MyAvatar.Info.dummys[i - 32]);
			}
			else if (i >= 64 && i < 65)
			{
				list1.Add(MyAvatar.Info.skins[i - 64]);
			}
			else
			{
				list1.Add(0);
			}
		}

		// 比对上传信息和现有年类装备信息，找到改变的装备并上传
		var skinInfos = new List<SkinInfo>();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != list1[i])
			{
				// The item ID is taken from whichever side is non-zero, to find the slot type. The
				// skin ID is always the new value, so a removed item is sent as its type with skin
				// ID 0.
				int sid = 0;
				if (list[i] == 0)
				{
					sid = list1[i];
				}
				else if (list[i] != 0)
				{
					sid = list[i];
				}
				if (sid > 0) 
				{
					DB_Item itemData = AvatarTable.Instance.GetItem (sid);
					SkinInfo skinInfo = new SkinInfo ();
					skinInfo.position = itemData.Type;
					skinInfo.skin_id = list [i];
					skinInfos.Add (skinInfo);
				}
			}
		}
		return skinInfos;
	}

	// 需要购买的装备
	public static List<int> GetNeedBuyItems()
	{
		var list = MyAvatar.avatar.GetAllEquipedItems();
		var buyItems = new List<int>();
		for (int i = 0; i < list.Count; i++)
		{
			// 没租也没买才需要购买.
			if (list[i] != 0 && !DataEntry.roleModel.HasAvatarItem(list[i]))
			{
				buyItems.Add(list[i]);
			}
		}
		return buyItems;
	}

    // 需要续租的装备，判断是虽然已经购买但是过期了，需要续租
    public static List<int> GetRenewItems() {
        var list = MyAvatar.avatar.GetAllEquipedItems();
        var renewItems = new List<int>();
        for (int i = 0; i < list.Count; i++) {
            // 买了过期了就需要去续费
            if (list[i] != 0 && DataEntry.roleModel.HasAvatarItem(list[i]) && DataEntry.roleModel.IsRenewItem(list[i])) {
                renewItems.Add(list[i]);
            }
        }
        return renewItems;
    }

	// 获取穿着的角色装扮列表，如果是购物界面，则只返回已购买和不可移除的装备，否则返回全部
	public static List<int> GetEquipedItems(bool checkPurchased)
	{
		var list = MyAvatar.avatar.GetAllEquipedItems();
		if (checkPurchased)
		{
			var result = new List<int>();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != 0)
				{
					var dbItem = AvatarTable.Instance.GetItem(list[i]);

					// Owned items are kept. An unowned item in a slot that can't be emptied is
					// swapped for the role's stored item of that type, if there is one; other
					// unowned items are dropped.
					if(DataEntry.roleModel.HasAvatarItem(list[i]))
					{
						result.Add(list[i]);
					}
					else if (!ItemUtils.IsRemovable (dbItem.Type)) 
					{
						int sitId = MyAvatar.Info.GetItem (dbItem.Type);
						if (sitId > 0)
							result.Add (sitId);
					}
				}
			}
			return result;
		}
		else
		{
			return list;
		}
	}

    public static string GetAvatarItemExpireString(long time) {

        // Negative gives an empty string and zero gives the permanent label. Otherwise the value
        // is read as seconds, rounded down: 3599 gives 59 minutes, 7200 gives 2 hours, and 90000
        // gives 1 day.
        if (time < 0) {
            return string.Empty;
        }
        if (time == 0) {
            return "永久";
        }

        string timeStr = string.Empty;
        if (time < 3600L) {
            timeStr = time / 60L + "分钟";
        } else if (time < 86400L) {
            timeStr = time / 3600L + "小时";
        } else {
            timeStr = time / 3600L / 24 + "天";
        }
        return timeStr;
    }
}
