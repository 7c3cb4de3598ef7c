/*
 * Basic role prototype row keyed by protoId: display order, prefab, sex, name, description, weapon
 * type and ability text.
 */
using System;
/// <summary>
/// 
/// 角色基本信息
/// 
/// </summary>
[Serializable]
public class RoleProtoVo : IConfig<int>{
	
	public int protoId;

	public int orderid;

	public int prefabid;
	
	public int sex;

	public string name;
	
	public string roledesc;

	public string WeaponType;

	public string AbilityValue;

	
	public int GetKey(){
		return protoId;
	}
	
}
