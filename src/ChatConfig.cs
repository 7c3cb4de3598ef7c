/*
 * Stores chat history and recent private-chat contacts in a ConfigManager grid reached through the
 * lazily created singleton Instance. Row 0 holds labels, and each later row belongs to an account,
 * a role ID and a message type. Column 3 holds messages joined by '|', each with '^'-separated
 * fields whose first two are the sender role ID and a timestamp. Column 4 holds recent contacts
 * joined by '|', each "timestamp,roleId,name,head,lv,leagueName,photoId". The read methods drop
 * entries older than LIMIT_TIME and write the pruned list back, so reading also changes the stored
 * data.
 */
using System;
using System.Collections.Generic;
public class ChatConfig
{
    /// <summary>
    /// Message type of the rows that carry the recent-contact list in column 4.
    /// </summary>
    public readonly int PRIVATE_MSG = 1;
    /// <summary>
    /// Never assigned, so it keeps the int default of 0; GetRecendSysChatMsg matches rows of type
    /// 0.
    /// </summary>
    public readonly int SYSTEM_MSG;
    #region 属性
    public ConfigManager configManager;
    private string[,] m_cells;
    private static ChatConfig instance;
    /// <summary>
    /// Set only by AddRecentLinker; nothing in this class clears it.
    /// </summary>
    public bool is_recent = false;
    public int roleId;
    /// <summary>
    /// Age cut-off measured in the units returned by UtilsExtends.GetTimeStamp; an entry is kept
    /// only while now minus its timestamp is below this.
    /// </summary>
    private readonly double LIMIT_TIME = 172800; //限制时间
    /// <summary>
    /// The largest number of messages a read method returns; older matches are removed from the
    /// front of the list.
    /// </summary>
    private const int privateChatMsgNum = 30;
    #endregion

    #region 构造函数

    /// <summary>
    /// Row 0 is reserved for labels, which is why every scan in this class starts at row 1.
    /// </summary>
    public ChatConfig()
    {
        configManager = new ConfigManager("ChatConfig", 5, 100);
        m_cells = configManager.Cells;
        configManager.SetCell(0, 0, "AccountID");
        configManager.SetCell(0, 1, "RoleId");
        configManager.SetCell(0, 2, "MsgType");
        configManager.SetCell(0, 3, "MsgContext");
        configManager.SetCell(0, 4, "RecendLinker");
    }
    #endregion

    #region 引用
    public static ChatConfig Instance
    {
        get
        {
            if (instance == null)
                instance = new ChatConfig();

            return instance;
        }
    }

    public static ChatConfig GetInstance()
    {
        return Instance;
    }

    #endregion

    #region 	添加聊天消息
    /// <summary>
    /// Appends a message to the first row matching the current role and type, or starts a new row
    /// at the first empty row reached before a match. The account column is filled but is not used
    /// for matching. If the table has no matching or empty row, nothing is stored.
    /// </summary>
    public void AddChatMsg(int msgType, string paramMsg)
    {
        // ASCII spaces are replaced by the full-width ideographic space before storing.
        string param = paramMsg.Replace(" ", "　");      
        int roleId = DataEntry.roleModel.RoleId;

        // The scan stops at the first empty row, so rows must stay contiguous; a matching row
        // after a gap is never found, and a duplicate row would be created instead.
        for (int i = 1; i < configManager.Rows; i++)
        {
            string accountId = configManager.GetCell(i, 0);
            bool nonEmpty = string.IsNullOrEmpty(accountId);
            //只检查roleId和msg条目是否有相匹配的消息，如果没有的话，就设置新的条目
            if (nonEmpty == false)
            {
                string roleCell = configManager.GetCell(i, 1);
                string msgCell = configManager.GetCell(i, 2);
                // int.Parse throws if a stored role or type cell is not numeric.
                if (roleId == int.Parse(roleCell) && int.Parse(msgCell) == msgType)
                {
                    if (string.IsNullOrEmpty(configManager.GetCell(i, 3)))
                    {
                        configManager.SetCell(i, 3, param);
                    }
                    else
                    {
                        string chatmsg = configManager.GetCell(i, 3) + "|" + param;
                        configManager.SetCell(i, 3, chatmsg);
                    }
                    break;
                }
            }
            else
            {
                // A new row stores the content with no '|' in front; later messages are joined
                // after it.
                configManager.SetCell(i, 0, AccountConfig.Instance.currentAccountID);
                configManager.SetCell(i, 1, roleId.ToString());
                configManager.SetCell(i, 2, msgType.ToString());
                configManager.SetCell(i, 3, param);
                break;
            }
        }
    }
    #endregion

