using System.Collections.Generic;
using Engine;
using UnityEngine;

/// <summary>
/// The client's requests by verb. Each fills its lobby message and sends it through NetManager; in a
/// server-controlled battle (SceneServerCtrl, as BlinkCtrl tells it) the fight verbs send their Sproto
/// message through the battle connection instead, positions in thousandths.
/// </summary>
public static class ProtoRequest
{
    private static bool IsServerBattle
    {
        get { return SceneController.Instance.CurrentScene is SceneServerCtrl; }
    }

    private static void Send(ProtoBase msg)
    {
        NetManager.Instance.SendMessage(msg);
    }

    private static SprotoType.Position ToPosition(Vector3 v)
    {
        return new SprotoType.Position { x = (long)(v.x * 1000), y = (long)(v.y * 1000), z = (long)(v.z * 1000) };
    }

    // Social

    public static void GetRankInfo(int type)
    {
        Send(new Proto_C2S_Rank_ReqRankInfo { rankID = type });
    }

    public static void ReqGuanzhu(int roleId)
    {
        Send(new Proto_C2S_Friend_Concern { roleId = roleId });
    }

    public static void ReqQuxiaoGuanzhu(int roleId)
    {
        Send(new Proto_C2S_Friend_Cancle_concern { roleId = roleId });
    }

    public static void ReqGuanzhuList(int page)
    {
        Send(new Proto_C2S_Friend_Concern_list { page = page });
    }

    /// <summary>
    /// The fans page; FriendModel's reply handler fills the like list from it (C2C_ZAN_LIST).
    /// </summary>
    public static void ReqDianzanList(int page)
    {
        Send(new Proto_C2S_Friend_Fan_list { page = page });
    }

    /// <summary>
    /// The role's fans, follows and likes (Detail_num).
    /// </summary>
    public static void ReqZan(int roleId)
    {
        Send(new Proto_C2S_Friend_Detail_num { roleId = roleId });
    }

    public static void ReqDianZan(int roleId)
    {
        Send(new Proto_C2S_Friend_Like { roleId = roleId });
    }

    public static void SearchFriend(int roleId)
    {
        Send(new Proto_C2S_Friend_Query_role { roleId = roleId });
    }

    public static void RemarkName(int roleId, string remarkName)
    {
        Send(new Proto_C2S_Friend_Remark { roleId = roleId, remarkName = remarkName });
    }

    public static void ReqFollowEnter(int roleId, sbyte roleProto, string name, int skillId)
    {
        Send(new Proto_C2S_Scene_Follow_enter_ffa_rome { roleId = roleId, role_proto = roleProto, name = name, skill_id = skillId });
    }

    public static void ObserverPlayer(int roleId)
    {
        Send(new Proto_C2S_Scene_Observe { roleId = roleId });
    }

    public static void LeaveObserverMode()
    {
        Send(new Proto_C2S_Scene_Leave_observe());
    }

    // Chat; voice is the recorded clip, null for text only

    public static void ReqPrivateChat(int roleId, string content, List<sbyte> voice)
    {
        Send(new Proto_C2S_Chat_Send_private_chat { recvId = roleId, msg_content = content, voice_msg = voice ?? new List<sbyte>() });
    }

    public static void ReqNonprivateChat(int channelType, string content, List<sbyte> voice)
    {
        Send(new Proto_C2S_Chat_Send_channel_chat { channel_type = (sbyte)channelType, msg_content = content, voice_msg = voice ?? new List<sbyte>() });
    }

    public static void ReqRecentChat()
    {
        Send(new Proto_C2S_Chat_Get_contrct());
    }

    public static void ReqVoiceData(int voiceId, sbyte channelType, string roleName, string nick)
    {
        Send(new Proto_C2S_Chat_Get_voice_msg { voice_id = voiceId, channel_type = channelType, roleName = roleName, nick = nick });
    }

    // Profile

