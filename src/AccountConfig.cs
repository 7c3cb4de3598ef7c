/*
 * Keeps per-device account settings in a grid owned by ConfigManager and reached through the
 * lazily created singleton Instance. Row 0 holds global values: the current account ID in column
 * 1, a shared first-login/number cell in column 2 and the resource version in column 3. Row 1
 * holds the column labels written by the constructor. Each later row is keyed by an account ID in
 * column 0. In this class only SetSelectServer creates such a row, so the per-account setters and
 * getters find nothing until it has run for the current account. Several columns pack lists into
 * one string using braces with '|' and ',' separators.
 */
using UnityEngine;

/// <summary>
/// 账号存储结构（账户，服务器IP）
/// </summary>
public class AccountConfig
{
    /// <summary>
    /// Reloaded from cell (0,1) at the start of each row-scanning method that uses it, so a value
    /// left over from an earlier call is never relied on.
    /// </summary>
    private string m_currentAccount; //当前账号
    private string m_serverIP;       //服务器IP
    public ConfigManager m_CM;       //cfg配置管理
    /// <summary>
    /// Reads of the key column go through this array, taken once in the constructor, while every
    /// write goes through m_CM.SetCell.
    /// </summary>
    private string[,] m_cells;       //表格的自动保存结构
    /// <summary>
    /// Only SetSelectServer sets and uses this: it holds the index of the first row whose key cell
    /// is empty, which is where a new account row is written.
    /// </summary>
    private int m_currentRow;        //当前账号所在表格的行数
    /// <summary>
    /// Built on the first access to Instance and reused for every later access.
    /// </summary>
    private static AccountConfig instance;

    /// <summary>
    /// Candidates for the loading screen text; RandLoadTip picks one of them with equal chance.
    /// </summary>
    public  string[] LoadTips = new string[]{"演员们正在穿上怪兽的服装",
                                             "油漆工在给进度条上色",
                                             "出去走走会发现外面的世界还没游戏好玩",
                                             "第一次加载会比较慢，慢到你在读完这句话后发现，依旧没有加载完",
                                             "换装才是本体，拯救世界什么的，等老夫找到条合适的裙子再说",
                                             "如果发现打不过对方，你需要多练练技术；如果老打不过对方，请联系客服保修",
                                             "服装分男女，并不是所有人都喜欢女装猛汉，所以自己在家试试就好",
                                             "双枪的机动性十分出众，出众到自己都不知道是怎么死的",
                                             "喷火器的近战效果优秀，当然躺的也很快",
                                             "火箭筒适合远距离作战，而且玩家心要大，要经得住对方近战玩家的嘲讽"};

    /// <summary>
    /// Grid for the account data; the label strings are written again on every construction.
    /// </summary>
    public AccountConfig()
    {
        m_CM = new ConfigManager("config", 15, 100);
        m_cells = m_CM.Cells;
        // Read before the header cells are written, so an existing saved account ID is kept rather
        // than overwritten.
        m_currentAccount = m_CM.GetCell(0, 1);

        m_CM.SetCell(0, 0, "currentAccount=");
        m_CM.SetCell(1, 0, "account");
        m_CM.SetCell(1, 1, "ServerID");
        m_CM.SetCell(1, 2, "Music");
        m_CM.SetCell(1, 3, "Sound");
        m_CM.SetCell(1, 4, "currentServer");
        m_CM.SetCell(1, 5, "currentID");
        m_CM.SetCell(1, 6, "currentPort");
        m_CM.SetCell(1, 7, "selectRole");  //最后一次进入游戏的角色
        m_CM.SetCell(1, 8, "ChatSet");
        m_CM.SetCell(1, 9, "VoiceSet");
        m_CM.SetCell(1, 10, "LoadingIndex");
        m_CM.SetCell(1, 11, "Version");
        m_CM.SetCell(1, 12, "ShotType");
        m_CM.SetCell(1, 13, "SetShotType");

        // With no saved account, the device identifier becomes the account key that every row
        // lookup uses.
        if (string.IsNullOrEmpty(m_currentAccount))
        {
            m_CM.SetCell(0, 1, GameConfig.deviceUniqueIdentifier);
            m_currentAccount = GameConfig.deviceUniqueIdentifier;
        }
    }

