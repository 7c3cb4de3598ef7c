using System.Collections.Generic;
using Engine;
using UnityEngine;

/// <summary>
/// 形象管理: the avatars of the roles by role id, kept under this object when no one else holds them.
/// Role id -1 is the player's own avatar (MyAvatar).
/// </summary>
public class AvatarManager : SingletonMonoBehaviour<AvatarManager>
{
    private const int TEMP_AVATAR_ID = -2;

    private Dictionary<int, Avatar> m_Avatars = new Dictionary<int, Avatar>();

    /// <summary>
    /// A new avatar dressed as info says, in place of any avatar of the same role. The model is built
    /// on the skeleton of the sex ("Boy_Spine"/"Girl_Spine"); the parts load in the next frames.
    /// </summary>
    public Avatar CreateAvatar(AvatarInfo info)
    {
        DestroyAvata(info.roleID);

        string url = URLConst.GetAvatar(info.sex == (int)RoleSex.Girl ? "Girl_Spine" : "Boy_Spine");
        ResourceManager.Instance.DownLoadBundle(url, null, 100);
        Resource file = ResourceManager.Instance.GetResource(url, false);
        // The skeleton is needed at once: InitBone maps its bones when the data is set.
        file.LoadBundle();
        GameObject spine = file.MainAsset as GameObject;
        if (spine == null)
        {
            Debug.LogErrorFormat("加载骨骼失败，请检查资源{0}是否存在！", url);
            return null;
        }

        GameObject go = new GameObject("Avatar_" + info.roleID);
        // Inactive until its nodes are set, so Awake finds them.
        go.SetActive(false);
        go.transform.SetParent(transform, false);
        go.AddComponent<Animator>();
        Avatar av = go.AddComponent<Avatar>();

        av.transPart = new GameObject("Parts").transform;
        av.transPart.SetParent(go.transform, false);
        av.bonesRoot = go.transform;

        GameObject skeleton = Instantiate(spine);
        Transform bip = skeleton.transform.Find("Bip001");
        UnGfx.Attach(av.bonesRoot, bip);
        av.transYPos = bip;
        Destroy(skeleton);
        av.transWings = UnGfx.FindNode(bip, "Wings");

        go.SetActive(true);
        m_Avatars[info.roleID] = av;
        if (info == MyAvatar.Info)
        {
            MyAvatar.avatar = av;
        }
        av.SetData(info);
        return av;
    }

    /// <summary>
    /// An avatar of the sex in its create-role outfit, for trying clothes of the other sex.
    /// </summary>
    public Avatar CreateTempAvatar(int sex)
    {
        AvatarInfo info = new AvatarInfo() { sex = sex, roleID = TEMP_AVATAR_ID };
        DB_CreateRole role = AvatarTable.Instance.GetDefaultAvatarEquiqs(sex);
        if (role != null)
        {
            info.ResetAvatar(role.Equips);
        }
        return CreateAvatar(info);
    }

    public Avatar GetAvatar(int roleID)
    {
        Avatar av = m_Avatars.GetValue(roleID);
        return av != null ? av : null;
    }

    public void DestroyAvata(int roleID)
    {
        Avatar av = m_Avatars.GetValue(roleID);
        m_Avatars.Remove(roleID);
        if (av != null)
        {
            av.gameObject.SetActive(false);
            Destroy(av.gameObject);
        }
    }

    /// <summary>
    /// Builds the player's own avatar from MyAvatar.Info.
    /// </summary>
    public void InitMyAvatar(bool canCombine)
    {
        Avatar av = CreateAvatar(MyAvatar.Info);
        if (av != null)
        {
            av.CanCombine = canCombine;
        }
    }

    /// <summary>
    /// Puts the player's own avatar in its place for the stage.
    /// </summary>
    public void Reposition(PlayerPostion pos)
    {
        Avatar av = GetAvatar(MyAvatar.Info.roleID);
        if (av != null)
        {
            av.transform.localPosition = AvatarTable.Instance.GetAvatarPos(0, pos);
        }
    }
}
