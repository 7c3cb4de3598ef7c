/*
 * Per-level experience ratios for tasks and ring PvE, keyed by lv.
 */
using System;

/// <summary>
/// 场景经验倍率
/// </summary>
[Serializable]
public class LvradioVo : IConfig<int>
{
	public int lv;

	public float Taskratio;

	public float RingPvEratio;

	public int GetKey()
	{
		return lv;
	}
}
