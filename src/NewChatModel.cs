/*
 * Keeps the private chat history per correspondent and reacts to two server messages: a pushed
 * private message and the recent-contact list. A push first stores any voice bytes to file. The
 * sender's own message is then only announced as an event. Another role's message is added to its
 * ChatVo, recorded on m_ChatStack and announced through several events. The contact reply rebuilds
 * m_DicChat in the server's order, keeping histories already held, and outDic returns a
 * conversation only when it has items.
 */
using System.Collections.Generic;
using Engine;
using UnityEngine;
using System.Xml.Serialization;


/// <summary>
/// One correspondent's conversation; ItemList may be null when the contact came from the contact
/// list, and inDic creates it on the first message.
/// </summary>
public class ChatVo
{
    List<ChatItem> itemList = new List<ChatItem>();
    int roleId;//个体
    string nick;
    int photoId;
	
	public ChatVo(List<ChatItem> list,int roleId,string nick,int photoId)
	{
		this.itemList=list;
		this.roleId=roleId;
		this.nick=nick;
		this.photoId=photoId;
	}


    public List<ChatItem> ItemList
    {
        get
        {
            return itemList;
        }

        set
        {
            itemList = value;
        }
    }

    public int RoleId
    {
        get
        {
            return roleId;
        }

        set
        {
            roleId = value;
        }
    }

    public string Nick
    {
        get
        {
            return nick;
        }

        set
        {
            nick = value;
        }
    }

    public int PhotoId
    {
        get
        {
            return photoId;
        }

        set
        {
            photoId = value;
        }
    }
}

public class NewChatModel : BaseModel
{
    public Dictionary<int, ChatVo> m_DicChat;//历史聊天记录
    public List<int> m_Index;//私信聊天顺序

    public int m_index = 1;

    public bool isWarning;
    
    public Stack<string> m_ChatStack;//当前在线玩家收到的消息

