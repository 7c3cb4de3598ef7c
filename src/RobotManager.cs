/*
 * Keeps a room's robot players keyed by userid: SetRobots registers each robot from a server list
 * and asks it to enter the room, TrySetRobot later binds the pushed userIndex, and lookups by
 * userIndex scan every entry. ClearRobot empties both maps.
 */
using UnityEngine;
using System.Collections.Generic;
using SprotoType;

//机器人管理器
public class RobotInfo
{
	public int protoId;
	public int userIndex;
	public string userid;
	public int state;// 状态 0:正常 1:死亡 2:逃跑 
	public int weaponid;
	public int weaponskin;
	public int ai_degree;		//ai强度(40 - 100)见策划AI评分表

	/// <summary>
	/// Looked up from protoId on every read, not cached.
	/// </summary>
	public RobotProtoVo robotVo { get { return DataEntry.robotModel.GetRobotProtoVo(protoId); } }
}

public class RobotManager : Singleton<RobotManager>
{
	Dictionary<int, int> robotDict = new Dictionary<int, int>();	//用户ID < ---- > userIndex
	Dictionary<string, RobotInfo> robotInfos = new Dictionary<string, RobotInfo>();

	public void SetRobots(List<SprotoType.sc_make_robot.request.Robot> robots)
	{
		for (int i = 0; i < robots.Count; i++)
		{
			var r = new RobotInfo();
			r.protoId  = (int)robots[i].proto;
			r.ai_degree  = (int)robots[i].ai_degree;
			r.userid   = robots[i].userid;
			// Dictionary.Add throws on a duplicate userid, e.g. the same list twice without
			// ClearRobot.
			robotInfos.Add(r.userid, r);
			
			NetCore.C2S_Enter_Room_Sproto(r.robotVo.name, r.userid, r.protoId);
		}
	}

	/// <summary>
	/// userIndex stays 0 until TrySetRobot binds it, so 0 matches any unbound robot.
	/// </summary>
	public bool IsRobot(long userindex)
	{
		foreach(KeyValuePair<string,RobotInfo> item in robotInfos)
		{
			if(item.Value.userIndex == userindex)
				return true;
		}
		return false;
	}

	/// <summary>
	/// 根据userindex获取RobotInfo
	/// </summary>
	public RobotInfo GetRobotInfo(long userIndex)
	{
		foreach (KeyValuePair<string, RobotInfo> item in robotInfos)
		{
			if (item.Value.userIndex == userIndex)
				return item.Value;
		}
		return null;
	}

	public RobotInfo GetRobotInfo(string userid)
	{
		return robotInfos.GetValue(userid);
	}

	///这里由推送来的 userid 和 userindex 做绑定
	public void TrySetRobot(string userid,long userIndex)
	{
		// A zero index is logged but still stored; an unknown userid is ignored, and the int cast
		// keeps only the low 32 bits.
		if (userIndex == 0)
		{
			Debug.LogErrorFormat("SetRobot >> {0}, Error UserIndex == 0", userid);
		}
		var r = robotInfos.GetValue(userid);
		if (r != null)
		{
			r.userIndex = (int)userIndex;
		}
	}

	public void SendPickWeapon()
	{
	}

	public void SendResourceProgress(int progress)
	{ 
	}

	/// <summary>
	/// 退出游戏时调用，清除所有机器人相关信息
	/// </summary>
	public void ClearRobot()
	{
		robotDict.Clear();
		robotInfos.Clear();
	}
}
