/*
 * Role experience row keyed by lv, with exp, differExp, multiple and magnitude values.
 */
using System;
/// <summary>
/// 
/// 角色经验表
/// 
/// </summary>
[Serializable]
public class RoleLvVo : IConfig<int>
{

	public int lv;

	public int exp;

	public int differExp;

	public float multiple;

	public int magnitude;
	
	public int GetKey(){
		return lv;
	}

}
