/*
 * Static constants shared across the UI. FNChannel holds four mutable flags that start false and a
 * set of read-only channel code strings. PanelConst holds panel names, default UI texts and a
 * number that ChatItem XORs with role ids. It also holds a name-to-id table that GetPanelId fills
 * on its first call and then answers from, returning 0 for any name it lacks.
 */
using System.Collections.Generic;
using UnityEngine;

public static class FNChannel
{
    public static bool 屏蔽QQ群 = false;

    public static bool 屏蔽分享 = false;

    public static bool 屏蔽手机绑定 = false;

    public static bool 屏蔽客服 = false;

    

    /// <summary>
    /// These codes are strings, so compare them with string equality rather than as numbers.
    /// </summary>
    public static readonly string STORE_360 = "7606";

    public static readonly string 青柠檬助手 = "4648";

    public static readonly string 触手SDK = "7578";

    public static readonly string OPPO = "8090";

    public static readonly string 华为 = "7682";

    public static readonly string 联想 = "7768";

    public static readonly string 酷派 = "7770";
}

public static class PanelConst
{


    /// <summary>
    /// These are mutable static fields rather than const; GetPanelId keys its table by their values
    /// at its first call, so reassigning one later leaves the table on the old name.
    /// </summary>
    public static string LOGIN_PANEL = "UGUILoginPanel";
    public static string ROLESELECT_PANEL = "UGUIRoleSelectPanel";
    public static string BATTLE_PANEL = "UGUIBattlePanel";
    public static string RESULT_PANEL = "UGUIResultPanel";
    public static string FRIEND_PANEL = "UGUIFriendPanel";
    public static string KONGJIAN_PANEL = "UGUIKongjianPanel";
    public static string GUIDE_PANEL = "UGUIGuidePanel";
    public static string DANTIP_PANEL = "UGUIDanTipPanel";
    public static string CHAT_PANEL = "UGUIChat";
    public static string HEAD_PANEL = "UGUIHead";
    public static string GONGGAO_PANEL = "UGUIGongGao";
    public static string RANK_PANEL = "UGUIRankPanel";
    public static string STORE_PANEL = "UGUIStorePanel";
    public static string SET_PANEL = "ConfigPanel";
    public static string OBSERVER_PANEL = "UGUIWatchPanel";
    public static string DAN_UP = "UGUIDanUp";
    public static string TEAM_PANEL = "UGUITeamPanel";
    public static string GROUP_PANEL = "UGUIGroupPanel";
    public static string MATCH_PANEL = "UGUIMatchPanel";
    public static string MATCH_SELECT = "UGUIMatchSelect";
    public static string MATCH_LOADING = "UGUIMatchLoading";
    /// <summary>
    /// Concatenated once when PanelConst's static fields are initialized, so later changes to
    /// URL.localCachePath do not reach it.
    /// </summary>
    public static string XML_PATH = URL.localCachePath + "chat.xml";

    public static string DEFAUT_SIGN = "玩家还没有留下签名哦";
    public static string DEFAUT_SIGNTIP = "(个人签名最多15个字)";
    public static string DEFAUT_SEARCH = "请输入玩家编号查询";
    public static int DEFAUT_INT = 9572374;

    /// <summary>
    /// Filled by GetPanelId the first time it is called while the dictionary is empty.
    /// </summary>
    public static Dictionary<string, int> PANE_DIC = new Dictionary<string, int>();//存储每个面板的Id

    public static int GetPanelId(string str)
    {
        if (PANE_DIC.Count == 0)
        {
            PANE_DIC.Add(LOGIN_PANEL, 1001);
            PANE_DIC.Add(ROLESELECT_PANEL, 1002);
            PANE_DIC.Add(BATTLE_PANEL, 1003);
            PANE_DIC.Add(RESULT_PANEL, 1004);
            PANE_DIC.Add(KONGJIAN_PANEL, 1005);
            PANE_DIC.Add(FRIEND_PANEL, 1006);
            PANE_DIC.Add(GUIDE_PANEL, 1007);
            PANE_DIC.Add(DANTIP_PANEL, 1008);
            PANE_DIC.Add(CHAT_PANEL, 1009);
            PANE_DIC.Add(HEAD_PANEL, 1010);
            PANE_DIC.Add(GONGGAO_PANEL, 1011);
            PANE_DIC.Add(RANK_PANEL, 1012);
            PANE_DIC.Add(STORE_PANEL, 1013);
            PANE_DIC.Add("UGUISetPanel", 1014);
            PANE_DIC.Add(TEAM_PANEL, 1015);
            PANE_DIC.Add(GROUP_PANEL, 1016);
            PANE_DIC.Add(MATCH_PANEL, 10017);
            PANE_DIC.Add(MATCH_SELECT, 10018);
            PANE_DIC.Add(MATCH_LOADING, 10019);
        }
        int panelId;
        // Unknown names fall through to 0: GetPanelId(CHAT_PANEL) returns 1009, while
        // GetPanelId(DAN_UP) returns 0.
        if (PANE_DIC.TryGetValue(str, out panelId))
        {
            return panelId;
        }
        else
        {
            return 0;
        }
    }
}
