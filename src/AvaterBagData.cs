/*
 * Keeps the player's avatar skins as a static in-memory bag for the UI. SetData rebuilds the bag
 * from server skin info, AddItem and RemoveItem change it one id at a time, and the other methods
 * query it. itemList and m_ItemIDList are kept in step so that each item id appears only once.
 * Lookups return the stored BaggageItem objects themselves, so a caller that changes one changes
 * the bag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// UI背包的数据源
/// </summary>
public class AvatarBagData
{
    /// <summary>
    /// m_ItemIDList mirrors the ids in itemList and is what each addition checks to keep ids
    /// unique.
    /// </summary>
    private static List<BaggageItem> itemList = new List<BaggageItem>();
    private static List<int> m_ItemIDList = new List<int>();

    /// <summary>
    /// A null map leaves the bag unchanged; any other map empties the bag and refills it. Each skin
    /// of each entry becomes one item typed by the entry's position and marked Wearing when its id
    /// equals the entry's skin_id. If an id appears under two entries, only the first is kept, but
    /// the log line still runs for every skin.
    /// </summary>
    public static void SetData(Dictionary<int, RoleSkinInfo> msg)
    {
        if (msg == null)
            return;

        itemList.Clear();
        m_ItemIDList.Clear();

        foreach(var skin in msg)
        {
            var si = skin.Value;
            var skins = skin.Value.skins;
            for (int i = 0, n = skins.Count; i < n; i++)
            {
                BaggageItem item = new BaggageItem();
                item.itemID = skins[i].id;
                item.itemType = si.position;
                item.count = 1;
                item.state = (si.skin_id == skins[i].id) ? BaggageItem.State.Wearing : BaggageItem.State.Normal;
                item.obtaintime = 0;
                item.remainingTime = 0;

                if (!m_ItemIDList.Contains(skins[i].id))
                {
                    m_ItemIDList.Add(skins[i].id);
                    itemList.Add(item);
                }

                UnityEngine.Debug.Log("UIBaggageData.SetData: " + item);
            }
        }
    }

    //添加物品
    public static void AddItem(int itemid, BaggageItem.State state)
    {
        // The type comes from the AvatarTable row and the state from the caller. An id already in
        // the bag is ignored, so its stored state stays as it was.
        DB_Item item_ = AvatarTable.Instance.GetItem(itemid);

        BaggageItem item = new BaggageItem();
        item.itemID = item_.ID;
        item.itemType = item_.Type;

        item.count = 1;
        item.state = state;
        item.obtaintime = 0;
        item.remainingTime = 0;
        
        if (!m_ItemIDList.Contains(itemid))
        {
            m_ItemIDList.Add(itemid);
            itemList.Add(item);
        }
         
    }

    //移除物品
    public static void RemoveItem(int itemID)
    {
        // Matches are gathered first and removed afterwards, because removing from itemList inside
        // its own foreach would throw. An unknown id changes nothing.
        List<BaggageItem> temp = new List<BaggageItem>();

        foreach (BaggageItem item in itemList)
        {
            if (item.itemID == itemID)
            {
                temp.Add(item);

                if (m_ItemIDList.Contains(item.itemID))
                {
                    m_ItemIDList.Remove(item.itemID);
                }
            }
        }

        foreach (BaggageItem t in temp)
        {
            itemList.Remove(t);
        }
    }

    //刷新物品
    public static void RefreshItem(BaggageItem item)
    {
        // Copies every field except itemID onto the first stored item with the same id. An item
        // that is not in the bag is not added.
        BaggageItem refreshItem = null;

        foreach (BaggageItem t in itemList)
        {
            if (t.itemID == item.itemID)
            {
                refreshItem = t;
                break;
            }
        }

        if (refreshItem != null)
        {
            refreshItem.itemType = item.itemType;
            refreshItem.count = item.count;
            refreshItem.state = item.state;
            refreshItem.obtaintime = item.obtaintime;
            refreshItem.remainingTime = item.remainingTime;
        }
    }

    //获取所有的物品
    public static List<BaggageItem> GetAllItems()
    {
        return itemList;
    }

    //获取物品
    public static BaggageItem GetItem(int itemID)
    {
        // Returns null when no stored item has this id.
        return itemList.Find(delegate(BaggageItem item){ return item.itemID == itemID; });
    }

    //获取指定类型的物品
    public static List<BaggageItem> GetItemsByType(int type)
    {
        // Returns a new list, but the items in it are the stored objects.
        List<BaggageItem> items = new List<BaggageItem>();

        foreach (BaggageItem item in itemList)
        {
            if (item.itemType == type)
                items.Add(item);
        }

        return items;
    }

    //判断是否永久时装
    public static bool IsPermanent(int itemID)
    {
        // True when any stored entry with this id is not OutOfDate and has remainingTime 0.
        foreach (BaggageItem item in itemList)
        {
            if (item.itemID == itemID
                && item.state != BaggageItem.State.OutOfDate
                && item.remainingTime == 0)
            {
                return true;
            }
        }

        return false;
    }

    //判断是否永久服饰
    public static bool IsPermanentCloth(int itemID)
    {
        // Same test as IsPermanent, with the added condition that itemType is below 65.
        foreach (BaggageItem item in itemList)
        {
            if (item.itemID == itemID
                && item.itemType < 65
                && item.state != BaggageItem.State.OutOfDate
                 && item.remainingTime == 0)
            {
                return true;
            }
        }

        return false;
    }
}

public class ItemSex
{
    public const int Asexual = 0; //无性别组件
    public const int Male = 1;//男性
    public const int Female = 2;//女性

    public static bool IsSexual(int sex)
    {
        // True only for Male or Female; Asexual and every other value give false.
        return (sex == ItemSex.Male || sex == ItemSex.Female);
    }
}
