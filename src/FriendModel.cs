/*
 * Keeps the social counts and lists that the server sends for the own role and for other roles,
 * and turns each reply into local state or a tip. The constructor registers eight protocol
 * handlers on ProtocolMediator. Each handler casts the incoming ProtoBase to its concrete reply
 * type, stores fields on this model or on DataEntry.roleModel, then raises a GameDispatcher event
 * so views can reread the data. Replies that carry a result code show a green or red tip, looked
 * up by message id. Nothing here sends requests; state changes only when replies arrive.
 */
using System;
using Engine.Utility;
using System.Collections.Generic;
using Engine;
using UnityEngine;

public class FriendModel : BaseModel
{
    /// <summary>
    /// The four counts are written both by OnFriendPage and by the other-role branch of OnRoleZan,
    /// so they hold whichever of those replies came last.
    /// </summary>
    private Int32 m_Fensi;
    private Int32 m_Guanzhu;
    private Int32 m_Dianzan;
    private Int32 m_Zan;
    /// <summary>
    /// m_Proto holds the m_ProtoId from the last other-role detail reply.
    /// </summary>
    private Int32 m_Proto;
    private bool m_isZan;
    private bool m_isGuanzhu;

    /// <summary>
    /// GzPage and FsPage take the count field of the last concern list and fan list replies.
    /// </summary>
    public int GzPage;
    public int FsPage;

    private List<Proto_p_role_brief_info> m_Zanlist;
    /// <summary>
    /// The handlers replace these public lists rather than filling them, so a caller that kept an
    /// old reference keeps the old list.
    /// </summary>
    public List<Proto_p_concern_fan_info> m_FensiList;
    public List<Proto_p_concern_fan_info> m_GuanzhuList;
    /// <summary>
    /// The constructor does not create m_FightList, so it stays null until the first enemy list
    /// reply.
    /// </summary>
    public List<Proto_p_concern_fan_info> m_FightList;