    /// <summary>
    /// Lazy singleton: the first get runs the constructor, which loads the grid and writes the
    /// headers; later gets return the same object.
    /// </summary>
    public static AccountConfig Instance
    {
        get
        {
            if (instance == null)
                instance = new AccountConfig();
            return instance;
        }
    }

	public static AccountConfig GetInstance()
	{
		return Instance;
	}

    #region 随机加载界面tip
    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so with 10 tips the index falls in
    /// 0..9 and always stays inside the array.
    /// </summary>
    public string RandLoadTip()
    {
        int length = LoadTips.Length;
        int index = UnityEngine.Random.Range(0, length);
        return LoadTips[index];
    }

    #endregion

    #region 设置是否初次登录
    /// <summary>
    /// Any non-empty value in cell (0,2) makes IsFirstLogin return false; the text "true" itself is
    /// never read back.
    /// </summary>
    public void SetFirstLogin()
    {
        m_CM.SetCell(0, 2, "true");
    }
    #endregion

    #region 设置资源版本版本
    public void SetResVersion(string version)
    {
        m_CM.SetCell(0, 3, version);
    }

    public string GetResVersion()
    {
        string t_version = m_CM.GetCell(0, 3);
        return t_version;
    }
    #endregion

    #region 设置筑池值
    /// <summary>
    /// Uses the same cell (0,2) as SetFirstLogin, so storing any number, even 0, also makes
    /// IsFirstLogin return false.
    /// </summary>
    public void SetNumFight(int value)
    {
        m_CM.SetCell(0, 2, value.ToString());
    }
    /// <summary>
    /// TryParse leaves value at 0 when the cell is empty or holds non-numeric text such as the
    /// "true" written by SetFirstLogin.
    /// </summary>
    public int GetNumFight()
    {
        int value = 0;
        int.TryParse(m_CM.GetCell(0, 2), out value);
        return value;
    }
    #endregion

    #region 获得是否第一次登录
    /// <summary>
    /// True only while cell (0,2) is empty, that is, before either SetFirstLogin or SetNumFight has
    /// run.
    /// </summary>
    public bool IsFirstLogin()
    {
        if (string.IsNullOrEmpty(m_CM.GetCell(0, 2)))
            return true;
        return false;
    }
    #endregion
    #region 当前账号
    /// <summary>
    /// Changing this changes which account row every row-scanning method reads and writes.
    /// </summary>
    public string currentAccountID
    {
        get { return m_CM.GetCell(0, 1); }
        set { m_CM.SetCell(0, 1, value); }
    }
    #endregion

    public void SetCurrentAccountID(string values)
    {
        m_CM.SetCell(0, 1, values);
    }

