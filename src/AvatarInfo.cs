using System;
using System.Collections.Generic;

/// <summary>
/// 角色形象数据: the items a role wears, each in the slot of its DB_Item.Type (AvatarType), and the
/// ModelEle part ids. Avatar.SetData builds the model from it.
/// </summary>
public class AvatarInfo
{
	public int roleID;
	public string roleName;
	public string nickname;
	public int sex;

	public int[] equips = new int[(int)AvatarType.EndOfCloth];
	public int[] dummys = new int[AvatarType.EndOfAttach - AvatarType.Ornament1];
	public int[] skins = new int[AvatarType.Skin2 - AvatarType.Skin1];
	/// <summary>
	/// The role's skin ids as the server sent them, empty slots included.
	/// </summary>
	public int[] m_Skins = new int[0];

	public int body;
	public int hand;
	public int head;
	public int foot;
	public int weapon;
	public int wing;

	public void CopyTo(AvatarInfo info)
	{
		info.roleID = roleID;
		info.roleName = roleName;
		info.nickname = nickname;
		info.sex = sex;
		info.equips = (int[])equips.Clone();
		info.dummys = (int[])dummys.Clone();
		info.skins = (int[])skins.Clone();
		info.m_Skins = (int[])m_Skins.Clone();
		info.body = body;
		info.hand = hand;
		info.head = head;
		info.foot = foot;
		info.weapon = weapon;
		info.wing = wing;
	}

	/// <summary>
	/// Takes off everything, then wears the items.
	/// </summary>
	public void ResetAvatar(List<int> items)
	{
		Array.Clear(equips, 0, equips.Length);
		Array.Clear(dummys, 0, dummys.Length);
		Array.Clear(skins, 0, skins.Length);
		SetAvatarData(items);
	}

	/// <summary>
	/// Puts each item in the slot of its type; ids missing from AvatarTable are skipped.
	/// </summary>
	public void SetAvatarData(List<int> items)
	{
		foreach (int id in items)
		{
			DB_Item item = AvatarTable.Instance.GetItem(id);
			if (item != null)
			{
				SetItem(item.Type, id);
			}
		}
	}

	/// <summary>
	/// Ids as "1,2,3".
	/// </summary>
	public void SetAvatarData(string items)
	{
		SetAvatarData(Utility.str2IntList(items));
	}

	public void SetMyAvatarSkins(List<int> skinIds)
	{
		m_Skins = skinIds.ToArray();
	}

	/// <summary>
	/// The item id of each type from 0 to EndOfList - 1, 0 where nothing is worn.
	/// </summary>
	public List<int> GetAllItems()
	{
		List<int> list = new List<int>();
		for (int type = 0; type < (int)AvatarType.EndOfList; ++type)
		{
			list.Add(GetItem(type));
		}
		return list;
	}

	public int GetItem(int type)
	{
		if (type >= 0 && type < (int)AvatarType.EndOfCloth)
			return equips[type];
		if (type >= (int)AvatarType.Ornament1 && type < (int)AvatarType.EndOfAttach)
			return dummys[type - (int)AvatarType.Ornament1];
		if (type >= (int)AvatarType.Skin1 && type < (int)AvatarType.Skin2)
			return skins[type - (int)AvatarType.Skin1];
		return 0;
	}

	private void SetItem(int type, int id)
	{
		if (type >= 0 && type < (int)AvatarType.EndOfCloth)
			equips[type] = id;
		else if (type >= (int)AvatarType.Ornament1 && type < (int)AvatarType.EndOfAttach)
			dummys[type - (int)AvatarType.Ornament1] = id;
		else if (type >= (int)AvatarType.Skin1 && type < (int)AvatarType.Skin2)
			skins[type - (int)AvatarType.Skin1] = id;
	}
}