    public NewChatModel()
    {
        m_Index = new List<int>();
        m_ChatStack = new Stack<string>();
        m_DicChat = new Dictionary<int, ChatVo>();
        // Constructing the model subscribes it to both messages, so each instance adds its own
        // listeners.
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Chat_Broadcast_private_chat_info, OnChatRecieve);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Chat_Ret_contrct, onGetInfo);
    }
    private void OnChatRecieve(ProtoBase protocalData)
    {
        Proto_S2C_Chat_Broadcast_private_chat_info chatInfo = protocalData as Proto_S2C_Chat_Broadcast_private_chat_info;
        // voice_id 0 means text only; otherwise the bytes are written under the voice id before
        // any event goes out, so a listener can already find the file.
        if(chatInfo.voice_id!=0)
        {
            uint voiceId = (uint)chatInfo.voice_id;
            byte[] buffer = new byte[chatInfo.voice_msg.Count];
            for (int i = 0; i < chatInfo.voice_msg.Count; i++)
            {
                buffer[i] = (byte)chatInfo.voice_msg[i];
            }

            SingletonMonoBehaviour<PluginCBTool>.Instance.WriteVoiceToFile(buffer, voiceId);
        }


        // An own message is announced only when it carries voice; an own text message matches
        // neither branch and is not stored or announced.
        if (chatInfo.send_roleid == DataEntry.roleModel.RoleId&&chatInfo.voice_id!=0)
        {
            //聊天
            ChatItem chatItem = new ChatItem(1, chatInfo.msg_content, 0, chatInfo.send_role_nick, chatInfo.send_roleid, chatInfo.photo_id, chatInfo.voice_id);

            GameDispatcher.Dispatch<ChatItem>(CSharpGameEvent.C2C_MESSAGE_SELF, chatItem);

        }
        else if (chatInfo.send_roleid != DataEntry.roleModel.RoleId)
        {
            // The sound plays only when isWarning is set and SceneType is 1; otherwise the message
            // arrives silently.
            onSound();
            //聊天
            ChatItem chatItem = new ChatItem(1, chatInfo.msg_content, 1, chatInfo.send_role_nick, chatInfo.send_roleid, chatInfo.photo_id, chatInfo.voice_id);

            DataEntry.newChatmodel.inDic(chatItem, chatInfo.send_roleid, chatInfo.send_role_nick, chatInfo.photo_id);

            string name=string.Empty;
            if (string.IsNullOrEmpty(chatInfo.send_role_nick))
            {
                name = ((PanelConst.DEFAUT_INT)^chatInfo.send_roleid).ToString("X");
            }
            else
            {
                name = chatInfo.send_role_nick;
            }

            // Entries read "roleId,nick,photoId"; an empty nick gives e.g. "42,,3", so readers
            // split on commas and must allow an empty middle field.
            m_ChatStack.Push(chatInfo.send_roleid + "," + chatInfo.send_role_nick + "," + chatInfo.photo_id);

            GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);

            //好友通知聊天
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_FRIEND);
            //公会通知聊天
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_KONGJIAN);
            //聊天
            GameDispatcher.Dispatch<Proto_S2C_Chat_Broadcast_private_chat_info>(CSharpGameEvent.C2C_MESSAGE_CHAT, chatInfo);
        }

    }

    private void onSound()
    {
        if (!isWarning)
        {
            return;
        }
        if (DataEntry.roleModel.SceneType == 1)
        {
            SoundManager.Instance.PlaySoundId("sound_43", 1, null, true, false);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 聊天获取到的数据
    /// </summary>
    /// <param name="protocalData"></param>
    private void onGetInfo(ProtoBase protocalData)
    {
        Proto_S2C_Chat_Ret_contrct chatInfo = protocalData as Proto_S2C_Chat_Ret_contrct;

		// The new dictionary follows brief_info, so contacts missing from the reply lose their
		// history. A roleId listed twice makes Add throw and leaves m_Index half filled.
		Dictionary<int, ChatVo> dic = new Dictionary<int, ChatVo>();
        m_Index.Clear();
        for (int i = 0; i < chatInfo.brief_info.Count; i++)
        {
            m_Index.Add(chatInfo.brief_info[i].roleId);
            if (m_DicChat.ContainsKey(chatInfo.brief_info[i].roleId))
            {
                dic.Add(chatInfo.brief_info[i].roleId, m_DicChat[chatInfo.brief_info[i].roleId]);
            }
            else
            {
                // Such a contact has no items yet, so outDic returns null for it until a message
                // is added.
                dic.Add(chatInfo.brief_info[i].roleId,new ChatVo(null, chatInfo.brief_info[i].roleId, chatInfo.brief_info[i].nick, chatInfo.brief_info[i].photo_id));
            }
        }
        m_DicChat.Clear();
        m_DicChat = dic;
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_CHAT_COMPLETE);

    }

    public void inDic(ChatItem chatItem,int roleId,string nick,int photoId)
    {
		// nick and photoId are used only when the entry is first created; later calls do not
		// update them.
		if(m_DicChat.ContainsKey(roleId))
		{
			if(m_DicChat[roleId].ItemList==null)
			{
				m_DicChat[roleId].ItemList=new List<ChatItem>();
			}
			m_DicChat[roleId].ItemList.Add(chatItem);
		}
		else
		{
			List<ChatItem> list=new List<ChatItem>();
			list.Add(chatItem);
			ChatVo vo=new ChatVo(list, roleId, nick, photoId);
			m_DicChat.Add(roleId, vo);
		}

    }


	public ChatVo outDic(int id)
	{
        ChatVo chatVo = null;
        m_DicChat.TryGetValue(id,out chatVo);
        // Unknown ids, a null list and an empty list all give null, so callers need only one null
        // check.
        if (chatVo == null || chatVo.ItemList == null || chatVo.ItemList.Count == 0)
        {
            return null;
        }
        else
        {
            return chatVo;
        }
	}
    

}