    #region 增加 最近联系人
	/// <summary>
	/// Only raises the is_recent flag; the roleId argument is not stored.
	/// </summary>
	public void AddRecentLinker(int roleId)
	{
		is_recent = true;
	}
    public void AddRecendLinker(int roleId, string name, int head, int lv, string leagueName, int photoId)
    {
        string roldIdStr = DataEntry.roleModel.RoleId.ToString();
        string paramMsg = UtilsExtends.GetTimeStamp() + "," + roleId + "," + name.Replace(" ", "　") + "," + head + "," + lv + "," + leagueName.Replace(" ", "　") + "," + photoId;
        for (int i = 1; i < configManager.Rows; i++)
        {
            bool nonEmpty = string.IsNullOrEmpty(m_cells[i, 0]);
            if (!nonEmpty)
            {
                if (string.Equals(roldIdStr, m_cells[i, 1]) && int.Parse(m_cells[i, 2]) == PRIVATE_MSG)
                {
                    // GetRecendLinker also rewrites column 4 with only the unexpired contacts, so
                    // the append below works on the pruned list.
                    List<string> linkers = GetRecendLinker();
                    string recentChats = string.Empty;
                    if (linkers != null && linkers.Count > 0)
                    {
                        for (int j = 0; j < linkers.Count; j++)
                        {
                            string[] message = linkers[j].Split(',');
                            int id = int.Parse(message[1]);
                            // A contact already listed is replaced in place by the new entry,
                            // which refreshes its timestamp and details without changing its
                            // position.
                            if(roleId == id)
                            {
                                 linkers[j] = paramMsg;
                                for (int k = 0; k < linkers.Count; k++)
                                {
                                    if (k == 0) {
                                        recentChats = linkers[k];
                                    } else {
                                        recentChats = recentChats + "|" + linkers[k];
                                    }
                                }
                                configManager.SetCell(i, 4, recentChats);
                                return;
                            }
                        }

                        // m_cells is read again here so the append follows the pruned list that
                        // GetRecendLinker just wrote.
                        string linkChange = m_cells[i, 4] + "|" + paramMsg;
                        configManager.SetCell(i, 4, linkChange); 
                        break;
                    }
                    else
                    {
                        // Reached when the list is null or every contact has expired. In that case
                        // GetRecendLinker wrote nothing, so the new contact replaces the whole old
                        // value.
                        configManager.SetCell(i, 4, paramMsg);
                    }
                    break;
                }
            }
            else
            {
                // No private-message row exists for this role, so one is created; its message
                // column is left unset.
                configManager.SetCell(i, 0, AccountConfig.Instance.currentAccountID);
                configManager.SetCell(i, 1, roldIdStr);
                configManager.SetCell(i, 2, PRIVATE_MSG + string.Empty);
                configManager.SetCell(i, 4, paramMsg);
                break;
            }
        }
    }
    #endregion

    #region 获取最近联系人
    /// <summary>
    /// Returns the current role's unexpired contacts from the first private-message row with a
    /// non-empty column 4. It writes that pruned list back when at least one contact remains. It
    /// returns null when no such row exists, and an empty list when every contact has expired.
    /// </summary>
    public List<string> GetRecendLinker()
    {
        string rendIdStr = DataEntry.roleModel.RoleId.ToString();
        long time = UtilsExtends.GetTimeStamp();
        List<string> limitChats = new List<string>();
        string recentChats = string.Empty;
        for (int i = 1; i < configManager.Rows; i++)
        {
            if (!string.IsNullOrEmpty(m_cells[i, 0]) && string.Equals(rendIdStr, m_cells[i, 1]) && int.Parse(m_cells[i, 2]) == PRIVATE_MSG)
            {
                string recent = m_cells[i, 4];
                if (!string.IsNullOrEmpty(recent))
                {
                    string[] chats = recent.Split('|');

                    for (int j = 0; j < chats.Length; j++)
                    {
                        string[] message = chats[j].Split(',');

                        // Entries with an empty timestamp field are skipped, and long.Parse throws
                        // on a non-numeric timestamp.
                        if (message[0] != string.Empty && (time - long.Parse(message[0])) < LIMIT_TIME)
                        {
                            limitChats.Add(chats[j]);
                            if (limitChats.Count == 1)
                            {
                                recentChats = chats[j];
                            }
                            else
                            {
                                recentChats = recentChats + "|" + chats[j];
                            }
                        }
                    }
                    // When every contact has expired the cell is not rewritten, so the expired
                    // text stays until AddRecendLinker overwrites it.
                    if (!string.IsNullOrEmpty(recentChats))
                    {
                        configManager.SetCell(i, 4, recentChats);
                    }

                    return limitChats;
                }
            }
        }

        // Callers must handle null, as AddRecendLinker does before reading Count.
        return null;
    }
    #endregion

