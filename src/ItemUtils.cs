/*
 * Routes avatar costume operations by item type number. Types 1 to 16 go to the avatar's item
 * methods, type 64 to its skin methods and types 32 to 50 to its attach methods; any other type
 * only logs a warning. IsRemovable decides whether RemoveItem takes a part off or restores its
 * original. RestoreAllItems first rewrites the player's item list, checking each ID against the
 * role model's ownership and expiry, then resets the player and restores the avatar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemUtils
{
    /// <summary>
    /// 时装的类型是否可移除
    /// </summary>
    /// <param name="type">Type.</param>
    public static bool IsRemovable(int type)
    {
        // Traced through the switch, 2 and 13 are removable and 4 is not. 10 reaches the default
        // and is not removable because it is below 17, while 40 reaches the default and is
        // removable. Type 64 needs its own case, since the default rule alone would return true
        // for it.
        switch (type)
        {
            case 2:
            case 3:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 13:
                {
                    return true;
                }
            case 4:
                {
                    return false;
                }
            case 64:
                {
                    return false;
                }
            default:
                {
                    return type >= 17;
                }
        }
    }

    /// <summary>
    /// 卸载时装
    /// </summary>
    /// <param name="avatar">Avatar.</param>
    /// <param name="type">Type.</param>
    public static void RemoveItem(Avatar avatar, int type)
    {
        // The range test admits only 64, the same single value that ChangeItem and
        // RestoreOriginalItem send to the skin methods.
        if (type >= 64 && type < 65)
        {
            avatar.RestoreOriginalSkin(type);
        }
        else if (type > 0 && type < 17)
        {
            // Within 1 to 16, types 2, 3, 5 to 9 and 13 are removed outright, while 1, 4, 10 to 12
            // and 14 to 16 are reset to their original.
            if (ItemUtils.IsRemovable(type))
            {
                avatar.RemoveAvatar(type);
            }
            else
            {
                avatar.RestoreOriginalItem(type);
            }
        }
        else if (type >= 32 && type < 51)
        {
            if (ItemUtils.IsRemovable(type))
            {
                avatar.RemoveAttachItem(type);
            }
            else
            {
                avatar.RestoreAttachItem(type);
            }
        }
        else
        {
            Debug.LogWarning("RemoveItem >> 暂不支持的类型: type=" + type);
        }
    }

    /// <summary>
    /// 更换装备
    /// </summary>
    /// <param name="avatar">Avatar.</param>
    /// <param name="item">Item.</param>
    public static void ChangeItem(Avatar avatar, DB_Item item)
    {
        if (item.Type > 0 && item.Type < 17)
        {
            avatar.ChangeItem(item);
        }
        else if (item.Type >= 64 && item.Type < 65)
        {
            avatar.ChangeSkin(item);
        }
        else if (item.Type >= 32 && item.Type < 51)
        {
            avatar.AttachItem(item);
        }
        else
        {
            Debug.LogWarning("ChangeItem >> 暂不支持的道具: type=" + item.Type);
        }
    }

    public static void ChangeItem(Avatar avatar, int id)
    {
        // Logs at error level on every call, and avatar.GetPlayer() must return a player for the
        // message to build. The looked-up item must be non-null, since the overload below reads
        // item.Type at once.
        Debug.LogError("id:" + id + " avatarid:" + avatar.GetPlayer().roleID);
        DB_Item item = AvatarTable.Instance.GetItem(id);
        ItemUtils.ChangeItem(avatar, item);
    }

    /// <summary>
    /// 恢复部件到初始状态
    /// </summary>
    /// <param name="avatar">Avatar.</param>
    /// <param name="type">Type.</param>
    public static void RestoreOriginalItem(Avatar avatar, int type)
    {
        if (type >= 64 && type < 65)
        {
            avatar.RestoreOriginalSkin(type);
        }
        else if (type > 0 && type < 17)
        {
            avatar.RestoreOriginalItem(type);
        }
        else if (type >= 32 && type < 51)
        {
            avatar.RestoreAttachItem(type);
        }
        else
        {
            Debug.LogWarning("RestoreOriginalItem >> 暂不支持的类型: type=" + type);
        }
    }

    /// <summary>
    /// 恢复所有部件到初始状态
    /// </summary>
    /// <param name="avatar">Avatar.</param>
    public static void RestoreOriginalItems(Avatar avatar)
    {
        avatar.RestoreOriginalItems();
    }

    //根据玩家数据，恢复所有装备状态
    public static void RestoreAllItems(Avatar avatar)
    {
        AvatarInfo player = avatar.GetPlayer();
        List<int> items = player.GetAllItems();

        for (int i = 0; i < items.Count; i++)
        {
            int itemID = items[i];

            DB_Item item = AvatarTable.Instance.GetItem(itemID);
            if (item == null)
            {
                // IDs the table does not know become 0 in place, so the list keeps its length and
                // positions.
                items[i] = 0;
                continue;
            }

            if (DataEntry.roleModel.HasAvatarItem(itemID) == false)
            {
                Debug.LogErrorFormat("RestoreAllItems >> 时装{0}，未购买！！！", itemID);

                //如果没有装备该可选时装，就换成不选
                if (ItemUtils.IsRemovable(item.Type))
                {
                    // For example, an unowned item of type 4 gets false from IsRemovable(4), so
                    // its slot takes the role model's initial item for type 4; an unowned type 2
                    // item would become 0.
                    itemID = 0;
                }
                else//如果没有装备必选时装，就换成默认
                {
                    itemID = DataEntry.roleModel.GetInitAvatarItem(item.Type);
                }
            }
            else if (DataEntry.roleModel.IsExpiredItem(itemID) == true)
            {
                itemID = DataEntry.roleModel.GetInitAvatarItem(item.Type);
            }

            items[i] = itemID;
        }

        // The corrected list goes to the player before the avatar restores its items.
        player.ResetAvatar(items);
        avatar.RestoreOriginalItems();
    }

    public static void RemoveWeapon(Avatar av)
    {
        // Type 7 passes IsRemovable, so a nonzero equipped ID leads through RemoveItem to
        // avatar.RemoveAvatar(7); with nothing equipped no call is made.
        if (av.GetEquipedItemID(7) != 0)
        {
            RemoveItem(av, 7);
        }
    }
}
