using UnityEngine;

/// <summary>
/// Both fields stay zero when not filled in.
/// </summary>
public class ExpireSkin
{
	/// <summary>
	/// 过期时间
	/// </summary>
	public long expire=0;
	/// <summary>
	/// 物品Id
	/// </summary>
	public int id=0;
}
