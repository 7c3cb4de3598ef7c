/*
 * Stores the ranking lists sent by the server and a text showing the season's start and end. A
 * single handler, registered in the constructor, files each reply by its rank id into one of four
 * list and position slots. It then records the shared position and time range and raises C2C_RANK
 * with the rank id, so views can read the matching slot.
 */
using System;
using Engine.Utility;
using System.Collections.Generic;
using Engine;
using UnityEngine;

public class RankModel : BaseModel
{
    public List<Proto_rankplayerinfo> m_list1;
    public List<Proto_rankplayerinfo> m_list2;
    public List<Proto_rankplayerinfo> m_list3;
    public List<Proto_rankplayerinfo> m_list4;

    public Int32 m_Index1;
    public Int32 m_Index2;
    public Int32 m_Index3;
    public Int32 m_Index4;

    public Int32 index;
    public Int32 starTime;
    public Int32 endTime;
    public Int32 timeToChange;
    public string time;

    public RankModel()
    {
        m_list1 = new List<Proto_rankplayerinfo>();
        m_list2 = new List<Proto_rankplayerinfo>();
        m_list3 = new List<Proto_rankplayerinfo>();
        m_list4 = new List<Proto_rankplayerinfo>();
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Rank_RetRankInfo, onRankRet);
    }

    public void onRankRet(ProtoBase protocalData)
    {
        Proto_S2C_Rank_RetRankInfo pData = protocalData as Proto_S2C_Rank_RetRankInfo;
        // Rank ids 1001 to 1004 fill slots 1 to 4. Any other id stores no list but still updates
        // index, the times and time, and still raises the event.
        switch (pData.rankID)
        {
            case 1001:
                m_list1 = pData.rankList;
                m_Index1 = pData.myRank;
                break;
            case 1002:
                m_list2 = pData.rankList;
                m_Index2 = pData.myRank;
                break;
            case 1003:
                m_list3 = pData.rankList;
                m_Index3 = pData.myRank;
                break;
            case 1004:
                m_list4 = pData.rankList;
                m_Index4 = pData.myRank;
                break;
            default:
                break;
        }
        index = pData.myRank;
        starTime = pData.starTime;
        endTime = pData.endTime;
        // The times are seconds since the Unix epoch. ToLocalTime treats this unspecified-kind
        // value as UTC and converts it to the device's time zone.
        System.DateTime start = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        start = start.AddSeconds(starTime).ToLocalTime();
        System.DateTime end = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        end = end.AddSeconds(endTime).ToLocalTime();

        // Only the month and day go into the text, so the year of either end does not appear.
        time = "本赛季时间:" + start.Month + "月" + start.Day + "日——" + end.Month + "月" + end.Day + "日";
        Engine.GameDispatcher.Dispatch<Int32>(Engine.CSharpGameEvent.C2C_RANK, pData.rankID);
    }
}
