/*
 * Runs the private chat panel as a lazily created singleton. InitPanel looks up the child widgets
 * and wires the buttons, the input placeholder and the press-and-release talk button. startUp
 * resets the layout state and takes the current partner either from an "id,name,photo" argument or
 * from nothing. Chat bubbles stack downward: each one is placed at m_PosY, which then drops by the
 * bubble's height while gridHeight adds it, and the grid grows once the content passes 440. Sent,
 * received and self-voice messages are all added this way and stored through
 * DataEntry.newChatmodel, whose m_Index order drives the left-hand partner list built in InitLeft.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LitJson;
using Engine;
public class UIChatpanel : BasePanel
{

    /// <summary>
    /// 左面节点
    /// </summary>
    private GameObject m_Left;

    /// <summary>
    /// 右面节点
    /// </summary>
    private GameObject m_Right;

    /// <summary>
    /// 角色的G
    /// </summary>
    private GameObject m_RoleGrid;
    /// <summary>
    /// 角色的Item
    /// </summary>
    private GameObject m_RoleItem;

    /// <summary>
    /// 语音
    /// </summary>
    private GameObject m_Talk;
    /// <summary>
    /// 发送
    /// </summary>
    private Button m_Send;

    /// <summary>
    /// 头标题
    /// </summary>
    private Text m_Title;

    /// <summary>
    /// 输入框
    /// </summary>
    private InputField m_Input;

    /// <summary>
    /// 聊天记录
    /// </summary>
    private GameObject m_ChatGrid;
    /// <summary>
    /// Cached RectTransform of m_ChatGrid. Its sizeDelta height is what grows as bubbles are added.
    /// </summary>
    private RectTransform m_ChatGridRect;
    /// <summary>
    /// 关闭
    /// </summary>
    private Button m_Close;

    /// <summary>
    /// 基础Item
    /// </summary>
    private GameObject m_Item;

    /// <summary>
    /// 当前生成的数量
    /// </summary>
    private int m_CurIndex;
    
	/// <summary>
	/// 当前y坐标
	/// </summary>
	private float m_PosY;
    /// <summary>
    /// m_Grid的高
    /// </summary>
    private float m_GridHeight;

    /// <summary>
    /// Running total of bubble heights for the conversation on screen. It is compared with
    /// m_GridHeight to decide when to enlarge the grid, and is reset to 0 on a partner switch or a
    /// redraw.
    /// </summary>
    private float gridHeight;
    /// <summary>
    /// Instance calls this constructor to create the one shared panel.
    /// </summary>
    public UIChatpanel() {
        base_name = PanelConst.CHAT_PANEL;
    }
    /// <summary>
    /// Placeholder shown in the input. testSend treats input equal to it as empty, and a click on
    /// the field clears it.
    /// </summary>
    string stringExa = "请输入文字";

    /// <summary>
    /// 当前聊天ID
    /// </summary>
    private int m_CurId;

    /// <summary>
    /// 当前聊天的昵称
    /// </summary>
    private string m_CurName;
    /// <summary>
    /// 当前聊天的照片
    /// </summary>
    private int m_curPhoto;

    /// <summary>
    /// Set to true by OnChat1 when a message arrives from someone other than the current partner,
    /// and set to false by OnChat2.
    /// </summary>
    private bool m_isPerson;

    private Image m_Mail;

    private CSharpTimer luaTimer;//同理，为防止中途改变页面，上个页面还要跑timer造成错误

    private static UIChatpanel instance;
    /// <summary>
    /// Created on first access and reused on every later access.
    /// </summary>
    public static UIChatpanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIChatpanel();
            }
            return instance;
        }
    }
    /// <summary>
    /// Every widget is found by a fixed child path under uiSprite. If a child is missing, Find
    /// returns null and the following access throws. The template bubble m_Item is hidden so only
    /// its clones appear, and the 440 threshold for growing the grid is set here.
    /// </summary>
    public override void InitPanel(RectTransform uiSprite)
    {
        m_Left = uiSprite.transform.Find("left").gameObject;
        m_Right = uiSprite.transform.Find("right").gameObject;

        m_Talk = m_Right.transform.Find("btnTalk").gameObject;
        m_Send = m_Right.transform.Find("btn").GetComponent<Button>();
        m_Mail = uiSprite.transform.Find("mail").GetComponent<Image>();

        m_Title = m_Right.transform.Find("title").GetComponent<Text>();
        
        m_RoleGrid = m_Left.transform.Find("list/grid").gameObject;
        m_RoleItem = m_RoleGrid.transform.Find("item").gameObject;
        
        m_ChatGrid = m_Right.transform.Find("chat/grid").gameObject;
        m_Input = m_Right.transform.Find("InputField").GetComponent<InputField>();
        m_Input.text = stringExa;
        
        m_Close = uiSprite.transform.Find("btnClose").GetComponent<Button>();

        m_Item = m_ChatGrid.transform.Find("item").gameObject;
        m_Item.SetActiveExt( false);
        m_ChatGridRect = m_ChatGrid.GetComponent<RectTransform>();

        m_GridHeight = 440;

        // Pressing the talk button starts recording and releasing it stops recording, through
        // OnTalkPress and OnTalkRelease.
        m_Talk.AddListener(UGUIExtend.UGUIEventType.PointerDown, OnTalkPress);

        m_Talk.AddListener(UGUIExtend.UGUIEventType.PointerUp, OnTalkRelease);
        addClick();
    }
    /// <summary>
    /// Each call adds another set of listeners without removing earlier ones; InitPanel calls it
    /// once.
    /// </summary>
    public void addClick()
    {
        m_Send.onClick.AddListener(() => { testSend(); });
        m_Close.onClick.AddListener(() => { DestroyPanel(); });
        // Clears the field only while it still holds the placeholder, so typed text survives
        // further clicks.
        m_Input.gameObject.AddListener(UGUIExtend.UGUIEventType.PointerClick, (go, evtData) => {
            if (m_Input.text.Equals(stringExa))
            {
                m_Input.text = string.Empty;
            }
        });
        // Opens the most recent pending chat by popping it off m_ChatStack and passing it to
        // startUp, which parses it as "id,name,photo", and then signals other listeners. With an
        // empty stack the click does nothing.
        m_Mail.transform.GetComponent<Button>().onClick.AddListener(()=> {
            if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
            {
                startUp(DataEntry.newChatmodel.m_ChatStack.Pop());
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_CHAT_PANEL);
                GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);
            }
        });
    }
    
    
    /// <summary>
    /// 开始聊天
    /// </summary>
    public void testSend()
    {
        // An m_CurId of 0 means no partner is selected, so nothing is sent and a warning looked up
        // by message ID is shown.
        if (m_CurId == 0)
        {
            string words = StringFilterUtil.GetMsgByMessageID(1071);
            QuickTips.ShowRedQuickTips(words);
            return;
        }
        // An empty field and the untouched placeholder both count as no text.
        if (string.IsNullOrEmpty(m_Input.text) || m_Input.text.Equals(stringExa))
        {
            string words = StringFilterUtil.GetMsgByMessageID(1072);
            QuickTips.ShowRedQuickTips(words);
            return;
        }
        // Text that StringFilterUtil.IsFilter rejects is not sent at all.
        if (StringFilterUtil.IsFilter(m_Input.text))
        {
            
            string volume = StringFilterUtil.GetMsgByMessageID(1005);
            QuickTips.ShowRedQuickTips(volume);
            return;
        }
        //添加itm
        m_CurIndex++;
        string a = StringFilterUtil.GetMsgByMessageID(1107);
        // The local bubble is built and shown before the server request. Incoming messages in
        // OnChat1 pass 1 and 1 as the first and third arguments where this passes 1 and 0, and the
        // label here comes from message 1107.
        ChatItem chatitem = new ChatItem(1, m_Input.text, 0, a,m_CurId,DataEntry.roleModel.PhotoID);
        GameObject itm = chatitem.GetChatItem(m_Item, m_PosY);
        itm.transform.SetParent(m_ChatGrid.transform, false);
        itm.SetActiveExt(true);
        // Stacking example: starting at m_PosY 0 with bubble heights 60 and 80, the bubbles sit at
        // 0 and -60, m_PosY ends at -140 and gridHeight at 140.
        m_PosY -= chatitem.Height;
        gridHeight += chatitem.Height;
        // The grid only grows once the content passes m_GridHeight. Its height then becomes the
        // total plus 30, so a gridHeight of 500 gives 530.
        if (m_GridHeight < gridHeight)
        {
            m_ChatGridRect.sizeDelta = new Vector2(m_ChatGridRect.rect.width, gridHeight + 30);
        }
        //增加字典组
        DataEntry.newChatmodel.inDic(chatitem, m_CurId, m_CurName,m_curPhoto);
        // The message is stored in the model and sent before the field is cleared, because both
        // steps read m_Input.text.
        ProtoRequest.ReqPrivateChat(m_CurId, m_Input.text,null);
        m_Input.text = string.Empty;
    }
    public override void startUp(object obj = null)
    {
        // Requests the recent-chat list every time the panel opens.
        base.startUp(obj);
        ProtoRequest.ReqRecentChat();
        m_CurIndex = 0;
        m_PosY = 0;
        // With no argument, no partner is selected and the title stays hidden until InitLeft or a
        // row click shows it.
        if (obj == null)//没跳转
        {
            m_CurId = 0;
            m_CurName = string.Empty;
            m_curPhoto = 0;
            Debug.Log("普通打开");
            m_Title.gameObject.SetActiveExt(false);
        }
        else//跳转 
        {
            Debug.Log("带人打开");
            // The argument must turn into "id,name,photo" as a string. For example, "1001,abc,3"
            // gives m_CurId 1001, m_CurName "abc" and m_curPhoto 3. Fewer than three parts, or a
            // part that is not an integer, makes this throw.
            string[] arr = obj.ToString().Split(',');
            m_CurId = int.Parse(arr[0]);
            m_CurName = arr[1];
            m_curPhoto = int.Parse(arr[2]);
        }

        // mail1 signals pending entries on m_ChatStack and mail2 an empty stack. OnChat1 and
        // OnChat2 switch between the same two images.
        if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
        {
            SpriteManager.GetInstance().SetCachedImage(m_Mail, "mail1");
        }
        else {
            SpriteManager.GetInstance().SetCachedImage(m_Mail, "mail2");
        }
    }
    /// <summary>
    /// Rebuilds the partner list in m_Index order. Every child is hidden first; then each id reuses
    /// the child named after it or clones m_RoleItem, is shown, and moves to sibling index i + 1,
    /// leaving position 0 to the first child. The current partner's row is highlighted and its
    /// conversation drawn. Every other row reads m_DicChat, so each id in m_Index needs an entry
    /// there.
    /// </summary>
    public void InitLeft()
    {
        List<int> m_ids = DataEntry.newChatmodel.m_Index;
        for (int i = 0; i < m_RoleGrid.transform.childCount; i++)
        {
            m_RoleGrid.transform.GetChild(i).gameObject.SetActiveExt(false);
        }
        for (int i = 0; i < m_ids.Count; i++)
        {
            GameObject unit = null;
            // A per-iteration copy, so each click lambda captures its own row index instead of the
            // shared loop variable.
            int m_index = i;
            if (m_RoleGrid.transform.Find(m_ids[i] + "") != null)
            {
                unit = m_RoleGrid.transform.Find(m_ids[i] + "").gameObject;
            }
            if (unit == null)
            {
                unit = GameObjectExt.Instantiate(m_RoleItem, false) as GameObject;
                unit.transform.SetParent(m_RoleGrid.transform, false);
                unit.name = m_ids[i] + "";
            }
            unit.SetActiveExt(true);
            unit.transform.SetSiblingIndex(i + 1);
            if (m_CurId == m_ids[i])
            {
                unit.transform.Find("normal").gameObject.SetActiveExt(false);
                unit.transform.Find("down").gameObject.SetActiveExt(true);

                SpriteManager.GetInstance().SetHeadRawImage(unit.transform.Find("icon").GetComponent<RawImage>(), m_curPhoto + "");//人物icon
                string name = string.Empty;
                if (string.IsNullOrEmpty(m_CurName))
                {
                    // Without a nickname, the shown name is the id XORed with
                    // PanelConst.DEFAUT_INT and written in hexadecimal.
                    name = (m_CurId ^ PanelConst.DEFAUT_INT).ToString("X");
                }
                else
                {
                    name = m_CurName;
                }
                unit.transform.Find("name").GetComponent<Text>().text = name;
                // The selected partner's conversation is redrawn on every rebuild of the list.
                ShowDuiHua(m_CurId);
                m_Title.gameObject.SetActiveExt(true);
                m_Title.text = "与" + name + "的对话";
            }
            else
            {
                unit.transform.Find("normal").gameObject.SetActiveExt(true);
                unit.transform.Find("down").gameObject.SetActiveExt(false);
                SpriteManager.GetInstance().SetHeadRawImage(unit.transform.Find("icon").GetComponent<RawImage>(), DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].PhotoId + "");
                string name = string.Empty;
                if (string.IsNullOrEmpty(DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].Nick))
                {
                    name = (DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].RoleId ^ PanelConst.DEFAUT_INT).ToString("X");
                }
                else
                {
                    name = DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].Nick;
                }
                unit.transform.Find("name").GetComponent<Text>().text = name;
            }
            //绑定点击时间
            Button btn = unit.transform.Find("btn").GetComponent<Button>();
            // Rows are reused across rebuilds, so old listeners are removed first; otherwise one
            // click would run several handlers.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                // Clicking the partner already selected does nothing. Otherwise the layout
                // counters reset, the partner's id, name and photo become current, the row is
                // highlighted by its sibling index, and the conversation is redrawn.
                if (m_CurId != m_ids[m_index])
                {
                    gridHeight = 0;
                    m_PosY = 0;
                    m_CurId = DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].RoleId;
                    string name = string.Empty;
                    if (string.IsNullOrEmpty(DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].Nick))
                    {
                        name = (DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].RoleId ^ PanelConst.DEFAUT_INT).ToString("X");
                    }
                    else
                    {
                        name = DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].Nick;
                    }
                    m_CurName = name;
                    m_curPhoto = DataEntry.newChatmodel.m_DicChat[m_ids[m_index]].PhotoId;
                    ItemButtonChange(unit.transform.GetSiblingIndex());

                    ShowDuiHua(m_ids[m_index]);
                    m_Title.gameObject.SetActiveExt(true);
                    m_Title.text = "与" + m_CurName + "的对话";
                }
            });
        }
       
    }
    /// <summary>
    /// Hides the old bubbles, resets the grid to 440 tall, then lays out each stored ChatItem of
    /// roleId with the same top-down stacking as new messages. An unknown roleId or an empty list
    /// leaves the grid empty and the counters unchanged.
    /// </summary>
    public void ShowDuiHua(int roleId)
    {
        CleanGrid(m_ChatGrid.transform);
        m_ChatGridRect.sizeDelta = new Vector2(m_ChatGridRect.rect.width, 440);//恢复高度
        //清空Item
        if (DataEntry.newChatmodel.m_DicChat.ContainsKey(roleId))
        {
            ChatVo chatvo = DataEntry.newChatmodel.m_DicChat[roleId];
            if (chatvo != null && chatvo.ItemList != null && chatvo.ItemList.Count > 0)
            {
                m_CurIndex = 0;
                m_PosY = 0;
                gridHeight = 0;
                for (int i = 0; i < chatvo.ItemList.Count; i++)
                {
                    m_CurIndex++;
                    ChatItem chat = chatvo.ItemList[i];
                    GameObject go = chat.GetChatItem(m_Item, m_PosY);
                    go.transform.SetParent(m_ChatGrid.transform, false);
                    go.SetActiveExt(true);
                    m_PosY -= chat.Height;
                    gridHeight += chat.Height;
                    if (m_GridHeight < gridHeight)
                    {
                        m_ChatGridRect.sizeDelta = new Vector2(m_ChatGridRect.rect.width, gridHeight + 30);
                    }
                }
            }
        }

    }
    /// <summary>
    /// 清空回话
    /// </summary>
    public void CleanGrid(Transform grid)
    {
        // Starts at 1, so the grid's first child is never touched. Old bubbles are only
        // deactivated, not destroyed.
        for (int i = 1; i < grid.childCount; i++)
        {
            grid.GetChild(i).gameObject.SetActiveExt(false);
        }
    }

    public override void StartListeners()
    {
        base.StartListeners();
        // Each listener added here is removed in RemoveListeners with the same event and handler,
        // and the two lists must stay paired.
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_CHAT_COMPLETE, OnChatComplete);
        GameDispatcher.AddEventListener<Proto_S2C_Chat_Broadcast_private_chat_info>(CSharpGameEvent.C2C_MESSAGE_CHAT, OnChat1);
        GameDispatcher.AddEventListener<ChatItem>(CSharpGameEvent.C2C_MESSAGE_SELF, OnVoiceSelf);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MESSAGE_CHAT_PANEL, onMail);
        
    }
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_CHAT_COMPLETE, OnChatComplete);
        GameDispatcher.RemoveEventListener<Proto_S2C_Chat_Broadcast_private_chat_info>(CSharpGameEvent.C2C_MESSAGE_CHAT, OnChat1);
        GameDispatcher.RemoveEventListener<ChatItem>(CSharpGameEvent.C2C_MESSAGE_SELF, OnVoiceSelf);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MESSAGE_CHAT_PANEL, onMail);
        
    }

    /// <summary>
    /// Relays C2C_MESSAGE_CHAT_PANEL to three further events. The mail button dispatches that event
    /// itself, so a mail click also arrives here while listeners are active.
    /// </summary>
    void onMail()
    {
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_KONGJIAN);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_FRIEND);
    }

    /// <summary>
    /// Adds a ready-made ChatItem with the same stacking as testSend and stores it under the
    /// current partner. Unlike testSend, it sends no request.
    /// </summary>
    private void OnVoiceSelf(ChatItem chat)
    {
        m_CurIndex++;
        GameObject itm = chat.GetChatItem(m_Item, m_PosY);
        itm.transform.SetParent(m_ChatGrid.transform, false);
        itm.SetActiveExt(true);
        m_PosY -= chat.Height;
        gridHeight += chat.Height;
        if (m_GridHeight < gridHeight)
        {
            m_ChatGridRect.sizeDelta = new Vector2(m_ChatGridRect.rect.width, gridHeight + 30);
        }
        //增加字典组
        DataEntry.newChatmodel.inDic(chat, m_CurId, m_CurName,m_curPhoto);

    }
    private void OnChat2()
    {
        SpriteManager.GetInstance().SetCachedImage(m_Mail, "mail2");
        m_isPerson = false;
    }
    private void OnChat1(Proto_S2C_Chat_Broadcast_private_chat_info param)
    {
        // A message from the current partner is shown at once and one pending entry is popped from
        // m_ChatStack. A message from anyone else only switches the mail icon to mail1 and sets
        // m_isPerson.
        if (param.send_roleid == m_CurId)
        {
            m_CurIndex++;
            ChatItem chat = new ChatItem(1, param.msg_content, 1, param.send_role_nick,param.send_roleid,param.photo_id,param.voice_id);
            GameObject itm = chat.GetChatItem(m_Item, m_PosY);
            itm.transform.SetParent(m_ChatGrid.transform, false);
            itm.SetActiveExt(true);
            m_PosY -= chat.Height;
            gridHeight += chat.Height;
            if (m_GridHeight < gridHeight)
            {
                m_ChatGridRect.sizeDelta = new Vector2(m_ChatGridRect.rect.width, gridHeight + 30);
            }
            DataEntry.newChatmodel.m_ChatStack.Pop();
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);
            
        }
        else
        {
            m_isPerson = true;
            SpriteManager.GetInstance().SetCachedImage(m_Mail, "mail1");
        }
    }
    private void OnChatComplete()
    {
        // If a partner is selected but the model does not know it, the partner is put first in
        // m_Index with an empty ChatVo. This gives InitLeft the m_DicChat entry it needs for every
        // listed id.
        if (m_CurId != 0)
        {
            if (!DataEntry.newChatmodel.m_DicChat.ContainsKey(m_CurId))
            {
                DataEntry.newChatmodel.m_Index.Insert(0, m_CurId);
                ChatVo chat = new ChatVo(new List<ChatItem>(), m_CurId, m_CurName, m_curPhoto);
                DataEntry.newChatmodel.m_DicChat.Add(m_CurId, chat);
            }
        }
        
        InitLeft();
    }
    /// <summary>
    /// 设置选中质感
    /// </summary>
    private void ItemButtonChange(int index)
    {
        int count = m_RoleGrid.transform.childCount;//多了一个index隐藏的节点索引0开始
        for (int i = 0; i < count; i++)
        {
            Transform node = m_RoleGrid.transform.GetChild(i);
            // Only the row at index gets the down look and every other child is set to normal, so
            // index must be a sibling index such as GetSiblingIndex returns.
            if (i == index)
            {
                node.Find("normal").gameObject.SetActiveExt(false);
                node.Find("down").gameObject.SetActiveExt(true);
            }
            else
            {
                node.Find("normal").gameObject.SetActiveExt(true);
                node.Find("down").gameObject.SetActiveExt(false);
            }
        }
    }

    #region 录音-改自游戏示例代码
    void OnTalkPress(GameObject target, BaseEventData evtData)
    {
        // The callbacks are hooked into PluginCBTool before recording starts, so the result
        // reaches TalkWordMessage and volume updates reach OnVolumeChange.
        SingletonMonoBehaviour<PluginCBTool>.Instance.talkWordMessageCallBack = TalkWordMessage;
        SingletonMonoBehaviour<PluginCBTool>.Instance.m_isAutoPlayTalk = true;
        SingletonMonoBehaviour<PluginCBTool>.Instance.onVolumeChange = OnVolumeChange;
        PluginTool.Instance.StartToRecordVoice();
    }

    /// <summary>
    /// 松开按钮时结束录音
    /// </summary>
    /// <param name="target"></param>
    /// <param name="evtData"></param>
    void OnTalkRelease(GameObject target, BaseEventData evtData)
    {
        PluginTool.Instance.StopTalk();
        // Only the volume callback is detached on release. The word-message callback stays set so
        // the finished recording can still be delivered.
        SingletonMonoBehaviour<PluginCBTool>.Instance.onVolumeChange = null;
    }

    /// <summary>
    /// 录音结束后回调
    /// </summary>
    void TalkWordMessage(string path, string msg, byte[] voice_content)
    {
        // Each byte is cast to sbyte for the request, so values above 127 become negative; for
        // example, 200 becomes -56.
        List<sbyte> Voice_content = new List<sbyte>();
        for (int i = 0; i < voice_content.Length; i++)
        {
            Voice_content.Add((sbyte)voice_content[i]);
        }

        // If the recognized text is rejected, nothing is sent, and that includes the voice data.
        if (StringFilterUtil.IsFilter(msg))
        {
            string test1 = StringFilterUtil.GetMsgByMessageID(1055);
            QuickTips.ShowRedQuickTips(test1);
        }
        else {
            ProtoRequest.ReqPrivateChat(m_CurId, msg, Voice_content);
        }
    }

    void OnVolumeChange(string volume)
    {
        // int.Parse throws on a non-integer volume string. The value is divided by 15, so 6 gives
        // 0.4.
        int vol = int.Parse(volume);
        float volNum = (vol / 15f);
    }

    private void VoiceLuaTimerCallBack()
    {
        // Stops and drops the timer if one is running, then ends recording the same way a button
        // release does.
        if (luaTimer != null)
        {
            luaTimer.StopTimer();
            luaTimer = null;
        }
        OnTalkRelease(null, null);
    }
    #endregion
}
