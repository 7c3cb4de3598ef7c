/*
 * Effect config row keyed by effectId, with its play time.
 */
using System;
using LitJson;

[Serializable]
public class EffectVo : IConfig<int>
{

	public int effectId;

	public float playTime;

	public int GetKey()
	{
		return effectId;
	}
}
