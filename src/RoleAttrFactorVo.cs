/*
 * Hero upgrade factor row: one float value per attrid key.
 */
using System;

/// <summary>
/// 
/// 英雄升级因子配置表
/// 
/// </summary>
[Serializable]
public class RoleAttrFactorVo : IConfig<int>
{
	public int attrid;

	public float attrval;

	public int GetKey ()
	{
		return this.attrid;
	}
}
