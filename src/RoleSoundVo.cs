using System;

/// <summary>
/// 英雄声音配置信息
/// </summary>
[Serializable]
public class RoleSoundVo : IConfig<int>{

	public int protoId;

	public string dieSound;//死亡

	public string moveSound;//移动

	public string killSound;//击杀对方

	public string pickSound;//拿起道具 捡钱

	/// <summary>
	/// Chance values for moveSound, killSound and pickSound; this class sets no scale.
	/// </summary>
	public int moveProb;

	public int killProb;

	public int pickProb;
	
	public	string selectSound;

	public int GetKey(){
		return protoId;
	}
}