    public static void SetInfo(string nick, int sex, string sign)
    {
        Send(new Proto_C2S_Role_Change_nick_sign_sex { nick = nick, sex = (sbyte)sex, sign = sign });
    }

    public static void ReqChangePhoto(int photoId)
    {
        Send(new Proto_C2S_Role_Change_photo_id { photo_id = photoId });
    }

    public static void ReqDan(int roleId)
    {
        Send(new Proto_C2S_Role_Grade_req { roleId = roleId });
    }

    public static void BuyRole(int protoId)
    {
        Send(new Proto_C2S_Role_Buy_role { roleProto = (sbyte)protoId });
    }

    // Shop

    public static void ShopExchange(int shopId)
    {
        Send(new Proto_C2S_Shop_Exchange { shopId = shopId });
    }

    /// <summary>
    /// Equips the gun; 0 takes it off.
    /// </summary>
    public static void ItemEquip(int itemId)
    {
        Send(new Proto_C2S_Shop_Change_gun { gunId = itemId });
    }

    // Team

    public static void InviteTeam(int roleId)
    {
        Send(new Proto_C2S_Team_Invite_role { role_id = roleId });
    }

    public static void QuitTeam()
    {
        Send(new Proto_C2S_Team_Quit_team());
    }

    public static void MatchStart(int type)
    {
        Send(new Proto_C2S_Team_Match { type = type });
    }

    public static void GetTeamFriendList()
    {
        Send(new Proto_C2S_Team_Get_friend_list());
    }

    // Fight

    /// <summary>
    /// Starts the object's run; the server answers with the run state (sc_player_run_reply).
    /// </summary>
    public static void ReqPlayerRunStart(int gid)
    {
        if (IsServerBattle)
        {
            NetSender.Send<Protocol.cs_skill_move_start>(new SprotoType.cs_skill_move_start.request { userindex = gid });
        }
        else
        {
            Send(new Proto_C2S_Scene_Skill_move_start { gid = gid });
        }
    }

    /// <summary>
    /// Ends the run where the object stands.
    /// </summary>
    public static void ReqPlayerRunStop(int gid)
    {
        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        Vector3 pos = entity != null ? entity.position : Vector3.zero;
        if (IsServerBattle)
        {
            SprotoType.cs_skill_move_stop.request request = new SprotoType.cs_skill_move_stop.request { userindex = gid };
            if (entity != null)
            {
                request.pos = ToPosition(pos);
            }
            NetSender.Send<Protocol.cs_skill_move_stop>(request);
        }
        else
        {
            Send(new Proto_C2S_Scene_Skill_move_stop { gid = gid, posx = pos.x, posy = pos.y, posz = pos.z });
        }
    }

    /// <summary>
    /// Special mode 1 or 2 (skills 99000, 99001) at the given place.
    /// </summary>
    public static void ReqUseSpecialSkill(int type, float x, float y, float z)
    {
        Send(new Proto_C2S_Scene_Use_specal_skill { skill_id = (short)type, x = x, y = y, z = z });
    }

    /// <summary>
    /// The own role's skill for the others. In a server battle the client sends the skill message the
    /// others receive (sc_obj_skill_use); the server passes it on.
    /// </summary>
    public static void BroadcastPlayerSkill(int gid, int id, int lv, int camp, EntityBase target, Vector3 forward, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, int comboId)
    {
        if (IsServerBattle)
        {
            SendSkill(gid, id, camp, target, forward, preBeginPos, preBeginDir, preEndPos);
            return;
        }
        Vector3 pos = preBeginPos.GetValueOrDefault(), dir = preBeginDir.GetValueOrDefault(), end = preEndPos.GetValueOrDefault();
        Send(new Proto_C2S_Scene_Player_skill_use
        {
            skillId = id, camp = (sbyte)camp, posX = pos.x, posY = pos.y, posZ = pos.z, dircX = dir.x, dircY = dir.y, dircZ = dir.z,
            forwardX = forward.x, forwardZ = forward.z, endX = end.x, endY = end.y, endZ = end.z,
            tick = TimeManager.Instance.ServerTick, targetId = target == null ? 0 : target.gid
        });
    }