    #region 设置禁言状态
    /// <summary>
    /// Stores a per-role value in column 12 of the account row, formatted
    /// "{roleId,value|roleId,value}". For example, "{7,0|9,1}" with RoleId 9 and shut 2 becomes
    /// "{7,0|9,2}", and with RoleId 5 it becomes "{7,0|9,1|5,2}". Nothing is written if the account
    /// has no row yet.
    /// </summary>
    public void SetShutType(int shut)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                string shutstatus = m_CM.GetCell(i, 12);
                if (string.IsNullOrEmpty(shutstatus))
                {
                    // First entry for this account; unlike the other branches this one does not
                    // return, so the scan goes on through the remaining rows.
                    m_CM.SetCell(i, 12, "{" + DataEntry.roleModel.RoleId + "," + shut + "}");
                }
                else
                {
                    // "{7,0|9,1}" splits into "", "7,0|9,1" and "", so the list body is at index
                    // 1; text without both braces yields two or fewer pieces and is left
                    // untouched.
                    string[] temp1 = shutstatus.Split(new char[] { '{', '}' });
                    if (temp1.Length > 2)
                    {
                        string[] act1 = temp1[1].Split(new char[] { '|' });
                        int getid = -1;
                        if (act1.Length > 0)
                        {
                            for (int x = 0; x < act1.Length; x++)
                            {
                                string[] getact = act1[x].Split(new char[] { ',' });
                                // Stops at the first entry whose id matches the current role;
                                // int.Parse throws if an id field is not a number.
                                if (int.Parse(getact[0]) == DataEntry.roleModel.RoleId)
                                {
                                    getid = x; break;
                                } 
                            }

                            // The role has no entry yet, so a new "id,value" pair is appended
                            // after the existing list.
                            if (getid == -1)
                            {
                                string data = "{" + temp1[1] + "|" + DataEntry.roleModel.RoleId + "," + shut + "}";
                                m_CM.SetCell(i, 12, data);
                                return;
                            }
                            else
                            {
                                // Rebuilds the list in its original order, swapping in the new
                                // pair at position getid and keeping every other pair as it was.
                                string chongid = string.Empty;
                                string[] actionChange = new string[act1.Length];
                                string actions = string.Empty;
                                for (int m = 0; m < act1.Length; m++)
                                {
                                    if (m == getid)
                                    {
                                        chongid = DataEntry.roleModel.RoleId + "," + shut;
                                    }
                                    else
                                    {
                                        chongid = act1[m];
                                    }
                                    actionChange[m] = chongid;

                                }
                                for (int n = 0; n < act1.Length; n++)
                                {
                                    if (n == 0) {
                                        actions = actionChange[n];
                                    } else {
                                        actions = actions + "|" + actionChange[n];
                                    }
                                }
                                actions = "{" + actions + "}";
                                m_CM.SetCell(i, 12, actions);
                                return;
                            }
                        }
                        else
                        {
                            string[] temp2 = temp1[1].Split(new char[] { ',' });
                            if (int.Parse(temp2[0]) == DataEntry.roleModel.RoleId ) {
                                string actData = "{" + temp2[0] + "," + shut + "}";
                                m_CM.SetCell(i, 12, actData);
                                return;
                            }else{   
                                string data = "{" + temp1[1] + "|" + DataEntry.roleModel.RoleId + "," + shut + "}";
                                m_CM.SetCell(i, 12, data); 
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 设置射速状态
    /// <summary>
    /// Same storage scheme as SetShutType, but for column 13; GetShotType reads it back.
    /// </summary>
    public void SetShotType(int shut)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                string actionstatus = m_CM.GetCell(i, 13);
                if (string.IsNullOrEmpty(actionstatus))
                {
                    m_CM.SetCell(i, 13, "{" + DataEntry.roleModel.RoleId + "," + shut + "}");
                }
                else
                {
                    string[] temp1 = actionstatus.Split(new char[] { '{', '}' });
                    if (temp1.Length > 2)   
                    {
                        string[] act1 = temp1[1].Split(new char[] { '|' });
                        int getid = -1;
                        if (act1.Length > 0)
                        {
                            for (int x = 0; x < act1.Length; x++)
                            {
                                string[] getact = act1[x].Split(new char[] { ',' });
                                if (int.Parse(getact[0]) == DataEntry.roleModel.RoleId)
                                {
                                    getid = x; break;
                                }
                            }

                            if (getid == -1)
                            {
                                string data = "{" + temp1[1] + "|" + DataEntry.roleModel.RoleId + "," + shut + "}";
                                m_CM.SetCell(i, 13, data);
                                return;
                            }
                            else
                            {
                                string chongid = string.Empty;
                                string[] actionChange = new string[act1.Length];
                                string actions = string.Empty;
                                for (int m = 0; m < act1.Length; m++)
                                {
                                    if (m == getid)
                                    {
                                        chongid = DataEntry.roleModel.RoleId + "," + shut;
                                    }
                                    else
                                    {
                                        chongid = act1[m];
                                    }
                                    actionChange[m] = chongid;

                                }
                                for (int n = 0; n < act1.Length; n++)
                                {
                                    if (n == 0) {
                                        actions = actionChange[n];
                                    } else {
                                        actions = actions + "|" + actionChange[n];
                                    }
                                }
                                actions = "{" + actions + "}";
                                m_CM.SetCell(i, 13, actions);
                                return;
                            }
                        }
                        else
                        {    
                            string[] temp2 = temp1[1].Split(new char[] { ',' });
                            if (int.Parse(temp2[0]) == DataEntry.roleModel.RoleId ) {
                                string actData = "{" + temp2[0] + "," + shut + "}";
                                m_CM.SetCell(i, 13, actData);
                                return;
                            }else{   
                                string data = "{" + temp1[1] + "|" + DataEntry.roleModel.RoleId + "," + shut + "}";
                                m_CM.SetCell(i, 13, data); 
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
    
    #region 获取自动战斗状态
    /// <summary>
    /// Reads column 12 as written by SetShutType and returns the current role's value. It returns 0
    /// when the account has no row, the cell is empty or the role has no entry.
    /// </summary>
    public int GetShutType()
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                string status = m_CM.GetCell(i, 12);
                if (string.IsNullOrEmpty(status))
                {
                    return 0;
                }
                else
                {
                    string[] temp1 = status.Split(new char[] { '{', '}' });
                    if (temp1.Length > 2)
                    {
                        string[] act1 = temp1[1].Split(new char[] { '|' });
                        
                        if (act1.Length > 0)
                        {
                            for (int x = 0; x < act1.Length; x++)
                            {
                                string[] getact = act1[x].Split(new char[] { ',' });
                                if (int.Parse(getact[0]) == DataEntry.roleModel.RoleId)
                                {
                                    // int.Parse throws if the stored value is not a number.
                                    return int.Parse(getact[1]);
                                }
                            }
                        }
                        else
                        {    
                            string[] temp2 = temp1[1].Split(new char[] { ',' });
                            if (int.Parse(temp2[0]) == DataEntry.roleModel.RoleId ) {
                                return int.Parse(temp2[1]);
                            }

                            return 0;
                        }
                    }
                }
            }
        }
        return 0;
    }
    #endregion

    #region 获取射击状态
    /// <summary>
    /// Reads column 13 as written by SetShotType. Unlike GetShutType, the default here is 1,
    /// returned when the account row, the cell or the role's entry is missing.
    /// </summary>
    public int GetShotType()
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                string status = m_CM.GetCell(i, 13);
                if (string.IsNullOrEmpty(status))
                {
                    return 1;
                }
                else
                {
                    string[] temp1 = status.Split(new char[] { '{', '}' });
                    if (temp1.Length > 2)
                    {
                        string[] act1 = temp1[1].Split(new char[] { '|' });
                        
                        if (act1.Length > 0)
                        {
                            for (int x = 0; x < act1.Length; x++)
                            {
                                string[] getact = act1[x].Split(new char[] { ',' });
                                if (int.Parse(getact[0]) == DataEntry.roleModel.RoleId)
                                {
                                    return int.Parse(getact[1]);
                                }
                            }
                        }
                        else
                        {    
                            string[] temp2 = temp1[1].Split(new char[] { ',' });
                            if (int.Parse(temp2[0]) == DataEntry.roleModel.RoleId ) {
                                return int.Parse(temp2[1]);
                            }

                            return 1;
                        }
                    }
                }
            }
        }
        return 1;
    }
    #endregion


    #region 获得CurrentServer
    /// <summary>
    /// 获得CurrentServer
    /// </summary>
    public string[] GetCurrentServer()
    {
        // Returns four slots: [0] is the current account ID and [2] is the server ID stored in
        // column 5 by SetSelectServer. Slots [1] and [3] are always empty, and [2] stays empty if
        // the account has no row.
        string[] s = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
        s[0] = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            // There is no break, so if several rows carry the same key, the last one's value wins.
            if (string.Equals(s[0], m_cells[i, 0]))
            {
                s[2] = m_CM.GetCell(i, 5);
            }
        }
        return s;
    }
    #endregion

    #region 获得游戏声音设置 
    /// <summary>
    /// 获得游戏声音设置
    /// </summary>
    public string[] GetGameSetting()
    {
        // Returns music, sound, chat and voice flags, in that order, from columns 2, 3, 8 and 9.
        // Each flag defaults to "1" when its cell is empty or the account has no row.
        string[] flags = new string[4] { "1", "1", "1", "1" };
        string s = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(s, m_cells[i, 0]))
            {
                if (!string.IsNullOrEmpty(m_CM.GetCell(i, 2)))
                    flags[0] = m_CM.GetCell(i, 2);
                if (!string.IsNullOrEmpty(m_CM.GetCell(i, 3)))
                    flags[1] = m_CM.GetCell(i, 3);
                if (!string.IsNullOrEmpty(m_CM.GetCell(i, 8)))
                    flags[2] = m_CM.GetCell(i, 8);
                if (!string.IsNullOrEmpty(m_CM.GetCell(i, 9)))
                    flags[3] = m_CM.GetCell(i, 9);
            }
        }
        return flags;
    }
    #endregion

    #region 获得最后一次进入游戏的角色

    /// <summary>
    /// Column 7 holds pairs "server|role" separated by ','. For "{11|2,12|3}", asking for server 12
    /// returns 3. The result is 1 when there is no row, no cell or no entry for the server.
    /// </summary>
    public int GetLastSelectRole(int selectServerId)
    {
        string roleId = "1";
        string selectRoleAll = string.Empty;

        string s = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(s, m_cells[i, 0]))
            {
                selectRoleAll = m_CM.GetCell(i, 7);
                //如果没有存，默认为1
                if (string.IsNullOrEmpty(selectRoleAll))
                {
                    roleId = "1";
                }
                else
                {
                    //方案：把格子放在账户第n行，从第n行第7格开始读 {11|2,12|3}=>11服2号,12服3号
                    string[] rolelist = selectRoleAll.Split(new char[] { '{', '}' });
                    // Without a '{' or '}' the split gives a single piece and the default of 1 is
                    // kept.
                    if (rolelist.Length > 1)
                    {
                        string[] roles = rolelist[1].Split(new char[] { ',' });

                        for (int j = 0; j < roles.Length; j++)
                        {
                            string[] tempuser = roles[j].Split(new char[] { '|' });
                            // There is no break, so a later pair for the same server overrides an
                            // earlier one. SetSelectRole appends new pairs at the end, so the pair
                            // added last for a server is returned.
                            if (int.Parse(tempuser[0]) == selectServerId)
                            {
                                roleId = tempuser[1];
                            }
                        }

                    }
                }

            }
        }

        // int.Parse throws if the stored role field is not a number.
        return int.Parse(roleId);
    }

    #endregion

    #region 设置游戏声音
    /// <summary>
    /// 设置游戏声音
    /// </summary>
    /// <param name="gameSetInfo">音乐、音效、聊天、语音开关</param>
    public void SaveGameSetting(string[] gameSetInfo)
    {
        // Expects at least four entries in the same order GetGameSetting returns them; they are
        // written to columns 2, 3, 8 and 9 of the account row.
        string s = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(s, m_cells[i, 0]))
            {
                m_CM.SetCell(i, 2, gameSetInfo[0]);
                m_CM.SetCell(i, 3, gameSetInfo[1]);
                m_CM.SetCell(i, 8, gameSetInfo[2]);
                m_CM.SetCell(i, 9, gameSetInfo[3]);
            }
        }
    }
    #endregion

    #region 创建/选择区服时的设置
    /// <summary>
    /// Records in column 1 that the account has a role on this server, as a list like "{10,20,30}";
    /// HaveRole later looks IDs up in it.
    /// </summary>
    public void SetCreateRoleInfo(string currentServerID)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {   //当前账户已经有记录
                string data = m_CM.GetCell(i, 1);
                string wirtedata = string.Empty;
                //这里是格式{10,20,30}代表已经创建过的,玩家需要有对应游戏服的角色才存
                if (!string.IsNullOrEmpty(data))
                {
                    string[] temp = data.Split(new char[] { '{', '}' });
                    // The server ID is compared as a whole string, so an ID already listed causes
                    // no write; a non-empty cell without braces is also left unchanged.
                    if (temp.Length >= 2 && System.Array.IndexOf(temp[1].Split(new char[] { ',' }), currentServerID) < 0)
                    {
                        temp[1] += "," + currentServerID;
                        wirtedata = "{" + temp[1] + "}";
                        m_CM.SetCell(i, 1, wirtedata);
                        return;
                    }
                }
                else
                {
                    wirtedata = "{" + currentServerID + "}";
                    m_CM.SetCell(i, 1, wirtedata);
                    return;
                }
            }
        }
    }
    #endregion

    #region 选择服务器
    /// <summary>
    /// Stores the chosen server in column 5, adding a row for the account if none is found. This is
    /// the only place in this class where account rows are created.
    /// </summary>
    public void SetSelectServer(string currentServerID)
    {
        bool flag = false;
        m_currentAccount = m_CM.GetCell(0, 1);

        for (int i = 0; i < m_CM.Rows; i++)
        {
            // The scan ends at the first row with an empty key, so account rows must stay
            // contiguous; a row after a gap is never matched. With keys "currentAccount=",
            // "account" and "abc" in rows 0 to 2, a new account lands in row 3.
            if (string.IsNullOrEmpty(m_cells[i, 0]))
            {
                m_currentRow = i;
                break;
            }
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                flag = true;
                m_CM.SetCell(i, 5, currentServerID);
            }
        }

        //该账户之前没有登录过游戏
        if (!flag)
        {
            // The account was not found before the first empty row, so its key and server are
            // written into that empty row.
            m_CM.SetCell(m_currentRow, 0, m_currentAccount);
            m_CM.SetCell(m_currentRow, 5, currentServerID);
        }
    }
    #endregion

    #region 设置最后一次进入游戏的角色
    /// <summary>
    /// 设置最后一次进入游戏的角色
    /// </summary>
    /// <param name="selectServerId">当前游戏服ID</param>
    /// <param name="selectRole">选择的角色ID</param>
    public void SetSelectRole(int selectServerId ,int selectRole)
    {
        //选择的服务器ID
        m_currentAccount = m_CM.GetCell(0, 1);
        // Like SetSelectServer, this stops at the first empty key cell, so only rows before it can
        // match.
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.IsNullOrEmpty(m_cells[i, 0]))
            {
                break;
            }
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                string selectRoleAll = m_CM.GetCell(i, 7);
                // Pairs compare as whole strings, so "12|3" and "12|4" count as different entries
                // for the same server.
                string currentServer_selectRole = selectServerId + "|" + selectRole;
                //方案：把格子放在账户第n行，从第n行第7格开始读 {11|2,12|3}=>11服2号,12服3号
                if (string.IsNullOrEmpty(selectRoleAll))
                {
                    selectRoleAll = "{" + currentServer_selectRole + "}";
                    m_CM.SetCell(i, 7, selectRoleAll + "");
                    break;
                }
                else
                {
                    string[] rolelist = selectRoleAll.Split(new char[] { '{', '}' });
                    if (rolelist.Length > 1)
                    {
                        string[] roles = rolelist[1].Split(new char[] { ',' });
                        for (int j = 0; j < roles.Length; j++)
                        {
                            // The pair was not found by the last position, so it is appended at
                            // the end, where GetLastSelectRole will prefer it.
                            if (roles[j] != currentServer_selectRole)
                            {
                                if (j == roles.Length - 1)
                                {
                                    rolelist[1] += "," + currentServer_selectRole;
                                    string s = "{" + rolelist[1] + "}";
                                    m_CM.SetCell(i, 7, s);
                                    return;
                                }
                            }
                            else
                            {
                                // An existing pair is moved to the end. For
                                // ["11|2","12|3","13|1"], matching j=0 gives "12|3,13|1,11|2", and
                                // matching j=1 gives "11|2,13|1,12|3". This keeps the latest
                                // choice last.
                                rolelist[1] = string.Empty;
                                for (int k = 0; k < roles.Length; k++)
                                {
                                    // If the match is already the last entry, the order is already
                                    // correct and nothing is written.
                                    if (j == roles.Length - 1)
                                        return;
                                    if (j == 0 && k < roles.Length - 1)
                                    {
                                        rolelist[1] += roles[k + 1] + ",";
                                    }
                                    else if (j == 0 && k == roles.Length - 1)
                                    {
                                        rolelist[1] += roles[0];
                                    }
                                    if (j != 0)
                                    {
                                        if (k == 0)
                                        {
                                            rolelist[1] = roles[0] + ",";
                                        }
                                        else if (k != j && k == roles.Length - 1)
                                        {
                                            rolelist[1] += roles[k] + "," + roles[j];
                                        }
                                        else if (k != j)
                                        {
                                            rolelist[1] += roles[k] + ",";
                                        }
                                    }
                                }
                                selectRoleAll = "{" + rolelist[1] + "}";
                                m_CM.SetCell(i, 7, selectRoleAll + "");
                                return;
                            }
                        }
                    }
                    else
                    {
                        // A non-empty cell without braces is replaced by a new single-pair list.
                        selectRoleAll = "{" + currentServer_selectRole + "}";
                        m_CM.SetCell(i, 7, selectRoleAll + "");
                        break;
                    }
                }
            }
        }
    }
    #endregion

    #region 设置音乐和音效
    /// <summary>
    /// Updates the music flag in column 2 of the first row matching the current account. SetSound
    /// does the same with column 3.
    /// </summary>
    public void SetMusic(int musicFlag)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                m_CM.SetCell(i, 2, musicFlag.ToString());
                break;
            }
        }
    }

    public void SetSound(int soundFlag)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                m_CM.SetCell(i, 3, soundFlag.ToString());
                break;
            }
        }
    }
    #endregion

    #region 检查该账户是否被记录过
    /// <summary>
    /// Returns true when a row is keyed by the account held in cell (0,1).
    /// </summary>
    private bool Check(string currentAccount)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 该账号是否建立过角色
    /// <summary>
    /// True when the current account's column 1 list, split on braces and commas, contains exactly
    /// this server ID string, as recorded by SetCreateRoleInfo.
    /// </summary>
    public bool HaveRole(string currentServerID)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]) && System.Array.IndexOf(m_cells[i, 1].Split(new char[] { '{', '}', ',' }), currentServerID) >= 0)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 加载进度条动画索引
    /// <summary>
    /// Writes the loading animation index into column 10 of each row matching the current account.
    /// </summary>
    public void SetLoadIndex(int value)
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                m_CM.SetCell(i, 10, value.ToString());
            }
        }
    }

    /// <summary>
    /// Returns 0 when the account has no row or the cell is empty; int.Parse throws on non-numeric
    /// content.
    /// </summary>
    public int GetLoadIndex()
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                if (string.IsNullOrEmpty(m_CM.GetCell(i, 10))) 
                {
                    return 0;
                }
                return int.Parse(m_CM.GetCell(i, 10));
            }
        }
        return 0;
    }
    #endregion

    #region 获取或设置当前账号的版本
    /// <summary>
    /// Returns the first matching row's column 11, or null when the account has no row.
    /// </summary>
    public string GetVersion()
    {
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                string temp = m_CM.GetCell(i, 11);
                return temp;
            }
        }
        return null;
    }

    public void SetVersion(string pVersion)
    {
        // Every space is removed before storing, so "1. 2" is saved as "1.2".
        string version = pVersion.Replace(" ", string.Empty);
        m_currentAccount = m_CM.GetCell(0, 1);
        for (int i = 0; i < m_CM.Rows; i++)
        {
            if (string.Equals(m_currentAccount, m_cells[i, 0]))
            {
                m_CM.SetCell(i, 11, version + "");
            }
        }
    }

    #endregion

}
