/*
 * Decodes module 24 messages: a ranking reply with a counted list of player entries, and a
 * season-end notice of two ints. Each read calls base.read, then fills fields in received order.
 * Protocol ids are module*256+message, for example 24*256+2=6146.
 */
using UnityEngine;
using System.Collections.Generic;

public class Proto_S2C_Rank_RetRankInfo : ProtoBase
{
	public int rankID;
	public int myRank;
	public List<Proto_rankplayerinfo> rankList = new List<Proto_rankplayerinfo>();
	public int starTime;
	public int endTime;
	public int refreshTime;
	public Proto_S2C_Rank_RetRankInfo()
	{
		m_ModId = 24;
		m_MsgId = 2;
		m_ProtoId = 6146;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		short _rankListLen = 0;
		int indexRankList = 0;
		rankID = kByte.ReadInt();
		myRank = kByte.ReadInt();
		// The ranking list sits between myRank and three trailing ints. The three time fields are
		// read only after every Proto_rankplayerinfo has consumed its bytes.
		_rankListLen = kByte.ReadShort();
		for(indexRankList = 0; indexRankList < _rankListLen; indexRankList++)
		{
			Proto_rankplayerinfo data = new Proto_rankplayerinfo();
			data.read(kByte);
			rankList.Add(data);
		};
		starTime = kByte.ReadInt();
		endTime = kByte.ReadInt();
		refreshTime = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}

public class Proto_S2C_Rank_Season_end : ProtoBase
{
	public int last_grade;
	public int award;
	public Proto_S2C_Rank_Season_end()
	{
		m_ModId = 24;
		m_MsgId = 3;
		m_ProtoId = 6147;
	}
	
	public override void read(Engine.ByteArray kByte)
	{
		base.read(kByte);
		last_grade = kByte.ReadInt();
		// award is the second int, read directly after last_grade.
		award = kByte.ReadInt();
	}
	
	public static string FULL_NAME = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.FullName;
}
