using UnityEngine;
/// <summary>
/// 
/// 英雄皮肤配置
/// 
/// </summary>
public class SkinInfo
{
	/// <summary>
	/// Same position and skin_id pair as RoleSkinInfo, without the list of owned skins.
	/// </summary>
	public int position;//装备位，比如兵种上只有头部一个部位
	
	public int skin_id;//装备的皮肤id,0代表初始皮肤
}