    #region 获取最近系统聊天信息
    /// <summary>
    /// Same pruning as GetRecendChatMsg, but for rows of type SYSTEM_MSG. It returns at most the
    /// newest privateChatMsgNum messages, while the value written back keeps every unexpired one.
    /// </summary>
    public List<string> GetRecendSysChatMsg()
    {
        string rendIdStr = DataEntry.roleModel.RoleId.ToString();
        List<string> limitChats = new List<string>();
        long time = UtilsExtends.GetTimeStamp();
        string recentChats = string.Empty;
        for (int i = 1; i < configManager.Rows; i++)
        {
            if (!string.IsNullOrEmpty(m_cells[i, 0]) && string.Equals(rendIdStr, m_cells[i, 1]) && int.Parse(m_cells[i, 2]) == SYSTEM_MSG)
            {
                string chats = m_cells[i, 3];
                if (!string.IsNullOrEmpty(chats))
                {
                    string[] datas = chats.Split('|');

                    for (int j = 0; j < datas.Length; j++)
                    {
                        // Only entries with at least five '^' fields and a timestamp in field 1
                        // within LIMIT_TIME are kept; shorter entries are dropped from the
                        // rewritten cell.
                        string[] message = datas[j].Split('^');
                        //从存储的时间开始比较
                        if (message.Length >= 5 && (time - long.Parse(message[1])) < LIMIT_TIME)
                        {
                            // Once the list holds 30 items, each new match removes the oldest, so
                            // the last 30 matching entries are returned in stored order.
                            if (limitChats.Count >= privateChatMsgNum)
                            {
                                limitChats.RemoveAt(0);
                                limitChats.Add(datas[j]);
                            }
                            else
                            {
                                limitChats.Add(datas[j]);
                            }

                            if (limitChats.Count == 1)
                            {
                                recentChats = datas[j];
                            }
                            else
                            {
                                recentChats = recentChats + "|" + datas[j];
                            }
                        }
                    }
                    // Nothing is written when no entry passes the filter, so a cell holding only
                    // old entries keeps them.
                    if (!string.IsNullOrEmpty(recentChats))
                    {
                        configManager.SetCell(i, 3, recentChats);
                    }

                    return limitChats;
                }
            }
        }

        return null;
    }

    #endregion

