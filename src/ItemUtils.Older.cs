/*
 * Equips, removes and restores avatar items identified by their database index. An index counts as
 * removable only when DB_Item has a row for it and it is not a key of ItemIndex.OriginalIndexDic.
 * Keys of that dictionary map to an original item that is put back: RestoreOriginalItem and the
 * two bulk restore methods remove the key item and equip its mapped original. ChangeItem by index
 * also shows the weapon in hand when the item's Type contains ItemConst.WeaponTag.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Unity.UnityTransform;
using BehaviorDesigner.Runtime.Tasks.Unity.UnityVector3;

public class ItemUtils
{
    public static bool IsRemovable(int index)
    {
        if (!DBManager.Instance.IsDBExist<DB_Item>(index))
        {
            return false;
        }

        if (ItemIndex.OriginalIndexDic.ContainsKey(index))
        {
            return false;
        }

        return true;
    }

    public static void RemoveItem(Avatar avatar, int index)
    {
        avatar.RemoveItem(index);
    }


    /// <summary>
    /// 穿戴生效
    /// </summary>
    /// <param name="avatar"></param>
    /// <param name="index"></param>
    public static void ChangeItem(Avatar avatar, int index)
    {
        // The avatar is changed before the DB lookup, so an index missing from DB_Item still
        // reaches the avatar; only the weapon check is skipped and an error is logged.
        avatar.ChangeItem(index);

        var item = DBManager.Instance.GetDB<DB_Item>(index);
        if (item == null)
        {
            Debugger.LogError("ChangeItem error. index = " + index);
            return;
        }

        var itemType = item.Type;
        if (itemType.Contains(ItemConst.WeaponTag))
        {
            SetItemInHands(avatar, true);
        }
    }

    /// <summary>
    /// 穿戴生效
    /// </summary>
    /// <param name="avatar"></param>
    /// <param name="item"></param>
    public static void ChangeItem(Avatar avatar, DB_Item item)
    {
        avatar.ChangeItem(item);
    }

    /// <summary>
    /// 还原不可替换的装备
    /// </summary>
    public static void RestoreOriginalItem(Avatar avatar, int index)
    {
        var changeItem = DBManager.Instance.GetDB<DB_Item>(index);
        if (changeItem == null)
        {
            Debugger.LogError("RestoreOriginalItem error. index = " + index);
            return;
        }

        // The dictionary indexer throws KeyNotFoundException when index is not a key, so callers
        // must pass only indexes that have a mapped original.
        var originalItem = DBManager.Instance.GetDB<DB_Item>(ItemIndex.OriginalIndexDic[index]);
        if (originalItem == null)
        {
            Debugger.LogError("RestoreOriginalItem error. index = " + index);
            return;
        }

        avatar.RemoveItem(index);
        avatar.ChangeItem(originalItem);
    }

    public static void RestoreOriginalItems(Avatar avatar)
    {
        // As RestoreOriginalItem for every key: the key item comes off and its mapped original goes
        // on.
        foreach (var k in ItemIndex.OriginalIndexDic.Keys)
        {
            avatar.RemoveItem(k);
            avatar.ChangeItem(DBManager.Instance.GetDB<DB_Item>(ItemIndex.OriginalIndexDic[k]));
        }
    }

    /// <summary>
    /// Runs the same remove-then-equip pass over OriginalIndexDic as RestoreOriginalItems.
    /// </summary>
    public static void RestoreAllItems(Avatar avatar)
    {
        foreach (var k in ItemIndex.OriginalIndexDic.Keys)
        {
            avatar.RemoveItem(k);
            avatar.ChangeItem(DBManager.Instance.GetDB<DB_Item>(ItemIndex.OriginalIndexDic[k]));
        }
    }

    /// <summary>
    /// 是否显示武器
    /// </summary>
    /// <param name="avatar"></param>
    /// <param name="show"></param>
    private static void SetItemInHands(Avatar avatar, bool show, bool showHolstered = true)
    {
        // avatar.tr must carry a BehaviorTree component and both transform paths below must exist,
        // because the calls that follow use the lookup results without a null check.
        var npcBT = avatar.tr.GetComponent<BehaviorTree>();
        npcBT.SetVariableValue("ShowWeapon", show);

        var handsParent = avatar.tr.Find("Bip001/Bip001 Pelvis/Trunk/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/" +
            "Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger0/Bip001 L Finger01/za_left_sljd/Hand_In"); ;
        var holstersParent = avatar.tr.Find("Bip001/Bip001 Pelvis/Trunk/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/" +
            "Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger0/Bip001 L Finger01/za_left_sljd/Hand_In/Holsters");
        // Holsters is a direct child of Hand_In, so this loop sets the Holsters object itself to
        // show; when show is false its children stay hidden whatever showHolstered sets in the
        // next loop.
        for (int i = 0; i < handsParent.childCount; i++)
        {
            handsParent.GetChild(i).gameObject.SetActive(show);
        }

        for (int i = 0; i < holstersParent.childCount; i++)
        {
            holstersParent.GetChild(i).gameObject.SetActive(showHolstered);
        }
    }

    /// <summary>
    /// 销毁武器
    /// </summary>
    public static void RemoveWeapon(Avatar avatar)
    {
        ItemUtils.RemoveItem(avatar, ItemConst.WeaponIndex);
    }
}
