/*
 * Scene reward row keyed by sceneId: award text per grade S to D, three star condition strings and
 * a pass description.
 */
using System;

/// <summary>
/// 场景的奖励
/// </summary>
[Serializable]
public class SceneAwardVo : IConfig<int>
{
	public int sceneId;

	public string awardS;

	public string awardA;

	public string awardB;

	public string awardC;

	public string awardD;

	public string starCond1;

	public string starCond2;

	public string starCond3;

	public string passDesc;

	public int GetKey()
	{
		return sceneId;
	}
}