    #region 获取最近聊天信息
    /// <summary>
    /// Prunes the current role's messages of the given type by age and format and writes them back.
    /// It returns up to the newest 30 messages whose sender field matches the roleId argument. It
    /// returns null when no row with messages exists, and an empty list when none match.
    /// </summary>
    public List<string> GetRecendChatMsg(int msgType, int roleId)
    {
        string rendIdStr = DataEntry.roleModel.RoleId.ToString();
        long time = UtilsExtends.GetTimeStamp();
        List<string> results = new List<string>();
        List<string> roleIds = new List<string>();
        string recentChats = string.Empty;
        for (int i = 1; i < configManager.Rows; i++)
        {
            if (!string.IsNullOrEmpty(m_cells[i, 0]) && string.Equals(rendIdStr, m_cells[i, 1]) && int.Parse(m_cells[i, 2]) == msgType)
            {
                string chats = m_cells[i, 3];
                if (!string.IsNullOrEmpty(chats))
                {
                    string[] datas = chats.Split('|');

                    for (int j = 0; j < datas.Length; j++)
                    {
                        string[] message = datas[j].Split('^');
                        //从存储的时间开始比较
                        if (message.Length >= 5 && (time - long.Parse(message[1])) < LIMIT_TIME)
                        {
                            if (results.Count >= privateChatMsgNum)
                            {
                                results.RemoveAt(0);
                                results.Add(datas[j]);
                            }
                            else
                            {
                                results.Add(datas[j]);
                            }

                            if (results.Count == 1)
                            {
                                recentChats = datas[j];
                            }
                            else
                            {
                                recentChats = recentChats + "|" + datas[j];
                            }
                            // Convert.ToInt64 throws on a non-numeric sender field.
                            if (Convert.ToInt64(message[0]) == roleId)
                            {
                                if (roleIds.Count >= privateChatMsgNum)
                                {
                                    roleIds.RemoveAt(0);
                                    roleIds.Add(datas[j]);
                                }
                                else
                                {
                                    roleIds.Add(datas[j]);
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(recentChats))
                    {
                        configManager.SetCell(i, 3, recentChats);
                    }

                    return roleIds;
                }
            }
        }
        return null;
    }

    #endregion

    #region 删除 最近的联系人
    /// <summary>
    /// 删除最近的联系人
    /// </summary>
    /// <param name="roleId"></param>
    public void DelRecendLinker(int roleId)
    {
        // Rewrites column 4 of every row of the current role, of any message type, keeping only
        // contacts whose id field differs from roleId. The cell is written even when the result is
        // empty.
        string rendIdStr = DataEntry.roleModel.RoleId.ToString();
        List<string> limitChats = new List<string>();
        string recentChats = string.Empty;
        for (int i = 1; i < configManager.Rows; i++)
        {
            if (!string.IsNullOrEmpty(m_cells[i, 0]) && string.Equals(rendIdStr, m_cells[i, 1]))
            {
                string recent = m_cells[i, 4];
                if (!string.IsNullOrEmpty(recent))
                {
                    string[] chats = recent.Split('|');

                    for (int j = 0; j < chats.Length; j++)
                    {
                        // Empty pieces, such as those from a leading '|', are skipped before
                        // parsing, because message[1] would not exist for them.
                        if (chats[j] == string.Empty) continue;
                        string[] message = chats[j].Split(',');

                        if (roleId != int.Parse(message[1]))
                        {
                            limitChats.Add(chats[j]);
                            if (limitChats.Count == 1)
                            {
                                recentChats = chats[j];
                            }
                            else
                            {
                                recentChats = recentChats + "|" + chats[j];
                            }
                        }
                    }
                    configManager.SetCell(i, 4, recentChats);
                }
            }
        }
    }
    #endregion

    #region 删除聊天信息
    //删除系统聊天信息
    public void DelSysChatMsg(int msgType)
    {
        // Clears column 3 of every row for the current role with this message type; contacts in
        // column 4 are kept.
        string rendIdStr = DataEntry.roleModel.RoleId.ToString();
        for (int i = 1; i < configManager.Rows; i++)
        {

            if (!string.IsNullOrEmpty(m_cells[i, 0]) && string.Equals(rendIdStr, m_cells[i, 1]) && int.Parse(m_cells[i, 2]) == msgType)
            {
                configManager.SetCell(i, 3, string.Empty);
            }
        }
    }

    /// <summary>
    /// Removes the messages sent by roleId from the current role's rows of this type, and also
    /// drops expired or malformed entries. The rebuilt list is written even when empty.
    /// </summary>
    public void DelChatMsg(int msgType, int roleId)
    {
        string rendIdStr = DataEntry.roleModel.RoleId.ToString();
        long time = UtilsExtends.GetTimeStamp();
        string recentChats = string.Empty;
        List<string> results = new List<string>();
        for (int i = 1; i < configManager.Rows; i++)
        {
            if (!string.IsNullOrEmpty(m_cells[i, 0]) && string.Equals(rendIdStr, m_cells[i, 1]) && int.Parse(m_cells[i, 2]) == msgType)
            {
                string chats = m_cells[i, 3];
                if (!string.IsNullOrEmpty(chats))
                {
                    string[] datas = chats.Split('|');
                    for (int j = 0; j < datas.Length; j++)
                    {
                        string[] message = datas[j].Split('^');
                        // A message is kept only if it has at least five fields, is within
                        // LIMIT_TIME and has a sender field different from roleId.
                        if (message.Length >= 5 && (time - long.Parse(message[1])) < LIMIT_TIME && Convert.ToInt64(message[0]) != roleId)
                        {
                            results.Add(datas[j]);
                            if (results.Count == 1)
                            {
                                recentChats = datas[j];
                            }
                            else
                            {
                                recentChats = recentChats + "|" + datas[j];
                            }
                        }
                    }

                    configManager.SetCell(i, 3, recentChats);
                }
            }
        }
    }
    #endregion  

}