    /// <summary>
    /// Another object's skill, sent by the judging client.
    /// </summary>
    public static void BroadcastOBJSkill(int gid, int id, int lv, int camp, EntityBase target, Vector3 forward, Vector3? preBeginPos, Vector3? preBeginDir, Vector3? preEndPos, int comboId)
    {
        if (IsServerBattle)
        {
            SendSkill(gid, id, camp, target, forward, preBeginPos, preBeginDir, preEndPos);
            return;
        }
        Vector3 pos = preBeginPos.GetValueOrDefault(), dir = preBeginDir.GetValueOrDefault(), end = preEndPos.GetValueOrDefault();
        Send(new Proto_C2S_Scene_Obj_skill_use
        {
            gid = gid, skillId = id, skillLv = (sbyte)lv, camp = (sbyte)camp, posX = pos.x, posY = pos.y, posZ = pos.z, dircX = dir.x, dircY = dir.y, dircZ = dir.z,
            forwardX = forward.x, forwardZ = forward.z, endX = end.x, endY = end.y, endZ = end.z,
            tick = TimeManager.Instance.ServerTick, targetId = target == null ? 0 : target.gid, comboId = comboId
        });
    }

    private static void SendSkill(int gid, int id, int camp, EntityBase target, Vector3 forward, Vector3? pos, Vector3? dir, Vector3? end)
    {
        SprotoType.sc_obj_skill_use.request msg = new SprotoType.sc_obj_skill_use.request
        {
            index = gid, skillId = id, team = camp, forwardX = (long)(forward.x * 1000), forwardZ = (long)(forward.z * 1000),
            tick = TimeManager.Instance.ServerTick, targetIndex = target == null ? 0 : target.gid
        };
        if (pos.HasValue) msg.pos = ToPosition(pos.Value);
        if (dir.HasValue) msg.dircPos = ToPosition(dir.Value);
        if (end.HasValue) msg.endPos = ToPosition(end.Value);
        NetSender.Send<Protocol.sc_obj_skill_use>(msg);
    }

    /// <summary>
    /// Death of an object whose result this client owns.
    /// </summary>
    public static void ReqObjDie(int gid, int index, Vector3 pos, int killer)
    {
        Send(new Proto_C2S_Scene_Obj_die { gid = gid, index = (short)index, posX = pos.x, posY = pos.y, posZ = pos.z, killer = killer });
    }

    /// <summary>
    /// The object roleGid picks up the dropped item gid.
    /// </summary>
    public static void ReqEat(int roleGid, int gid)
    {
        Collect(roleGid, gid);
    }

    /// <summary>
    /// The object roleGid takes the collectable gid.
    /// </summary>
    public static void ReqEatNew(int roleGid, int gid)
    {
        Collect(roleGid, gid);
    }

    /// <summary>
    /// In a server battle the reply names the collected type, which takes effect on the own role
    /// (SkillRoleModel.OnUpdateCollectResultNew); in the lobby's scenes it comes as Collect_collections_result.
    /// </summary>
    private static void Collect(int roleGid, int gid)
    {
        if (IsServerBattle)
        {
            NetSender.Send<Protocol.cs_collect>(new SprotoType.cs_collect.request { userindex = roleGid, objindex = gid }, rsp =>
            {
                if (roleGid == EntityMainRole.Instance.gid)
                {
                    DataEntry.skillRoleModel.OnUpdateCollectResultNew((int)(rsp as SprotoType.cs_collect.response).protoId);
                }
            });
        }
        else
        {
            Send(new Proto_C2S_Scene_Collect_collections { roleGid = roleGid, gid = gid });
        }
    }
}
