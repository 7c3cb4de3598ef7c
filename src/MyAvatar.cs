/*
 * Holds static avatar info and the Avatar looked up for its roleID, and forwards item changes for
 * that avatar to ItemUtils.
 */
using UnityEngine;

public class MyAvatar
{
    public static AvatarInfo Info = new AvatarInfo() { sex = 1, roleID = -1 };

    /// <summary>
    /// Set after Info because static field initialisers run in textual order; the lookup happens
    /// once, with roleID -1.
    /// </summary>
    public static Avatar avatar = AvatarManager.Instance.GetAvatar(Info.roleID);

    public static void ChangeItem(int id)
    {
        ItemUtils.ChangeItem(avatar, id);
    }
}
