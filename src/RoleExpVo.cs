using System;
using System.Collections.Generic;

/// <summary>
/// 
/// 角色等级表
/// 
/// </summary>
[Serializable]
public class RoleExpVo : IConfig<int>
{
	public int           lv; // 等级

	public int           lvexp; // 累计经验

	public int           vitCeiling; // 体力上限

	public int           vitGive; // 升级赠送体力

	public string        sysName; // 开放功能
	
	public int			 donationCeiling;   //捐赠上限

	public int maxValue;//可以扣像显示最大队列数
	/// <summary>
	/// Separate from sysName; nothing in this class fills it from that string.
	/// </summary>
	public List<String> sysNameList;



	public int GetKey ()
	{
		return this.lv;
	}
}
