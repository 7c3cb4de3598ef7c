/// <summary>
/// 时装部位, the item Type of DB_Item: cloth slots 1-16 (AvatarInfo.equips), ornaments 32-50
/// (dummys, socket bone from AvatarTable.dummy2Bone) and the skin 64 (skins).
/// </summary>
public enum AvatarType
{
	Body = 0,
	Hat = 3,
	OneLeg = 5,       // 女装随鞋子变化的腿部
	Weapon = 7,
	Shoes = 8,
	Wings = 9,
	Pants = 11,
	Socks = 12,       // 男装随鞋子变化的腿部
	Skirt = 13,
	Suit = 16,
	EndOfCloth = 17,
	Ornament1 = 32,
	Ornament17 = 48,
	EndOfAttach = 51,
	Skin1 = 64,
	Skin2 = 65,
	EndOfList = 65,
}

/// <summary>
/// 模型部位, equip_pos of Proto_p_human_avatar_info (ModelEle).
/// </summary>
public enum EShopAvatarType
{
	Head = 1,
	Hand = 2,
	Body = 3,
	Foot = 4,
	Weapon = 5,
	Wing = 6,
}

public enum EquipType
{
	Weapon = 5,
}

/// <summary>
/// Same values as ItemSex.Male/Female.
/// </summary>
public enum RoleSex
{
	Boy = 1,
	Girl = 2,
}

public enum SkinType
{
	Skin_1 = 64,
}

/// <summary>
/// Shoe type of DB_Item.ShoesType, DB_ShoesItem.Type and DB_BodyModule.FootType.
/// </summary>
public enum NudeFootModuleType
{
	CommonBeach = 1,
	WearingHighHeels = 2,
}

/// <summary>
/// Body part ids 1-16 of DB_BodyModule.Parts and DB_Item.HideBody.
/// </summary>
public enum NudePartType
{
	Foot = 16,
}

/// <summary>
/// DB_BodyModule.Type of the modules hung on a bone instead of under the parts node.
/// </summary>
public enum NudeModuleType
{
	Head = 1,
	WeaponR = 2,
}