    public FriendModel()
    {
        m_Zanlist = new List<Proto_p_role_brief_info>();
        m_FensiList = new List<Proto_p_concern_fan_info>();
        m_GuanzhuList = new List<Proto_p_concern_fan_info>();
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Brief_num, OnFriendPage);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Remark, OnRemark);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Query_role, OnFriendSearch);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Follow_enter_ffa_rome, OnEnter);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Fan_list, OnZanList);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Enemy_list, OnFightList);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Concern_list, OnGuanzhuList);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Friend_Detail_num, OnRoleZan);
    }

    private void OnFriendPage(ProtoBase protocolData)
    {
        // The as cast yields null for a reply of another type, so each handler depends on the
        // mediator passing it only the reply type for its own id.
        Proto_S2C_Friend_Brief_num pData = protocolData as Proto_S2C_Friend_Brief_num;
        m_Fensi = pData.fans_num;
        m_Guanzhu = pData.concern_num;
        m_Dianzan = pData.like_num;
        m_Zan = pData.liked_num;
    }

    private void OnRemark(ProtoBase protocolData)
    {
        Proto_S2C_Friend_Remark pData = protocolData as Proto_S2C_Friend_Remark;
        // Result 0 is success: it shows a green tip and then sends the new remark name out with
        // C2C_REMARK. Any other result only shows a red tip.
        if (pData.result == 0)
        {
            string msg = StringFilterUtil.GetMsgByMessageID(1037);
            QuickTips.ShowGreenQuickTips(msg);
            Engine.GameDispatcher.Dispatch<string>(Engine.CSharpGameEvent.C2C_REMARK, pData.remarkName);
        }
        else
        {
            string msg = StringFilterUtil.GetMsgByMessageID(1038);
            QuickTips.ShowRedQuickTips(msg);
        }
    }

    private void OnFriendSearch(ProtoBase protocolData)
    {
        Proto_S2C_Friend_Query_role pData = protocolData as Proto_S2C_Friend_Query_role;
        // Result 1 shows a red tip. Result 0 dispatches the found role together with a flag that
        // is true for any nonzero concern value. Other results do nothing.
        if (pData.result == 1)
        {
            string msg = StringFilterUtil.GetMsgByMessageID(1039);
            QuickTips.ShowRedQuickTips(msg);
        }
        else if (pData.result == 0)
            Engine.GameDispatcher.Dispatch<Proto_p_role_brief_info, bool>(Engine.CSharpGameEvent.C2C_FRIEND_SEARCH, pData.roleInfo, pData.concern == 0 ? false : true);
    }

    private void OnEnter(ProtoBase protocalData)
    {
        Proto_S2C_Scene_Follow_enter_ffa_rome pData = protocalData as Proto_S2C_Scene_Follow_enter_ffa_rome;
        // Success raises C2C_FOLLOW_ENTER with no payload. Failures 1 through 5 each show their
        // own red tip, and any other nonzero result shows nothing.
        if (pData.result == 0)
        {
            Engine.GameDispatcher.Dispatch(Engine.CSharpGameEvent.C2C_FOLLOW_ENTER);
        }
        else
        {
            if (pData.result == 1)
            {
                string msg = StringFilterUtil.GetMsgByMessageID(1044);
                QuickTips.ShowRedQuickTips(msg);
            }
            if (pData.result == 2)
            {
                string msg = StringFilterUtil.GetMsgByMessageID(1045);
                QuickTips.ShowRedQuickTips(msg);
            }
            if (pData.result == 3)
            {
                string msg = StringFilterUtil.GetMsgByMessageID(1083);
                QuickTips.ShowRedQuickTips(msg);
            }
            if (pData.result == 4)
            {
                string msg = StringFilterUtil.GetMsgByMessageID(1084);
                QuickTips.ShowRedQuickTips(msg);
            }
            if (pData.result == 5)
            {
                string msg = StringFilterUtil.GetMsgByMessageID(1085);
                QuickTips.ShowRedQuickTips(msg);
            }
        }
    }

    private void OnZanList(ProtoBase protocalData)
    {
        Proto_S2C_Friend_Fan_list pData = protocalData as Proto_S2C_Friend_Fan_list;
        // The fan list reply fills m_FensiList and FsPage before C2C_ZAN_LIST is raised, so
        // listeners of that event can read both.
        m_FensiList = pData.fan_list;
        FsPage = pData.count;
        Engine.GameDispatcher.Dispatch(Engine.CSharpGameEvent.C2C_ZAN_LIST);
    }

    private void OnFightList(ProtoBase protocalData)
    {
        Proto_S2C_Friend_Enemy_list pData = protocalData as Proto_S2C_Friend_Enemy_list;
        m_FightList = pData.enemy_list;
        Engine.GameDispatcher.Dispatch(Engine.CSharpGameEvent.C2C_FIGHT_LIST);
    }

    private void OnGuanzhuList(ProtoBase protocalData)
    {
        Proto_S2C_Friend_Concern_list pData = protocalData as Proto_S2C_Friend_Concern_list;
        m_GuanzhuList = pData.concern_list;
        GzPage = pData.count;
        Engine.GameDispatcher.Dispatch(Engine.CSharpGameEvent.C2C_GUANZHU_LIST);
    }

    private void OnRoleZan(ProtoBase protocalData)
    {
        Proto_S2C_Friend_Detail_num pData = protocalData as Proto_S2C_Friend_Detail_num;
        // The reply goes to DataEntry.roleModel when it is about the own role, or when the own
        // RoleId is still 0; otherwise it fills this model's fields. For example, with own id 5,
        // reply id 5 updates roleModel and reply id 9 updates m_Fensi and the rest.
        if (pData.roleId == DataEntry.roleModel.RoleId || DataEntry.roleModel.RoleId == 0)
        {
            DataEntry.roleModel.Fensi = pData.fans_num;
            DataEntry.roleModel.Guanzhu = pData.concern_num;
            DataEntry.roleModel.Fight = pData.enemy_num;
            DataEntry.roleModel.Dianzan = pData.like_num;
            DataEntry.roleModel.Zan = pData.liked_num;
            DataEntry.roleModel.Zanlist = pData.last_liked_list;
        }
        else
        {
            m_Fensi = pData.fans_num;
            m_Guanzhu = pData.concern_num;
            m_Dianzan = pData.like_num;
            m_Zan = pData.liked_num;
            m_Zanlist = pData.last_liked_list;
            m_Proto = pData.m_ProtoId;
            // isLike and isConcern become true for any nonzero value.
            m_isZan = pData.isLike == 0 ? false : true;
            m_isGuanzhu = pData.isConcern == 0 ? false : true;
        }
        // The event carries the reply's roleId in both branches, so listeners can tell whose data
        // was updated.
        Engine.GameDispatcher.Dispatch<int>(Engine.CSharpGameEvent.C2C_ZAN_INFO, pData.roleId);
    }

    public void Clean()
    {
    }

    /// <summary>
    /// These properties wrap the fields without checks, so a value set through them lasts only
    /// until the next matching reply overwrites it.
    /// </summary>
    public int Fensi
    {
        get { return m_Fensi; }
        set { m_Fensi = value; }
    }

    public int Guanzhu
    {
        get { return m_Guanzhu; }
        set { m_Guanzhu = value; }
    }

    public int Dianzan
    {
        get { return m_Dianzan; }
        set { m_Dianzan = value; }
    }

    public int Zan
    {
        get { return m_Zan; }
        set { m_Zan = value; }
    }

    public List<Proto_p_role_brief_info> Zanlist
    {
        get { return m_Zanlist; }
        set { m_Zanlist = value; }
    }

    public int Proto
    {
        get { return m_Proto; }
        set { m_Proto = value; }
    }

    public bool IsZan
    {
        get { return m_isZan; }
        set { m_isZan = value; }
    }

    public bool IsGuanzhu
    {
        get { return m_isGuanzhu; }
        set { m_isGuanzhu = value; }
    }
}
