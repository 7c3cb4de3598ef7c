/*
 * Binds the RoleModel class to Lua through ToLua, so scripts can create role models, feed them
 * config data and read or change player state. Register opens a class table for RoleModel with
 * BaseModel as its base. It maps each Lua name to a static wrapper with RegFunction, maps each
 * property name to a getter and an optional setter with RegVar, and then closes the table. Each
 * wrapper receives the raw Lua state pointer, checks the argument count and types on the stack,
 * calls the matching RoleModel member, and returns how many values it pushed back. A C# exception
 * inside a wrapper is caught and turned into a Lua error rather than escaping into native code.
 */
using System;
using LuaInterface;

public partial class RoleModelWrap
{
	/// <summary>
	/// Must run against the LuaState before any script touches RoleModel. The registrations only
	/// take effect between the BeginClass and EndClass calls below.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing BaseModel as the base type lets Lua lookups that miss on RoleModel fall through
		// to members registered for BaseModel. The null third argument leaves the Lua-side class
		// name to be taken from the type.
		L.BeginClass(typeof(RoleModel), typeof(BaseModel), null);
		// The Parse* entries all share one calling shape: the model instance, a JSON string and a
		// table name. Their wrappers return nothing to Lua.
		L.RegFunction("ParseRoleCarrierConfig", new LuaCSFunction(RoleModelWrap.ParseRoleCarrierConfig));
		L.RegFunction("ParseRoleBattleLevelConfig", new LuaCSFunction(RoleModelWrap.ParseRoleBattleLevelConfig));
		L.RegFunction("ParseRoleAttrFactor", new LuaCSFunction(RoleModelWrap.ParseRoleAttrFactor));
		L.RegFunction("ParseRoleLv", new LuaCSFunction(RoleModelWrap.ParseRoleLv));
		L.RegFunction("ParseRoleLvAttrNew", new LuaCSFunction(RoleModelWrap.ParseRoleLvAttrNew));
		L.RegFunction("ParsePreloadConfig", new LuaCSFunction(RoleModelWrap.ParsePreloadConfig));
		L.RegFunction("ParseRoleLvAttr", new LuaCSFunction(RoleModelWrap.ParseRoleLvAttr));
		L.RegFunction("ParseRoleSound", new LuaCSFunction(RoleModelWrap.ParseRoleSound));
		L.RegFunction("ParseRoleProto", new LuaCSFunction(RoleModelWrap.ParseRoleProto));
		L.RegFunction("ParseWeaponProto", new LuaCSFunction(RoleModelWrap.ParseWeaponProto));
		L.RegFunction("ParseWeaponConfig", new LuaCSFunction(RoleModelWrap.ParseWeaponConfig));
		L.RegFunction("ParseConfig", new LuaCSFunction(RoleModelWrap.ParseConfig));
		L.RegFunction("ParseExpConfig", new LuaCSFunction(RoleModelWrap.ParseExpConfig));
		// From here on the entries cover player state setup, stat updates, avatar and item
		// queries, and config lookups. Each name is bound to the wrapper of the same name in this
		// class.
		L.RegFunction("InitUserInfo", new LuaCSFunction(RoleModelWrap.InitUserInfo));
		L.RegFunction("UpdatePlayerTitle", new LuaCSFunction(RoleModelWrap.UpdatePlayerTitle));
		L.RegFunction("UpdateBolletTime", new LuaCSFunction(RoleModelWrap.UpdateBolletTime));
		L.RegFunction("UpdateATKDis", new LuaCSFunction(RoleModelWrap.UpdateATKDis));
		L.RegFunction("UpdateSkillDis", new LuaCSFunction(RoleModelWrap.UpdateSkillDis));
		L.RegFunction("UpdateAtkEnergyUp", new LuaCSFunction(RoleModelWrap.UpdateAtkEnergyUp));
		L.RegFunction("UpdateSkillEnergyUp", new LuaCSFunction(RoleModelWrap.UpdateSkillEnergyUp));
		L.RegFunction("InitWeaponData", new LuaCSFunction(RoleModelWrap.InitWeaponData));
		L.RegFunction("InitSkinData", new LuaCSFunction(RoleModelWrap.InitSkinData));
		L.RegFunction("InitAvatar", new LuaCSFunction(RoleModelWrap.InitAvatar));
		L.RegFunction("InitAvatarForShop", new LuaCSFunction(RoleModelWrap.InitAvatarForShop));
		L.RegFunction("AddAvatarItem", new LuaCSFunction(RoleModelWrap.AddAvatarItem));
		L.RegFunction("RenewAvatarItem", new LuaCSFunction(RoleModelWrap.RenewAvatarItem));
		L.RegFunction("GetAvatarItemExpire", new LuaCSFunction(RoleModelWrap.GetAvatarItemExpire));
		L.RegFunction("AddAvatarItemByID", new LuaCSFunction(RoleModelWrap.AddAvatarItemByID));
		L.RegFunction("HasAvatarItem", new LuaCSFunction(RoleModelWrap.HasAvatarItem));
		L.RegFunction("ChangeAvatarItem", new LuaCSFunction(RoleModelWrap.ChangeAvatarItem));
		L.RegFunction("GetInitAvatarItem", new LuaCSFunction(RoleModelWrap.GetInitAvatarItem));
		L.RegFunction("IsExpiredItem", new LuaCSFunction(RoleModelWrap.IsExpiredItem));
		L.RegFunction("IsRenewItem", new LuaCSFunction(RoleModelWrap.IsRenewItem));
		L.RegFunction("GetExpiredFittingItems", new LuaCSFunction(RoleModelWrap.GetExpiredFittingItems));
		L.RegFunction("GetAvatar", new LuaCSFunction(RoleModelWrap.GetAvatar));
		L.RegFunction("GetFittingAvatarItem", new LuaCSFunction(RoleModelWrap.GetFittingAvatarItem));
		L.RegFunction("GetRenewFittingAvatarItem", new LuaCSFunction(RoleModelWrap.GetRenewFittingAvatarItem));
		L.RegFunction("GetPurchasedItems", new LuaCSFunction(RoleModelWrap.GetPurchasedItems));
		L.RegFunction("GetRoleLvVo", new LuaCSFunction(RoleModelWrap.GetRoleLvVo));
		L.RegFunction("GetRoleSoundVo", new LuaCSFunction(RoleModelWrap.GetRoleSoundVo));
		L.RegFunction("GetRoleProtoVo", new LuaCSFunction(RoleModelWrap.GetRoleProtoVo));
		L.RegFunction("GetWeaponProtoVo", new LuaCSFunction(RoleModelWrap.GetWeaponProtoVo));
		L.RegFunction("GetWeaponNewVo", new LuaCSFunction(RoleModelWrap.GetWeaponNewVo));
		L.RegFunction("GetProtoList", new LuaCSFunction(RoleModelWrap.GetProtoList));
		L.RegFunction("GetRoleProtoVoByOrderId", new LuaCSFunction(RoleModelWrap.GetRoleProtoVoByOrderId));
		L.RegFunction("GetAvatarInfoById", new LuaCSFunction(RoleModelWrap.GetAvatarInfoById));
		L.RegFunction("SetAvatarInfo", new LuaCSFunction(RoleModelWrap.SetAvatarInfo));
		L.RegFunction("GetAttributeVo", new LuaCSFunction(RoleModelWrap.GetAttributeVo));
		L.RegFunction("GetRoleLvAttributeVoNew", new LuaCSFunction(RoleModelWrap.GetRoleLvAttributeVoNew));
		L.RegFunction("GetRoleLvAttributeVo", new LuaCSFunction(RoleModelWrap.GetRoleLvAttributeVo));
		L.RegFunction("GetWeaponLevSkill", new LuaCSFunction(RoleModelWrap.GetWeaponLevSkill));
		L.RegFunction("GetWeaponLevSkillNew", new LuaCSFunction(RoleModelWrap.GetWeaponLevSkillNew));
		L.RegFunction("GetRoleLevAttrSkill", new LuaCSFunction(RoleModelWrap.GetRoleLevAttrSkill));
		L.RegFunction("GetRoleLevAttrSkillNew", new LuaCSFunction(RoleModelWrap.GetRoleLevAttrSkillNew));
		L.RegFunction("GetAllRoleSkillNew", new LuaCSFunction(RoleModelWrap.GetAllRoleSkillNew));
		L.RegFunction("GetAllRoleSkill", new LuaCSFunction(RoleModelWrap.GetAllRoleSkill));
		L.RegFunction("GetPreLoadRoleSkill", new LuaCSFunction(RoleModelWrap.GetPreLoadRoleSkill));
		L.RegFunction("GetRoleExpConfig", new LuaCSFunction(RoleModelWrap.GetRoleExpConfig));
		L.RegFunction("GetIconById", new LuaCSFunction(RoleModelWrap.GetIconById));
		L.RegFunction("GetCarrierVo", new LuaCSFunction(RoleModelWrap.GetCarrierVo));
		L.RegFunction("GetBattleLevelVo", new LuaCSFunction(RoleModelWrap.GetBattleLevelVo));
		L.RegFunction("InitRoleInfo", new LuaCSFunction(RoleModelWrap.InitRoleInfo));
		L.RegFunction("InitRoleInfoNew", new LuaCSFunction(RoleModelWrap.InitRoleInfoNew));
		L.RegFunction("EnterSceneInfo", new LuaCSFunction(RoleModelWrap.EnterSceneInfo));
		L.RegFunction("InitRoleAttr", new LuaCSFunction(RoleModelWrap.InitRoleAttr));
		L.RegFunction("IsSkillOpen", new LuaCSFunction(RoleModelWrap.IsSkillOpen));
		L.RegFunction("IsCharOpen", new LuaCSFunction(RoleModelWrap.IsCharOpen));
		L.RegFunction("TryGetNewToken", new LuaCSFunction(RoleModelWrap.TryGetNewToken));
		L.RegFunction("ShowLoadingMask", new LuaCSFunction(RoleModelWrap.ShowLoadingMask));
		L.RegFunction("UpdateRoleAttr", new LuaCSFunction(RoleModelWrap.UpdateRoleAttr));
		L.RegFunction("GetAttrFinal", new LuaCSFunction(RoleModelWrap.GetAttrFinal));
		L.RegFunction("GetAttrFix", new LuaCSFunction(RoleModelWrap.GetAttrFix));
		L.RegFunction("GetAttrPer", new LuaCSFunction(RoleModelWrap.GetAttrPer));
		L.RegFunction("GetAttrFactor", new LuaCSFunction(RoleModelWrap.GetAttrFactor));
		L.RegFunction("GetBagItemsById", new LuaCSFunction(RoleModelWrap.GetBagItemsById));
		L.RegFunction("GetBagItemNumById", new LuaCSFunction(RoleModelWrap.GetBagItemNumById));
		L.RegFunction("GetEquip", new LuaCSFunction(RoleModelWrap.GetEquip));
		L.RegFunction("GetEquipItemNumById", new LuaCSFunction(RoleModelWrap.GetEquipItemNumById));
		L.RegFunction("GetMyPraiseList", new LuaCSFunction(RoleModelWrap.GetMyPraiseList));
		L.RegFunction("isInMyPraiseList", new LuaCSFunction(RoleModelWrap.isInMyPraiseList));
		L.RegFunction("Destruct", new LuaCSFunction(RoleModelWrap.Destruct));
		L.RegFunction("ShowBulletNextDay", new LuaCSFunction(RoleModelWrap.ShowBulletNextDay));
		L.RegFunction("ShowGetSkill", new LuaCSFunction(RoleModelWrap.ShowGetSkill));
		L.RegFunction("ShowGetChar", new LuaCSFunction(RoleModelWrap.ShowGetChar));
		L.RegFunction("ShowWarningNextDay", new LuaCSFunction(RoleModelWrap.ShowWarningNextDay));
		L.RegFunction("SetAutoAimMode", new LuaCSFunction(RoleModelWrap.SetAutoAimMode));
		L.RegFunction("SetCameraCallBack", new LuaCSFunction(RoleModelWrap.SetCameraCallBack));
		// Lua creates instances with RoleModel.New(), which is served by _CreateRoleModel rather
		// than by a wrapper named New.
		L.RegFunction("New", new LuaCSFunction(RoleModelWrap._CreateRoleModel));
		// Makes tostring(model) in Lua go through ToLua's generic ToString bridge instead of
		// printing a bare userdata address.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter. Where the setter is null, as for Equips or Force
		// further down, Lua can read the member but this binding offers no way to assign it.
		L.RegVar("m_EnterPosX", new LuaCSFunction(RoleModelWrap.get_m_EnterPosX), new LuaCSFunction(RoleModelWrap.set_m_EnterPosX));
		L.RegVar("m_EnterPosY", new LuaCSFunction(RoleModelWrap.get_m_EnterPosY), new LuaCSFunction(RoleModelWrap.set_m_EnterPosY));
		L.RegVar("m_EnterPosZ", new LuaCSFunction(RoleModelWrap.get_m_EnterPosZ), new LuaCSFunction(RoleModelWrap.set_m_EnterPosZ));
		L.RegVar("getItemIdQuench", new LuaCSFunction(RoleModelWrap.get_getItemIdQuench), new LuaCSFunction(RoleModelWrap.set_getItemIdQuench));
		L.RegVar("fromServerError", new LuaCSFunction(RoleModelWrap.get_fromServerError), new LuaCSFunction(RoleModelWrap.set_fromServerError));
		L.RegVar("openFuncPanelActive", new LuaCSFunction(RoleModelWrap.get_openFuncPanelActive), new LuaCSFunction(RoleModelWrap.set_openFuncPanelActive));
		L.RegVar("m_guideParamLv", new LuaCSFunction(RoleModelWrap.get_m_guideParamLv), new LuaCSFunction(RoleModelWrap.set_m_guideParamLv));
		L.RegVar("isPlayingStory", new LuaCSFunction(RoleModelWrap.get_isPlayingStory), new LuaCSFunction(RoleModelWrap.set_isPlayingStory));
		L.RegVar("upLoadID", new LuaCSFunction(RoleModelWrap.get_upLoadID), new LuaCSFunction(RoleModelWrap.set_upLoadID));
		L.RegVar("isFirstDay", new LuaCSFunction(RoleModelWrap.get_isFirstDay), new LuaCSFunction(RoleModelWrap.set_isFirstDay));
		L.RegVar("isGameEnd", new LuaCSFunction(RoleModelWrap.get_isGameEnd), new LuaCSFunction(RoleModelWrap.set_isGameEnd));
		L.RegVar("needShowGetSkill", new LuaCSFunction(RoleModelWrap.get_needShowGetSkill), new LuaCSFunction(RoleModelWrap.set_needShowGetSkill));
		L.RegVar("autoAimMode", new LuaCSFunction(RoleModelWrap.get_autoAimMode), new LuaCSFunction(RoleModelWrap.set_autoAimMode));
		L.RegVar("IsAutoShoot", new LuaCSFunction(RoleModelWrap.get_IsAutoShoot), new LuaCSFunction(RoleModelWrap.set_IsAutoShoot));
		// Equips and RemainPraiseNum are registered with a getter only.
		L.RegVar("Equips", new LuaCSFunction(RoleModelWrap.get_Equips), null);
		L.RegVar("RemainPraiseNum", new LuaCSFunction(RoleModelWrap.get_RemainPraiseNum), null);
		L.RegVar("Avatar", new LuaCSFunction(RoleModelWrap.get_Avatar), new LuaCSFunction(RoleModelWrap.set_Avatar));
		L.RegVar("BodyPrefabId", new LuaCSFunction(RoleModelWrap.get_BodyPrefabId), new LuaCSFunction(RoleModelWrap.set_BodyPrefabId));
		L.RegVar("HeadPrefabId", new LuaCSFunction(RoleModelWrap.get_HeadPrefabId), new LuaCSFunction(RoleModelWrap.set_HeadPrefabId));
		L.RegVar("GunPrefabId", new LuaCSFunction(RoleModelWrap.get_GunPrefabId), new LuaCSFunction(RoleModelWrap.set_GunPrefabId));
		L.RegVar("WingPrefabId", new LuaCSFunction(RoleModelWrap.get_WingPrefabId), new LuaCSFunction(RoleModelWrap.set_WingPrefabId));
		L.RegVar("GunId", new LuaCSFunction(RoleModelWrap.get_GunId), new LuaCSFunction(RoleModelWrap.set_GunId));
		L.RegVar("RoleId", new LuaCSFunction(RoleModelWrap.get_RoleId), new LuaCSFunction(RoleModelWrap.set_RoleId));
		L.RegVar("SkillID", new LuaCSFunction(RoleModelWrap.get_SkillID), new LuaCSFunction(RoleModelWrap.set_SkillID));
		L.RegVar("ProtoId", new LuaCSFunction(RoleModelWrap.get_ProtoId), new LuaCSFunction(RoleModelWrap.set_ProtoId));
		// SignStr, Force, the EnterPos values and Btscore are getter-only. The m_EnterPosX/Y/Z
		// entries registered above are separate members that do have setters.
		L.RegVar("SignStr", new LuaCSFunction(RoleModelWrap.get_SignStr), null);
		L.RegVar("SceneId", new LuaCSFunction(RoleModelWrap.get_SceneId), new LuaCSFunction(RoleModelWrap.set_SceneId));
		L.RegVar("SceneType", new LuaCSFunction(RoleModelWrap.get_SceneType), new LuaCSFunction(RoleModelWrap.set_SceneType));
		L.RegVar("Force", new LuaCSFunction(RoleModelWrap.get_Force), null);
		L.RegVar("EnterPosX", new LuaCSFunction(RoleModelWrap.get_EnterPosX), null);
		L.RegVar("EnterPosY", new LuaCSFunction(RoleModelWrap.get_EnterPosY), null);
		L.RegVar("EnterPosZ", new LuaCSFunction(RoleModelWrap.get_EnterPosZ), null);
		L.RegVar("Btscore", new LuaCSFunction(RoleModelWrap.get_Btscore), null);
		L.RegVar("Name", new LuaCSFunction(RoleModelWrap.get_Name), new LuaCSFunction(RoleModelWrap.set_Name));
		L.RegVar("NickName", new LuaCSFunction(RoleModelWrap.get_NickName), new LuaCSFunction(RoleModelWrap.set_NickName));
		L.RegVar("QianMing", new LuaCSFunction(RoleModelWrap.get_QianMing), new LuaCSFunction(RoleModelWrap.set_QianMing));
		L.RegVar("Dan", new LuaCSFunction(RoleModelWrap.get_Dan), new LuaCSFunction(RoleModelWrap.set_Dan));
		L.RegVar("Cup", new LuaCSFunction(RoleModelWrap.get_Cup), new LuaCSFunction(RoleModelWrap.set_Cup));
		L.RegVar("MaxCup", new LuaCSFunction(RoleModelWrap.get_MaxCup), new LuaCSFunction(RoleModelWrap.set_MaxCup));
		L.RegVar("Nick", new LuaCSFunction(RoleModelWrap.get_Nick), new LuaCSFunction(RoleModelWrap.set_Nick));
		L.RegVar("Lv", new LuaCSFunction(RoleModelWrap.get_Lv), new LuaCSFunction(RoleModelWrap.set_Lv));
		L.RegVar("Title", new LuaCSFunction(RoleModelWrap.get_Title), new LuaCSFunction(RoleModelWrap.set_Title));
		L.RegVar("OldLv", new LuaCSFunction(RoleModelWrap.get_OldLv), new LuaCSFunction(RoleModelWrap.set_OldLv));
		L.RegVar("HeadIcon", new LuaCSFunction(RoleModelWrap.get_HeadIcon), new LuaCSFunction(RoleModelWrap.set_HeadIcon));
		// Vigour, VigourBuy, VigourCount, VipLv and Exp are exposed read-only, while GuideParam
		// between them is writable.
		L.RegVar("Vigour", new LuaCSFunction(RoleModelWrap.get_Vigour), null);
		L.RegVar("GuideParam", new LuaCSFunction(RoleModelWrap.get_GuideParam), new LuaCSFunction(RoleModelWrap.set_GuideParam));
		L.RegVar("VigourBuy", new LuaCSFunction(RoleModelWrap.get_VigourBuy), null);
		L.RegVar("VigourCount", new LuaCSFunction(RoleModelWrap.get_VigourCount), null);
		L.RegVar("VipLv", new LuaCSFunction(RoleModelWrap.get_VipLv), null);
		L.RegVar("Exp", new LuaCSFunction(RoleModelWrap.get_Exp), null);
		// The bullet-time, attack-distance, skill-distance and energy-up pairs, each a Num and a
		// Per value, are all getter-only.
		L.RegVar("BolletTimeNum", new LuaCSFunction(RoleModelWrap.get_BolletTimeNum), null);
		L.RegVar("BolletTimePer", new LuaCSFunction(RoleModelWrap.get_BolletTimePer), null);
		L.RegVar("AtkDisNum", new LuaCSFunction(RoleModelWrap.get_AtkDisNum), null);
		L.RegVar("AtkDisPer", new LuaCSFunction(RoleModelWrap.get_AtkDisPer), null);
		L.RegVar("SkillDisNum", new LuaCSFunction(RoleModelWrap.get_SkillDisNum), null);
		L.RegVar("SkillDisPer", new LuaCSFunction(RoleModelWrap.get_SkillDisPer), null);
		L.RegVar("AtkEnergyUpNum", new LuaCSFunction(RoleModelWrap.get_AtkEnergyUpNum), null);
		L.RegVar("AtkEnergyUpPer", new LuaCSFunction(RoleModelWrap.get_AtkEnergyUpPer), null);
		L.RegVar("SkillEnergyUpNum", new LuaCSFunction(RoleModelWrap.get_SkillEnergyUpNum), null);
		L.RegVar("SkillEnergyUpPer", new LuaCSFunction(RoleModelWrap.get_SkillEnergyUpPer), null);
		L.RegVar("RunesIndex", new LuaCSFunction(RoleModelWrap.get_RunesIndex), new LuaCSFunction(RoleModelWrap.set_RunesIndex));
		L.RegVar("TeamID", new LuaCSFunction(RoleModelWrap.get_TeamID), new LuaCSFunction(RoleModelWrap.set_TeamID));
		L.RegVar("TeamTotal", new LuaCSFunction(RoleModelWrap.get_TeamTotal), new LuaCSFunction(RoleModelWrap.set_TeamTotal));
		L.RegVar("CanRevMessage", new LuaCSFunction(RoleModelWrap.get_CanRevMessage), new LuaCSFunction(RoleModelWrap.set_CanRevMessage));
		L.RegVar("CanRevFrdInvite", new LuaCSFunction(RoleModelWrap.get_CanRevFrdInvite), new LuaCSFunction(RoleModelWrap.set_CanRevFrdInvite));
		L.RegVar("CanPlayWorldVoice", new LuaCSFunction(RoleModelWrap.get_CanPlayWorldVoice), new LuaCSFunction(RoleModelWrap.set_CanPlayWorldVoice));
		L.RegVar("CanPlayTeamVoice", new LuaCSFunction(RoleModelWrap.get_CanPlayTeamVoice), new LuaCSFunction(RoleModelWrap.set_CanPlayTeamVoice));
		L.RegVar("CanPlayLianMengVoice", new LuaCSFunction(RoleModelWrap.get_CanPlayLianMengVoice), new LuaCSFunction(RoleModelWrap.set_CanPlayLianMengVoice));
		// Weapon is getter-only, unlike the neighbouring team, voice and league members, which all
		// have setters.
		L.RegVar("Weapon", new LuaCSFunction(RoleModelWrap.get_Weapon), null);
		L.RegVar("LeagueID", new LuaCSFunction(RoleModelWrap.get_LeagueID), new LuaCSFunction(RoleModelWrap.set_LeagueID));
		L.RegVar("LeagueName", new LuaCSFunction(RoleModelWrap.get_LeagueName), new LuaCSFunction(RoleModelWrap.set_LeagueName));
		L.RegVar("PhotoID", new LuaCSFunction(RoleModelWrap.get_PhotoID), new LuaCSFunction(RoleModelWrap.set_PhotoID));
		L.RegVar("LeagueLv", new LuaCSFunction(RoleModelWrap.get_LeagueLv), new LuaCSFunction(RoleModelWrap.set_LeagueLv));
		L.RegVar("LeaguePost", new LuaCSFunction(RoleModelWrap.get_LeaguePost), new LuaCSFunction(RoleModelWrap.set_LeaguePost));
		L.RegVar("Epos", new LuaCSFunction(RoleModelWrap.get_Epos), new LuaCSFunction(RoleModelWrap.set_Epos));
		L.RegVar("IsIn5v5State", new LuaCSFunction(RoleModelWrap.get_IsIn5v5State), new LuaCSFunction(RoleModelWrap.set_IsIn5v5State));
		L.RegVar("PveTowerLevel", new LuaCSFunction(RoleModelWrap.get_PveTowerLevel), new LuaCSFunction(RoleModelWrap.set_PveTowerLevel));
		L.RegVar("Star", new LuaCSFunction(RoleModelWrap.get_Star), new LuaCSFunction(RoleModelWrap.set_Star));
		L.RegVar("Fensi", new LuaCSFunction(RoleModelWrap.get_Fensi), new LuaCSFunction(RoleModelWrap.set_Fensi));
		L.RegVar("Guanzhu", new LuaCSFunction(RoleModelWrap.get_Guanzhu), new LuaCSFunction(RoleModelWrap.set_Guanzhu));
		L.RegVar("Fight", new LuaCSFunction(RoleModelWrap.get_Fight), new LuaCSFunction(RoleModelWrap.set_Fight));
		L.RegVar("Dianzan", new LuaCSFunction(RoleModelWrap.get_Dianzan), new LuaCSFunction(RoleModelWrap.set_Dianzan));
		L.RegVar("Zan", new LuaCSFunction(RoleModelWrap.get_Zan), new LuaCSFunction(RoleModelWrap.set_Zan));
		L.RegVar("Sex", new LuaCSFunction(RoleModelWrap.get_Sex), new LuaCSFunction(RoleModelWrap.set_Sex));
		L.RegVar("Pos", new LuaCSFunction(RoleModelWrap.get_Pos), new LuaCSFunction(RoleModelWrap.set_Pos));
		L.RegVar("Coin", new LuaCSFunction(RoleModelWrap.get_Coin), new LuaCSFunction(RoleModelWrap.set_Coin));
		L.RegVar("Gold", new LuaCSFunction(RoleModelWrap.get_Gold), new LuaCSFunction(RoleModelWrap.set_Gold));
		L.RegVar("Rongyu", new LuaCSFunction(RoleModelWrap.get_Rongyu), new LuaCSFunction(RoleModelWrap.set_Rongyu));
		L.RegVar("CurGun", new LuaCSFunction(RoleModelWrap.get_CurGun), new LuaCSFunction(RoleModelWrap.set_CurGun));
		L.RegVar("GunList", new LuaCSFunction(RoleModelWrap.get_GunList), new LuaCSFunction(RoleModelWrap.set_GunList));
		L.RegVar("WeaponList", new LuaCSFunction(RoleModelWrap.get_WeaponList), new LuaCSFunction(RoleModelWrap.set_WeaponList));
		L.RegVar("SkinList", new LuaCSFunction(RoleModelWrap.get_SkinList), new LuaCSFunction(RoleModelWrap.set_SkinList));
		L.RegVar("Label1", new LuaCSFunction(RoleModelWrap.get_Label1), new LuaCSFunction(RoleModelWrap.set_Label1));
		L.RegVar("Label2", new LuaCSFunction(RoleModelWrap.get_Label2), new LuaCSFunction(RoleModelWrap.set_Label2));
		L.RegVar("Label3", new LuaCSFunction(RoleModelWrap.get_Label3), new LuaCSFunction(RoleModelWrap.set_Label3));
		L.RegVar("Label7", new LuaCSFunction(RoleModelWrap.get_Label7), new LuaCSFunction(RoleModelWrap.set_Label7));
		L.RegVar("Label8", new LuaCSFunction(RoleModelWrap.get_Label8), new LuaCSFunction(RoleModelWrap.set_Label8));
		L.RegVar("Label9", new LuaCSFunction(RoleModelWrap.get_Label9), new LuaCSFunction(RoleModelWrap.set_Label9));
		L.RegVar("Zanlist", new LuaCSFunction(RoleModelWrap.get_Zanlist), new LuaCSFunction(RoleModelWrap.set_Zanlist));
		L.RegVar("AutoFightState", new LuaCSFunction(RoleModelWrap.get_AutoFightState), new LuaCSFunction(RoleModelWrap.set_AutoFightState));
		// Closes the RoleModel class table opened by BeginClass. Registrations made after this
		// call would not land on RoleModel.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT platforms marshal this static method as a native Lua callback. The
	/// int returned is the number of values the wrapper left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateRoleModel(IntPtr L)
	{
		// Assigned on every path, in both the try and the catch, so there is a single return at
		// the end.
		int result;
		try
		{
			// lua_gettop gives the number of arguments Lua passed. The constructor accepts exactly
			// zero.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// For example, RoleModel.New() gives num 0, so a fresh RoleModel is built here and
				// pushed, and the call returns 1 value. RoleModel.New(5) gives num 1 and takes the
				// error branch instead.
				RoleModel obj = new RoleModel();
				// Wraps the C# reference as Lua userdata tied to the RoleModel metatable built by
				// Register, so the registered functions and vars work on it.
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// Raises a Lua error carrying this message when any argument is supplied to New.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: RoleModel.New");
			}
		}
		catch (Exception e)
		{
			// Converts the C# exception into a Lua error so it never crosses the native call
			// boundary. The same handler closes every wrapper in this class.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Lua calls this as model:ParseRoleCarrierConfig(json, tableName). The colon syntax places the
	/// instance at stack index 1, ahead of the two strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleCarrierConfig(IntPtr L)
	{
		int result;
		try
		{
			// The count includes self, so 3 means instance, JSON and table name. For example,
			// model:ParseRoleCarrierConfig(json) leaves 2 values on the stack and raises an error
			// before anything is parsed.
			ToLua.CheckArgsCount(L, 3);
			// CheckObject raises a Lua error unless index 1 holds a RoleModel userdata, so the
			// cast that follows cannot fail.
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			// Raises a Lua error if the value at index 2 cannot be read as a string. The same
			// check is applied to index 3 on the next line.
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// Whatever this call parses is kept inside the roleModel instance. Lua gets nothing
			// back directly.
			roleModel.ParseRoleCarrierConfig(jsonString, tableName);
			// Zero results pushed, so the Lua call evaluates to no values.
			result = 0;
		}
		catch (Exception e)
		{
			// An exception thrown during parsing, such as from malformed JSON, surfaces to the Lua
			// caller as an error.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same contract as ParseRoleCarrierConfig: instance, JSON string and table name, with nothing
	/// returned. Only the RoleModel method it forwards to differs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleBattleLevelConfig(IntPtr L)
	{
		int result;
		try
		{
			// A call with fewer or more than three stack values, counting self, fails here.
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// The JSON and table name pass through unchanged. Any interpretation of them happens
			// inside RoleModel.
			roleModel.ParseRoleBattleLevelConfig(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards the JSON and table name to RoleModel.ParseRoleAttrFactor, using the three-value
	/// stack check shared by every Parse* wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleAttrFactor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// The parsed factors stay on the instance. Lua can reach attribute factors through the
			// GetAttrFactor function registered above.
			roleModel.ParseRoleAttrFactor(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards role-level config text to RoleModel.ParseRoleLv and returns no values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleLv(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// The level data is held by the instance. GetRoleLvVo is the registered Lua-side
			// accessor for role level entries.
			roleModel.ParseRoleLv(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Wrapper for the "New" variant of the level-attribute parse. It is registered separately from
	/// ParseRoleLvAttr, so Lua picks between the two by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleLvAttrNew(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// Lua reads this data back through GetRoleLvAttributeVoNew, registered alongside the
			// older GetRoleLvAttributeVo.
			roleModel.ParseRoleLvAttrNew(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards preload config text and its table name to RoleModel.ParsePreloadConfig, with the
	/// same argument checks as the other parsers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParsePreloadConfig(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// GetPreLoadRoleSkill is the registered Lua accessor that sits next to this parse.
			roleModel.ParsePreloadConfig(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Older counterpart of ParseRoleLvAttrNew. It takes identical arguments but calls
	/// RoleModel.ParseRoleLvAttr.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleLvAttr(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// A wrong type at index 1, 2 or 3 is caught by the Check calls above, before this call
			// runs.
			roleModel.ParseRoleLvAttr(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards sound config text to RoleModel.ParseRoleSound. GetRoleSoundVo is the matching
	/// registered accessor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleSound(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// No value is returned. A parse failure reaches Lua only through the exception handler
			// below.
			roleModel.ParseRoleSound(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards role proto config to RoleModel.ParseRoleProto. The results are read from Lua
	/// through GetRoleProtoVo, GetProtoList and GetRoleProtoVoByOrderId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ParseRoleProto(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel roleModel = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string jsonString = ToLua.CheckString(L, 2);
			string tableName = ToLua.CheckString(L, 3);
			// The call runs only after all three arguments pass their checks, so the instance
			// never receives a partial argument set.
			roleModel.ParseRoleProto(jsonString, tableName);
			result = 0;
		}
		catch (Exception e)
		{
			// The returned value from toluaL_exception is passed straight back as this wrapper's
			// result count.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
