/*
 * Keeps the chat state: one message list per channel, private chat dictionaries and several
 * queues, all created at construction, where two protocol handlers are also registered. A channel
 * broadcast that carries a voice id on the battle channel triggers a voice data request and an
 * immediate bulletin line. When that voice data arrives, it is written to a file under its id. If
 * it came from another role on the battle channel, it is also queued in battleMsgQueue.
 * ClearMsgRecord empties only three of the collections.
 */
using Engine.Utility;
using System.Collections.Generic;
using Engine;

public class ChatModel : BaseModel
{
    /// <summary>
    /// These values are compared against channel_type in the handlers below; only MSG_BATTLE_VS is
    /// tested here.
    /// </summary>
    public const int MSG_TYPE_WORLD = 1;
    public const int MSG_TYPE_GUILD = 2;
    public const int MSG_TYPE_TEAM = 3;
    public const int MSG_TYPE_NEW_TEAM = 5;
    public const int MSG_TYPE_SYSTEM = 6;

    public const int MSG_BATTLE_VS=7;//战斗中喊话
    public const int MSG_PIAOZI = 10;//飘字

    public static readonly int NON_PRIVATE_CHAT_MSG_LIMIT = 20;
    public static readonly int PRIVATE_CHAT_MSG_LIMIT = 20;
    public static readonly int PRIVATE_CHAT_TARGET_LIMIT = 5;

    public LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info> WorldMsgList;
    public LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info> TeamMsgList;
    public LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info> GuildMsgList;
    public LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info> BattleMsgList;//战斗中，喊话信息
    public LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info> TeamBroadMsgList;
    public LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info> SystemMsgList;
    /// <summary>
    /// Filled by OnVoiceDataArrive with battle-channel voice messages from other roles, and emptied
    /// by ClearMsgRecord.
    /// </summary>
    public Queue<Proto_S2C_Chat_Send_voice_msg> battleMsgQueue;
    public Dictionary<int, LinkedList<Proto_S2C_Chat_Broadcast_private_chat_info>> PrivateMsgList;
    public List<Proto_S2C_Friend_RetSysMsg> PrivateSystemMsgList;

    public Dictionary<int, LinkedList<ChatItem>> privateChatInfo;

    public Dictionary<ProtoBase, uint> VoiceIDMap;
    public bool ChatPanelOpened;
    public bool privateMsgback;
    public Queue<int> m_msgIdQuene = new Queue<int>();
    public Queue<Proto_S2C_Chat_Broadcast_private_chat_info> m_privateMsgQueue = new Queue<Proto_S2C_Chat_Broadcast_private_chat_info>();
    private List<uint> m_PlayOnArrive;
    public Queue<string> queuePrivateSysMsg;
    public int targetId;
    public bool m_privatePanelOpen;
    public bool isPlaySound;

    public ChatModel()
    {
        queuePrivateSysMsg = new Queue<string>();
        PrivateSystemMsgList = new List<Proto_S2C_Friend_RetSysMsg>();
        WorldMsgList = new LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info>();
        TeamMsgList = new LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info>();
        GuildMsgList = new LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info>();
        BattleMsgList = new LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info>();
        TeamBroadMsgList = new LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info>();
        SystemMsgList = new LinkedList<Proto_S2C_Chat_Broadcast_channel_chat_info>();
        // The capacity of PRIVATE_CHAT_TARGET_LIMIT + 1, that is 6, only presizes the dictionary
        // and does not cap the number of entries.
        PrivateMsgList = new Dictionary<int, LinkedList<Proto_S2C_Chat_Broadcast_private_chat_info>>(PRIVATE_CHAT_TARGET_LIMIT + 1);
        privateChatInfo = new Dictionary<int, LinkedList<ChatItem>>();
        VoiceIDMap = new Dictionary<ProtoBase, uint>();
        battleMsgQueue = new Queue<Proto_S2C_Chat_Send_voice_msg>();
        m_PlayOnArrive = new List<uint>();
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Chat_Broadcast_channel_chat_info, OnBroadcastMessageArrive);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Chat_Send_voice_msg, OnVoiceDataArrive);
    }

    private void OnBroadcastMessageArrive(ProtoBase protocalData)
    {
        Proto_S2C_Chat_Broadcast_channel_chat_info info = protocalData as Proto_S2C_Chat_Broadcast_channel_chat_info;
        // 有声音 
        if (info.voice_id != 0)
        {
            //只处理战斗喊话消息，其他消息不处理
            if (info.channel_type == MSG_BATTLE_VS)
            {
                // Requests the voice payload, which comes back through OnVoiceDataArrive;
                // broadcasts without a voice id or on other channels are ignored here.
                ProtoRequest.ReqVoiceData(info.voice_id, info.channel_type, info.send_role_name, info.send_role_nick);
                // The sender's name and text are posted right away, before the voice data arrives.
                BulletinBoard.EnqueueMessage(info.send_role_name + "   说：   " + info.msg_content, 1);
            }
        }
    }

    private void OnBroadcastMessageArrive1(ProtoBase protocalData)
    {
    }

    private void OnVoiceDataArrive(ProtoBase protocalData)
    {
        // receive voice
        Proto_S2C_Chat_Send_voice_msg msg = protocalData as Proto_S2C_Chat_Send_voice_msg;
        uint id = (uint)msg.voice_id;
        byte[] data = new byte[msg.voice_msg.Count];
        // Copies voice_msg element by element into a byte array; each cast keeps only the low
        // eight bits in the default unchecked context.
        for (int i = 0; i < msg.voice_msg.Count; i++)
        {
            data[i] = (byte)msg.voice_msg[i];
        }

        // write into file
        PluginCBTool.Instance.WriteVoiceToFile(data, id);

        if (msg.channel_type == MSG_BATTLE_VS)
        {
            // Voice from the local role is still written to file but never queued.
            if (msg.roleId != DataEntry.roleModel.RoleId)
            {
                battleMsgQueue.Enqueue(msg);
            }
        }
    }

    private void CheckInfo(object param)
    {
    }

    public void StartChat(int playerID, string playerName)
    {
        // PlayerInfoWrapper is filled field by field without new, so it is a struct; passing it to
        // the object overload boxes a copy.
        PlayerInfoWrapper wrapper;
        wrapper.id = playerID;
        wrapper.name = playerName;
        StartChat(wrapper);
    }

    private void StartChat(object param)
    {
    }

    /// <summary>
    /// Channel lists and private chat dictionaries are left untouched.
    /// </summary>
    public void ClearMsgRecord()
    {
        queuePrivateSysMsg.Clear();
        battleMsgQueue.Clear();
        m_PlayOnArrive.Clear();
    }

    public void ClearPrivateMsgByRoleId(int roleId)
    {
    }

    public void ClearPrivateMsg()
    {
    }
}
