using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 时装配置: the avatar and shop tables (StreamingAssets/config/DB_*.json), the bones of each skinned
/// asset (SMRB) and the avatar settings (avatar_conf: ornament sockets, skin parts, avatar places),
/// read on first use.
/// </summary>
public class AvatarTable : Singleton<AvatarTable>
{
	/// <summary>
	/// The slots a saved outfit is made of: every cloth, ornament and skin type.
	/// </summary>
	public static readonly int[] AvatarPos = Enumerable.Range(1, (int)AvatarType.EndOfCloth - 1)
		.Concat(Enumerable.Range((int)AvatarType.Ornament1, AvatarType.EndOfAttach - AvatarType.Ornament1))
		.Concat(Enumerable.Range((int)AvatarType.Skin1, AvatarType.Skin2 - AvatarType.Skin1)).ToArray();

	/// <summary>
	/// Ornament type to the name of the bone it hangs on.
	/// </summary>
	public Dictionary<int, string> dummy2Bone;
	/// <summary>
	/// Skin type to the body part whose module carries the skin's material.
	/// </summary>
	public Dictionary<int, int> skin2Nude;
	/// <summary>
	/// The default item of each cloth slot, from the create-role outfit of the sex.
	/// </summary>
	public int[] boyAvList = new int[(int)AvatarType.EndOfCloth];
	public int[] girlAvList = new int[(int)AvatarType.EndOfCloth];

	private Dictionary<int, DB_Item> m_Items = new Dictionary<int, DB_Item>();
	private List<DB_ShopItemType> m_ShopItemTypes;
	private List<DB_ShoesItem> m_ShoesItems;
	private List<DB_CreateRole> m_CreateRoles;
	private Dictionary<int, List<NudeModule>> m_NudeModules = new Dictionary<int, List<NudeModule>>();
	private Dictionary<string, List<string>> m_Bones;
	private Dictionary<int, List<float[]>> m_AvatarPos;

	private class AvatarConf
	{
		public Dictionary<int, string> dummy2Bone;
		public Dictionary<int, int> skin2Nude;
		public Dictionary<int, List<float[]>> avatarPos;
	}

	public AvatarTable()
	{
		foreach (DB_Item item in JSONReader.ReadConfigs<DB_Item>("DB_Item", "DB_Item"))
		{
			m_Items[item.ID] = item;
		}
		m_ShopItemTypes = JSONReader.ReadConfigs<DB_ShopItemType>("DB_ShopItemType", "DB_ShopItemType");
		m_ShoesItems = JSONReader.ReadConfigs<DB_ShoesItem>("DB_ShoesItem", "DB_ShoesItem");
		m_CreateRoles = JSONReader.ReadConfigs<DB_CreateRole>("DB_CreateRole", "DB_CreateRole");
		foreach (DB_BodyModule db in JSONReader.ReadConfigs<DB_BodyModule>("DB_BodyModule", "DB_BodyModule"))
		{
			if (!m_NudeModules.ContainsKey(db.Sex))
			{
				m_NudeModules[db.Sex] = new List<NudeModule>();
			}
			m_NudeModules[db.Sex].Add(new NudeModule(db));
		}
		m_Bones = JSONReader.ReadFile<Dictionary<string, List<string>>>("SMRB", "SMRB");

		AvatarConf conf = JSONReader.ReadFile<AvatarConf>("avatar_conf", "avatar_conf");
		dummy2Bone = conf.dummy2Bone;
		skin2Nude = conf.skin2Nude;
		m_AvatarPos = conf.avatarPos;

		InitAvList(boyAvList, (int)RoleSex.Boy);
		InitAvList(girlAvList, (int)RoleSex.Girl);
	}

	private void InitAvList(int[] avList, int sex)
	{
		DB_CreateRole role = GetDefaultAvatarEquiqs(sex);
		if (role == null)
			return;

		foreach (int id in role.Equips)
		{
			DB_Item item = GetItem(id);
			if (item != null && item.Type < (int)AvatarType.EndOfCloth)
				avList[item.Type] = id;
		}
	}

	public DB_Item GetItem(int id)
	{
		return m_Items.GetValue(id);
	}

	public List<DB_Item> GetItems()
	{
		return m_Items.Values.ToList();
	}

	/// <summary>
	/// Items of the sex and the sexless ones.
	/// </summary>
	public List<DB_Item> GetItemsBySex(int sex)
	{
		return m_Items.Values.Where(p => p.Sex == sex || !ItemSex.IsSexual(p.Sex)).ToList();
	}

	/// <summary>
	/// The items the shop shows on the page of one type.
	/// </summary>
	public List<DB_Item> GetShowItemsByType(int type, int sex)
	{
		return GetItemsBySex(sex).Where(p => p.Type == type && p.IsShow != 0).ToList();
	}

	public List<int> GetSuitEquips(int suitId)
	{
		DB_Item item = GetItem(suitId);
		return item == null ? null : Utility.str2IntList(item.SuitEquips);
	}

	public DB_Item GetSuitItem(int id)
	{
		DB_Item item = GetItem(id);
		return item != null && item.Type == (int)AvatarType.Suit ? item : null;
	}

	public List<DB_ShopItemType> GetShopItemTypes(int type, int mainType)
	{
		return m_ShopItemTypes.FindAll(p => p.Type == type && p.MainType == mainType);
	}

	public DB_ShoesItem GetShoesItem(int sex, int shoesType)
	{
		return m_ShoesItems.Find(p => p.Sex == sex && p.Type == shoesType);
	}

	public DB_CreateRole GetDefaultAvatarEquiqs(int sex)
	{
		return m_CreateRoles.Find(p => p.Sex == sex);
	}

	/// <summary>
	/// The body modules of the sex in table order.
	/// </summary>
	public List<NudeModule> GetNudeModules(int sex)
	{
		return m_NudeModules.GetValue(sex) ?? new List<NudeModule>();
	}

	/// <summary>
	/// The bone names of a skinned asset in the order of its mesh's bone weights; null if not listed.
	/// </summary>
	public List<string> GetBones(string assetName)
	{
		return m_Bones.GetValue(assetName);
	}

	/// <summary>
	/// The local place of the index-th avatar shown at a stage of the game.
	/// </summary>
	public Vector3 GetAvatarPos(int index, PlayerPostion pos)
	{
		List<float[]> list = m_AvatarPos.GetValue((int)pos);
		if (list == null || index >= list.Count)
			return Vector3.zero;
		return new Vector3(list[index][0], list[index][1], list[index][2]);
	}
}
