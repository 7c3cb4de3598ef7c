/*
 * Drives a four-tab leaderboard panel: a daily and a historical ranking sit under an expandable
 * first header, next to two other rankings drawn by show3 and show4. A tab click resets the tab
 * highlights and hides the 50 reusable grid rows. It then either asks the server for that ranking
 * or, if the last request for it is under three minutes old, redraws from lists already held in
 * DataEntry.rankModel. Server replies arrive as C2C_RANK events carrying the sort type, and onRank
 * routes each one to the matching showN method. Every showN fills the player's own row through
 * showSelfInfo, fills one grid row per list entry, wires the profile and follow buttons, and turns
 * off the loading mask that the request step turned on. startUp clears all request timestamps, so
 * each opening of the panel fetches the daily ranking afresh.
 */
using System;
using System.Collections.Generic;
using Engine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every method reads UI references that InitPanel caches, so InitPanel must have run before
/// startUp or any click reaches this panel.
/// </summary>
public class RankPanel : BasePanel
{
    private Button m_Close;
    /// <summary>
    /// Parent of the left-hand tab column; it is looked up in InitPanel but none of the methods
    /// shown here read it.
    /// </summary>
    private GameObject m_leftGride;
    private Button m_1;
    private Button m_1_1;
    private Button m_1_2;
    private Button m_2;
    private Button m_3;
    /// <summary>
    /// Rows holding the two sub-tab buttons (m_1_1, m_1_2) under the first header; the m_1 handler
    /// shows or hides both together.
    /// </summary>
    private GameObject m_child1;
    private GameObject m_child2;
    /// <summary>
    /// Each tab button owns a "normal" and a "down" child, and after disbtn plus a click exactly
    /// one of the pair is active; an active "down" marks the selected tab, which is how the click
    /// handlers detect and ignore a repeat tap.
    /// </summary>
    private GameObject m_2_normal;
    private GameObject m_2_down;
    private GameObject m_3_normal;
    private GameObject m_3_down;
    private GameObject m_1_1_normal;
    private GameObject m_1_1_down;
    private GameObject m_1_2_normal;
    private GameObject m_1_2_down;
    /// <summary>
    /// Parent of the row objects named "1" through "50"; those same rows are reused for all four
    /// rankings, with hideItem and the showN methods deciding which are visible.
    /// </summary>
    private GameObject m_Grid;
    private Text m_BtInfo;
    /// <summary>
    /// The player's own row, drawn by showSelfInfo and hidden while a tab switch is in progress.
    /// </summary>
    private GameObject m_self;
    /// <summary>
    /// Shown only while the daily tab is selected; show1 fills it from DataEntry.rankModel.time.
    /// </summary>
    private Text m_Time;
    /// <summary>
    /// Time of the last server request for each ranking: dt1 daily, dt2 history, dt3 the m_2 tab,
    /// dt4 the m_3 tab. default(DateTime) means no request since the last startUp.
    /// </summary>
    private DateTime dt1;
    private DateTime dt2;
    private DateTime dt3;
    private DateTime dt4;
    /// <summary>
    /// Backing field for the lazily created singleton.
    /// </summary>
    static RankPanel instance;
    public RankPanel()
    {
        // base_name identifies this panel to BasePanel as PanelConst.RANK_PANEL.
        this.base_name = PanelConst.RANK_PANEL;
    }
    /// <summary>
    /// Creates the panel on first access and returns that same object on every later access.
    /// </summary>
    public static RankPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RankPanel();
            }
            return instance;
        }
    }
    /// <summary>
    /// Caches every widget by its fixed path under the panel root, so renaming or moving any of
    /// these objects in the prefab makes the matching Find return null and the chained call throw.
    /// </summary>
    public override void InitPanel(RectTransform uiSprite)
    {
        base.InitPanel(uiSprite);
        m_Close = uiSprite.transform.Find("panel/btnClose").GetComponent<Button>();
        m_1 = uiSprite.transform.Find("panel/left/list/grid/1/btn").GetComponent<Button>();
        m_2 = uiSprite.transform.Find("panel/left/list/grid/2/btn").GetComponent<Button>();
        m_3 = uiSprite.transform.Find("panel/left/list/grid/3/btn").GetComponent<Button>();
        m_1_1 = uiSprite.transform.Find("panel/left/list/grid/child1/btn").GetComponent<Button>();
        m_1_2 = uiSprite.transform.Find("panel/left/list/grid/child2/btn").GetComponent<Button>();
        m_leftGride = uiSprite.transform.Find("panel/left/list/grid").gameObject;
        m_Grid = uiSprite.transform.Find("panel/list/grid").gameObject;
        m_2_normal = m_2.transform.Find("normal").gameObject;
        m_2_down = m_2.transform.Find("down").gameObject;
        m_3_normal = m_3.transform.Find("normal").gameObject;
        m_3_down = m_3.transform.Find("down").gameObject;
        m_1_1_normal = m_1_1.transform.Find("normal").gameObject;
        m_1_1_down = m_1_1.transform.Find("down").gameObject;
        m_1_2_normal = m_1_2.transform.Find("normal").gameObject;
        m_1_2_down = m_1_2.transform.Find("down").gameObject;
        m_child1 = uiSprite.transform.Find("panel/left/list/grid/child1").gameObject;
        m_child2 = uiSprite.transform.Find("panel/left/list/grid/child2").gameObject;
        m_BtInfo = uiSprite.transform.Find("panel/biaoti/info").GetComponent<Text>();
        m_self = uiSprite.transform.Find("panel/self").gameObject;
        // The own-row cup icon starts hidden and gets its "cup" sprite once here; showSelfInfo
        // later only toggles its visibility per tab.
        m_self.transform.Find("cupIcon").gameObject.SetActiveExt(false);
        SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("cupIcon").GetComponent<Image>(), "cup");
        // The 50 grid rows get their cup sprite once at init, so the showN methods only need to
        // show or hide it.
        addIcon();
        SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("cup").GetComponent<Image>(), "dierming");
        m_Time = uiSprite.transform.Find("panel/time").GetComponent<Text>();
        addClick();
    }
    /// <summary>
    /// Registers the close and tab handlers once; the tab handlers share one pattern: ignore a tap
    /// on the selected tab, highlight the tapped tab, hide all rows, then fetch or redraw.
    /// </summary>
    private void addClick()
    {
        m_Close.onClick.AddListener(delegate ()
        {
            this.ClosePanel();
        });
        // The first header only expands or collapses its two sub-tabs; it neither loads data nor
        // changes the selection.
        m_1.onClick.AddListener(delegate ()
        {
            if (m_child1.activeSelf)
            {
                m_child1.SetActiveExt(false);
                m_child2.SetActiveExt(false);
            }
            else
            {
                m_child1.SetActiveExt(true);
                m_child2.SetActiveExt(true);
            }
        });
        m_2.onClick.AddListener(delegate ()
        {
            // Tapping the already selected tab does nothing, which avoids a second request or a
            // needless redraw.
            if (m_2_down.activeSelf)
                return;
            // The own row stays hidden until showSelfInfo reactivates it, either right away from
            // cache or when the server reply reaches onRank.
            m_self.SetActiveExt(false);
            // disbtn puts all four tabs back to normal so that only the tapped tab is shown as
            // down after the next two lines.
            disbtn();
            m_2_down.SetActiveExt(true);
            m_2_normal.SetActiveExt(false);
            // Rows are hidden before new data arrives so entries from a longer previous list do
            // not stay on screen.
            hideItem();
            // Fetch on first use, or when the last fetch is more than three minutes old; otherwise
            // redraw from the cached list. Example: a request 2 minutes ago gives TotalMinutes 2,
            // which is not above 3, so show3 runs at once; at 4 minutes a new RANK_SORT_CUP
            // request goes out and the mask stays up until the reply.
            if (dt3.Equals(default(DateTime)))
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_CUP);
                // The timestamp is set when the request is sent, not when its reply arrives, so a
                // further tap within three minutes redraws whatever the model holds at that time.
                dt3 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }
            else if ((DateTime.Now - dt3).TotalMinutes > 3)
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_CUP);
                dt3 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }else{
                // The cached branch draws with show3, the same method onRank calls for a
                // RANK_SORT_CUP reply, so both paths show this tab's data the same way.
                show3();
            }
            // The update time label belongs to the daily ranking only, so it is hidden on this
            // tab.
            m_Time.gameObject.SetActiveExt(false);
        });
        // Same pattern as the m_2 handler, using dt4, RANK_SORT_FANS and show4.
        m_3.onClick.AddListener(delegate ()
        {
            if (m_3_down.activeSelf)
                return;
            m_self.SetActiveExt(false);
            disbtn();
            m_3_down.SetActiveExt(true);
            m_3_normal.SetActiveExt(false);
            hideItem();
            if (dt4.Equals(default(DateTime)))
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_FANS);
                dt4 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }
            else if ((DateTime.Now - dt4).TotalMinutes > 3)
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_FANS);
                DataEntry.roleModel.ShowLoadingMask(true);
                dt4 = DateTime.Now;
            }else{
                show4();
            }
            m_Time.gameObject.SetActiveExt(false);
        });
        // Daily sub-tab: same pattern with dt1, RANK_SORT_DAY and show1; it is the only tab that
        // shows m_Time.
        m_1_1.onClick.AddListener(delegate ()
        {
            if (m_1_1_down.activeSelf)
                return;
            m_self.SetActiveExt(false);
            disbtn();
            m_1_1_down.SetActiveExt(true);
            m_1_1_normal.SetActiveExt(false);
            hideItem();
            if (dt1.Equals(default(DateTime)))
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_DAY);
                dt1 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }
            else if ((DateTime.Now - dt1).TotalMinutes > 3)
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_DAY);
                dt1 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }
            else
            {
                show1();
            }
            m_Time.gameObject.SetActiveExt(true);
        });
        // History sub-tab: same pattern with dt2, RANK_SORT_HISTORY and show2.
        m_1_2.onClick.AddListener(delegate ()
        {
            if (m_1_2_down.activeSelf)
                return;
            m_self.SetActiveExt(false);
            disbtn();
            m_1_2_down.SetActiveExt(true);
            m_1_2_normal.SetActiveExt(false);
            hideItem();
            if (dt2.Equals(default(DateTime)))
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_HISTORY);
                dt2 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }
            else if ((DateTime.Now - dt2).TotalMinutes > 3)
            {
                ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_HISTORY);
                dt2 = DateTime.Now;
                DataEntry.roleModel.ShowLoadingMask(true);
            }else{
                show2();
            }
            m_Time.gameObject.SetActiveExt(false);
        });
    }
    /// <summary>
    /// Resets every tab to its normal look; callers then switch on the "down" child of the one tab
    /// they select.
    /// </summary>
    private void disbtn()
    {
        m_2_normal.SetActiveExt(true);
        m_2_down.SetActiveExt(false);
        m_3_normal.SetActiveExt(true);
        m_3_down.SetActiveExt(false);
        m_1_1_normal.SetActiveExt(true);
        m_1_1_down.SetActiveExt(false);
        m_1_2_normal.SetActiveExt(true);
        m_1_2_down.SetActiveExt(false);
    }
    /// <summary>
    /// Runs each time the panel opens: forgets all cached request times, hides the previous
    /// contents, requests the daily ranking and selects the daily sub-tab with the first header
    /// expanded.
    /// </summary>
    public override void startUp(object obj = null)
    {
        // Clearing the timestamps forces a fresh server request for each ranking the first time it
        // is viewed after opening.
        dt1 = default(DateTime);
        dt2 = default(DateTime);
        dt3 = default(DateTime);
        dt4 = default(DateTime);
        base.startUp(obj);
        m_self.SetActiveExt(false);
        hideItem();
        // The timestamps were just reset, so the first branch is the one taken here; the later
        // branches repeat the tab-handler pattern.
        if (dt1.Equals(default(DateTime)))
        {
            ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_DAY);
            dt1 = DateTime.Now;
            DataEntry.roleModel.ShowLoadingMask(true);
        } else if ((DateTime.Now - dt1).TotalMinutes > 3) {
            ProtoRequest.GetRankInfo((int)RANK_SORT_TYPE.RANK_SORT_DAY);
            dt1 = DateTime.Now;
            DataEntry.roleModel.ShowLoadingMask(true);
        }else{
            show1();
        }
        m_Time.gameObject.SetActiveExt(true);
        // Highlight state is set after the request: all tabs go normal, then the daily sub-tab is
        // switched to down so a tap on it is ignored until another tab is chosen.
        disbtn();
        m_child1.SetActiveExt(true);
        m_child2.SetActiveExt(true);
        m_1_1_normal.SetActiveExt(false);
        m_1_1_down.SetActiveExt(true);
        m_1_2_normal.SetActiveExt(true);
        m_1_2_down.SetActiveExt(false);
    }

    public override void StartListeners()
    {
        base.StartListeners();
        // onRank must be registered while the panel is listening, or replies to the requests sent
        // by startUp and the tab handlers would never be drawn and the loading mask would stay on.
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_RANK, onRank);
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        // Removes the same handler instance that StartListeners added.
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_RANK, onRank);
    }
    /// <summary>
    /// Maps the sort type carried by the C2C_RANK event to its drawing method; any other value is
    /// ignored, and in that case the loading mask is left as it is.
    /// </summary>
    void onRank(int param)
    {
        switch (param)
        {
            case (int)RANK_SORT_TYPE.RANK_SORT_DAY://当日
                show1();
                break;
            case (int)RANK_SORT_TYPE.RANK_SORT_HISTORY://历史
                show2();
                break;
            case (int)RANK_SORT_TYPE.RANK_SORT_CUP:
                show3();
                break;
            case (int)RANK_SORT_TYPE.RANK_SORT_FANS:
                show4();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Hides the fixed set of rows named "1" to "50"; each showN turns back on only the first
    /// m_list.Count of them.
    /// </summary>
    void hideItem(){
        for (int i = 1; i <= 50;i++ ){
            m_Grid.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
        }
    }
    /// <summary>
    /// Rows are looked up by the path "&lt;row number&gt;/cupIcon", for example "7/cupIcon" for the
    /// seventh row.
    /// </summary>
    void addIcon(){
        for (int i = 1; i <= 50; i++)
        {
            SpriteManager.GetInstance().SetCachedImage(m_Grid.transform.Find(i + "/cupIcon").GetComponent<Image>(), "cup");
        }
    }
    /// <summary>
    /// Draws the daily ranking from DataEntry.rankModel.m_list1 into the grid, list entry i going
    /// to row i+1, with rank, nickname, change arrow, dan, cups, position, sex, avatar and follow
    /// buttons.
    /// </summary>
    void show1()
    {
        // The own row is filled first so it is visible again even when the list is empty.
        showSelfInfo(1);
        m_Time.text=DataEntry.rankModel.time;
        List<Proto_rankplayerinfo> m_list = DataEntry.rankModel.m_list1;
        m_BtInfo.text = "段位";
        for (int i = 0; i < m_list.Count; i++)
        {
            // A per-iteration copy of i, so each button closure keeps its own row's index rather
            // than the loop's final value.
            int index=i;
            Transform item=m_Grid.transform.Find((i+1).ToString());
            item.gameObject.SetActiveExt(true);
            string nick = m_list[i].nick;
            // An empty or null nickname is replaced by the role ID XORed with
            // PanelConst.DEFAUT_INT, written as uppercase hexadecimal; a result of 255, for
            // example, shows as "FF".
            if (string.IsNullOrEmpty(nick))
            {
                nick = (m_list[i].roleID ^ PanelConst.DEFAUT_INT).ToString("X");
            }
            else
            {
                nick = m_list[i].nick;
            }
            // rankingUp selects the arrow: positive shows "up" with the value, negative shows
            // "down" with its absolute value, so -3 shows a down arrow with "3", and zero shows
            // neither.
            if (m_list[i].rankingUp > 0)
            {
                item.Find("up").gameObject.SetActiveExt(true);
                item.Find("down").gameObject.SetActiveExt(false);
                item.Find("up/text").GetComponent<Text>().text = m_list[i].rankingUp.ToString();
            } else if (m_list[i].rankingUp < 0) {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(true);
                item.Find("down/text").GetComponent<Text>().text = Mathf.Abs(m_list[i].rankingUp).ToString();
            }else{
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(false);
            }
            Button btn = item.Find("btn").GetComponent<Button>();
            // Rows are reused on every draw, so old listeners are removed first; without that one
            // tap would open one profile per past draw.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate
            {
                // Opens the profile for this entry's role ID, read from the captured list when the
                // button is tapped.
                KongjianPanel.Instance.load(m_list[index].roleID);
            });
            item.Find("index").GetComponent<Text>().text = m_list[i].ranking.ToString();
            item.Find("name").GetComponent<Text>().text = nick;
            item.Find("info").gameObject.SetActiveExt(false);
            item.Find("dan").gameObject.SetActiveExt(true);
            item.Find("danIcon").gameObject.SetActiveExt(true);
            item.Find("cup").gameObject.SetActiveExt(true);
            item.Find("cupIcon").gameObject.SetActiveExt(true);
            // The dan shown is derived from the entry's current cup count; the text is the grade's
            // san string, then the star count, then "星".
            Proto_rankplayerinfo dan = DataEntry.danModel.GetDanByCup(m_list[i].cup);
            item.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(dan.grade).san + dan.star+"星";
            SpriteManager.GetInstance().SetCachedImage(item.Find("danIcon").GetComponent<Image>(), DataEntry.danModel.getDanIcon(dan.grade));
            item.Find("cup").GetComponent<Text>().text = m_list[i].cup.ToString();
            // An empty position string is shown as "未知".
            item.Find("pos").GetComponent<Text>().text = m_list[i].position.Equals(string.Empty) ? "未知" : m_list[i].position;
            // Sex 0 selects the "gril" sprite and any other value selects "boy".
            SpriteManager.GetInstance().SetCachedImage(item.Find("sex").GetComponent<Image>(), m_list[i].sex == 0 ? "gril" : "boy");
            SpriteManager.GetInstance().SetHeadRawImage(item.Find("icon").GetComponent<RawImage>(), m_list[i].photo_id.ToString());
            item.Find("guanzhu").gameObject.SetActiveExt(true);

            // The follow and unfollow buttons are reused too, so their listeners are cleared
            // before new ones are added.
            item.Find("guanzhu/normal").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/down").GetComponent<Button>().onClick.RemoveAllListeners();
            // Following sends ReqGuanzhu and switches the row to its followed look right away,
            // without waiting for a server reply.
            item.Find("guanzhu/normal").GetComponent<Button>().onClick.AddListener(delegate
            {
                ProtoRequest.ReqGuanzhu(m_list[index].roleID);
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            });
            // Unfollowing first asks for confirmation; the row's role ID is handed to showAlert,
            // and the confirm callback reads its object argument back as that int role ID before
            // sending ReqQuxiaoGuanzhu and switching the row back.
            item.Find("guanzhu/down").GetComponent<Button>().onClick.AddListener(delegate
            {
                AlertManager.GetInstance().showAlert("是否要取消关注?", new AlertManager.ALERT_CALLBACK(delegate (object obj)
                {
                    ProtoRequest.ReqQuxiaoGuanzhu((int)obj);
                    item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                    item.Find("guanzhu/down").gameObject.SetActiveExt(false);
                }), null, m_list[index].roleID, null, 0, "确定", "取消");
            });
            // The player's own entry gets no follow button; for anyone else, isConcern 0 shows the
            // follow button and any other value shows the followed state.
            if (m_list[i].roleID == DataEntry.roleModel.RoleId)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else if (m_list[i].isConcern == 0)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            }

        }
        // Ends the loading state started when the request was sent; this runs even when the list
        // is empty.
        DataEntry.roleModel.ShowLoadingMask(false);
    }
    /// <summary>
    /// Same row layout as show1 but for m_list2, with dan and cup taken from max_cup instead of
    /// cup, and without touching m_Time.
    /// </summary>
    void show2()
    {
        showSelfInfo(2);
        List<Proto_rankplayerinfo> m_list = DataEntry.rankModel.m_list2;
        m_BtInfo.text = "段位";
        for (int i = 0; i < m_list.Count; i++)
        {
            int index=i;
            Transform item = m_Grid.transform.Find((i + 1).ToString());
            item.gameObject.SetActiveExt(true);
            if (m_list[i].rankingUp > 0)
            {
                item.Find("up").gameObject.SetActiveExt(true);
                item.Find("down").gameObject.SetActiveExt(false);
                item.Find("up/text").GetComponent<Text>().text = m_list[i].rankingUp.ToString();
            }
            else if (m_list[i].rankingUp < 0)
            {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(true);
                item.Find("down/text").GetComponent<Text>().text = Mathf.Abs(m_list[i].rankingUp).ToString();
            }
            else
            {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(false);
            }
            item.Find("index").GetComponent<Text>().text = m_list[i].ranking.ToString();
            string nick = m_list[i].nick;
            if (string.IsNullOrEmpty(nick))
            {
                nick = (m_list[i].roleID ^ PanelConst.DEFAUT_INT).ToString("X");
            }
            else
            {
                nick = m_list[i].nick;
            }
            Button btn = item.Find("btn").GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate
            {
                KongjianPanel.Instance.load(m_list[index].roleID);
            });
            item.Find("name").GetComponent<Text>().text = nick;
            item.Find("info").gameObject.SetActiveExt(false);
            item.Find("dan").gameObject.SetActiveExt(true);
            item.Find("danIcon").gameObject.SetActiveExt(true);
            item.Find("cup").gameObject.SetActiveExt(true);
            item.Find("cupIcon").gameObject.SetActiveExt(true);
            // max_cup drives both the dan lookup and the number shown, so this tab ranks by each
            // player's best cup count.
            Proto_rankplayerinfo dan = DataEntry.danModel.GetDanByCup(m_list[i].max_cup);
            item.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(dan.grade).san + dan.star + "星";
            SpriteManager.GetInstance().SetCachedImage(item.Find("danIcon").GetComponent<Image>(), DataEntry.danModel.getDanIcon(dan.grade));
            item.Find("cup").GetComponent<Text>().text = m_list[i].max_cup.ToString();
            item.Find("pos").GetComponent<Text>().text = m_list[i].position.Equals(string.Empty) ? "未知" : m_list[i].position;
            SpriteManager.GetInstance().SetCachedImage(item.Find("sex").GetComponent<Image>(), m_list[i].sex == 0 ? "gril" : "boy");
            SpriteManager.GetInstance().SetHeadRawImage(item.Find("icon").GetComponent<RawImage>(), m_list[i].photo_id.ToString());
            item.Find("guanzhu").gameObject.SetActiveExt(true);

            item.Find("guanzhu/normal").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/down").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/normal").GetComponent<Button>().onClick.AddListener(delegate
            {
                ProtoRequest.ReqGuanzhu(m_list[index].roleID);
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            });
            item.Find("guanzhu/down").GetComponent<Button>().onClick.AddListener(delegate
            {
                AlertManager.GetInstance().showAlert("是否要取消关注?", new AlertManager.ALERT_CALLBACK(delegate (object obj)
                {
                    ProtoRequest.ReqQuxiaoGuanzhu((int)obj);
                    item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                    item.Find("guanzhu/down").gameObject.SetActiveExt(false);
                }), null, m_list[index].roleID, null, 0, "确定", "取消");
            });
            if (m_list[i].roleID == DataEntry.roleModel.RoleId)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else if (m_list[i].isConcern == 0)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            }
        
        }
        DataEntry.roleModel.ShowLoadingMask(false);
    }
    /// <summary>
    /// Draws m_list3 with the header "粉丝数": the info column shows fans, and the dan and cup widgets
    /// are hidden because this ranking does not use them.
    /// </summary>
    void show3()
    {
        showSelfInfo(3);
        List<Proto_rankplayerinfo> m_list = DataEntry.rankModel.m_list3;
        m_BtInfo.text = "粉丝数";
        for (int i = 0; i < m_list.Count; i++)
        {
            int index=i;
            Transform item = m_Grid.transform.Find((i + 1).ToString());
            item.gameObject.SetActiveExt(true);
            if (m_list[i].rankingUp > 0)
            {
                item.Find("up").gameObject.SetActiveExt(true);
                item.Find("down").gameObject.SetActiveExt(false);
                item.Find("up/text").GetComponent<Text>().text = m_list[i].rankingUp.ToString();
            }
            else if (m_list[i].rankingUp < 0)
            {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(true);
                item.Find("down/text").GetComponent<Text>().text = Mathf.Abs(m_list[i].rankingUp).ToString();
            }
            else
            {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(false);
            }
            item.Find("index").GetComponent<Text>().text = m_list[i].ranking.ToString();
            string nick = m_list[i].nick;
            if (string.IsNullOrEmpty(nick))
            {
                nick = (m_list[i].roleID ^ PanelConst.DEFAUT_INT).ToString("X");
            }
            else
            {
                nick = m_list[i].nick;
            }
            Button btn = item.Find("btn").GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate
            {
                KongjianPanel.Instance.load(m_list[index].roleID);
            });
            item.Find("name").GetComponent<Text>().text = nick;
            // info replaces the dan and cup columns here; show1 and show2 hide it again when those
            // tabs are drawn.
            item.Find("info").gameObject.SetActiveExt(true);
            item.Find("info").GetComponent<Text>().text = m_list[i].fans.ToString();
            item.Find("dan").gameObject.SetActiveExt(false);
            item.Find("danIcon").gameObject.SetActiveExt(false);
            item.Find("cup").gameObject.SetActiveExt(false);
            item.Find("cupIcon").gameObject.SetActiveExt(false);
            item.Find("pos").GetComponent<Text>().text = m_list[i].position.Equals(string.Empty) ? "未知" : m_list[i].position;
            SpriteManager.GetInstance().SetCachedImage(item.Find("sex").GetComponent<Image>(), m_list[i].sex == 0 ? "gril" : "boy");
            SpriteManager.GetInstance().SetHeadRawImage(item.Find("icon").GetComponent<RawImage>(), m_list[i].photo_id.ToString());
            item.Find("guanzhu").gameObject.SetActiveExt(true);

            item.Find("guanzhu/normal").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/down").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/normal").GetComponent<Button>().onClick.AddListener(delegate
            {
                ProtoRequest.ReqGuanzhu(m_list[index].roleID);
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            });
            item.Find("guanzhu/down").GetComponent<Button>().onClick.AddListener(delegate
            {
                AlertManager.GetInstance().showAlert("是否要取消关注?", new AlertManager.ALERT_CALLBACK(delegate (object obj)
                {
                    ProtoRequest.ReqQuxiaoGuanzhu((int)obj);
                    item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                    item.Find("guanzhu/down").gameObject.SetActiveExt(false);
                }), null, m_list[index].roleID, null, 0, "确定", "取消");
            });
            if (m_list[i].roleID == DataEntry.roleModel.RoleId)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else if (m_list[i].isConcern == 0)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            }
        
        }
        DataEntry.roleModel.ShowLoadingMask(false);
    }
    /// <summary>
    /// Draws m_list4 under the header "冠军数", showing champion_count in the info column, otherwise
    /// laid out like show3.
    /// </summary>
    void show4()
    {
        showSelfInfo(4);
        List<Proto_rankplayerinfo> m_list = DataEntry.rankModel.m_list4;
        m_BtInfo.text = "冠军数";
        for (int i = 0; i < m_list.Count; i++)
        {
            int index = i;
            Transform item = m_Grid.transform.Find((i + 1).ToString());
            if (m_list[i].rankingUp > 0)
            {
                item.Find("up").gameObject.SetActiveExt(true);
                item.Find("down").gameObject.SetActiveExt(false);
                item.Find("up/text").GetComponent<Text>().text = m_list[i].rankingUp.ToString();
            }
            else if (m_list[i].rankingUp < 0)
            {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(true);
                item.Find("down/text").GetComponent<Text>().text = Mathf.Abs(m_list[i].rankingUp).ToString();
            }
            else
            {
                item.Find("up").gameObject.SetActiveExt(false);
                item.Find("down").gameObject.SetActiveExt(false);
            }
            item.Find("index").GetComponent<Text>().text = m_list[i].ranking.ToString();
            // The row is activated after its arrow and rank are set; all of it happens in the same
            // frame, so the order does not show on screen.
            item.gameObject.SetActiveExt(true);
            string nick = m_list[i].nick;
            if (string.IsNullOrEmpty(nick))
            {
                nick = (m_list[i].roleID ^ PanelConst.DEFAUT_INT).ToString("X");
            }
            else
            {
                nick = m_list[i].nick;
            }
            Button btn = item.Find("btn").GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate
            {
                KongjianPanel.Instance.load(m_list[index].roleID);
            });
            item.Find("name").GetComponent<Text>().text = nick;
            item.Find("info").gameObject.SetActiveExt(true);
            item.Find("info").GetComponent<Text>().text = m_list[i].champion_count.ToString();
            item.Find("dan").gameObject.SetActiveExt(false);
            item.Find("danIcon").gameObject.SetActiveExt(false);
            item.Find("cup").gameObject.SetActiveExt(false);
            item.Find("cupIcon").gameObject.SetActiveExt(false);
            item.Find("pos").GetComponent<Text>().text = m_list[i].position.Equals(string.Empty) ? "未知" : m_list[i].position;
            SpriteManager.GetInstance().SetCachedImage(item.Find("sex").GetComponent<Image>(), m_list[i].sex == 0 ? "gril" : "boy");
            SpriteManager.GetInstance().SetHeadRawImage(item.Find("icon").GetComponent<RawImage>(), m_list[i].photo_id.ToString());
            item.Find("guanzhu").gameObject.SetActiveExt(true);
            item.Find("guanzhu/normal").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/down").GetComponent<Button>().onClick.RemoveAllListeners();
            item.Find("guanzhu/normal").GetComponent<Button>().onClick.AddListener(delegate
            {
                ProtoRequest.ReqGuanzhu(m_list[index].roleID);
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            });
            item.Find("guanzhu/down").GetComponent<Button>().onClick.AddListener(delegate
            {
                AlertManager.GetInstance().showAlert("是否要取消关注?", new AlertManager.ALERT_CALLBACK(delegate (object obj)
                {
                    ProtoRequest.ReqQuxiaoGuanzhu((int)obj);
                    item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                    item.Find("guanzhu/down").gameObject.SetActiveExt(false);
                }), null, m_list[index].roleID, null, 0, "确定", "取消");
            });
            if (m_list[i].roleID == DataEntry.roleModel.RoleId)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else if (m_list[i].isConcern == 0)
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(true);
                item.Find("guanzhu/down").gameObject.SetActiveExt(false);
            }
            else
            {
                item.Find("guanzhu/normal").gameObject.SetActiveExt(false);
                item.Find("guanzhu/down").gameObject.SetActiveExt(true);
            }
        
        }
        DataEntry.roleModel.ShowLoadingMask(false);
    }
    /// <summary>
    /// Fills the player's own row for tab flag 1 to 4 from DataEntry.roleModel and the rank index
    /// stored for that tab, then shows the row; any other flag leaves the row's contents unchanged
    /// but still shows it.
    /// </summary>
    void showSelfInfo(int flag)
    {
        switch (flag)
        {
            case 1:
                    // A stored index of 0 means the player is not on this ranking and shows "未上榜";
                    // an index of 12, for example, shows "12".
                    m_self.transform.Find("index").GetComponent<Text>().text = (DataEntry.rankModel.m_Index1==0)?"未上榜":DataEntry.rankModel.m_Index1.ToString();
                    m_self.transform.Find("name").GetComponent<Text>().text = DataEntry.roleModel.NickName;
                    m_self.transform.Find("info").gameObject.SetActiveExt(false);
                    m_self.transform.Find("dan").gameObject.SetActiveExt(true);
                    m_self.transform.Find("danIcon").gameObject.SetActiveExt(true);
                    m_self.transform.Find("cup").gameObject.SetActiveExt(true);
                    m_self.transform.Find("cupIcon").gameObject.SetActiveExt(true);
                    // The own dan text uses the current Dan and Star from roleModel, built the
                    // same way as the grid rows: san string, star count, then "星".
                    m_self.transform.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).san+DataEntry.roleModel.Star+"星";
                    m_self.transform.Find("cup").GetComponent<Text>().text = DataEntry.roleModel.Cup.ToString();
                    // The position column is always blank for the player's own row.
                    m_self.transform.Find("pos").GetComponent<Text>().text =string.Empty;
                    SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("danIcon").GetComponent<Image>(), DataEntry.danModel.getDanIcon(DataEntry.roleModel.Dan));
                    SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("sex").GetComponent<Image>(), DataEntry.roleModel.Sex == 0 ? "gril" : "boy");
                    SpriteManager.GetInstance().SetHeadRawImage(m_self.transform.Find("icon").GetComponent<RawImage>(), DataEntry.roleModel.PhotoID.ToString());
                break;
            case 2:
                    m_self.transform.Find("index").GetComponent<Text>().text = DataEntry.rankModel.m_Index2 == 0 ? "未上榜" : DataEntry.rankModel.m_Index2.ToString();
                    m_self.transform.Find("name").GetComponent<Text>().text = DataEntry.roleModel.NickName;
                    m_self.transform.Find("info").gameObject.SetActiveExt(false);
                    m_self.transform.Find("dan").gameObject.SetActiveExt(true);
                    m_self.transform.Find("danIcon").gameObject.SetActiveExt(true);
                    m_self.transform.Find("cup").gameObject.SetActiveExt(true);
                    m_self.transform.Find("cupIcon").gameObject.SetActiveExt(true);
                    // The history tab shows the player's current Cup here, not a best-ever value.
                    m_self.transform.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).san + DataEntry.roleModel.Star + "星";
                    m_self.transform.Find("cup").GetComponent<Text>().text = DataEntry.roleModel.Cup.ToString();
                    SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("danIcon").GetComponent<Image>(), DataEntry.danModel.getDanIcon(DataEntry.roleModel.Dan));
                    m_self.transform.Find("pos").GetComponent<Text>().text = string.Empty;
                    SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("sex").GetComponent<Image>(), DataEntry.roleModel.Sex == 0 ? "gril" : "boy");
                    SpriteManager.GetInstance().SetHeadRawImage(m_self.transform.Find("icon").GetComponent<RawImage>(), DataEntry.roleModel.PhotoID.ToString());
                break;
            case 3:
                    m_self.transform.Find("index").GetComponent<Text>().text = DataEntry.rankModel.m_Index3 == 0 ? "未上榜" : DataEntry.rankModel.m_Index3.ToString();
                    m_self.transform.Find("name").GetComponent<Text>().text = DataEntry.roleModel.NickName;
                    // The fans tab swaps the dan and cup widgets for the info text holding
                    // roleModel.Fensi.
                    m_self.transform.Find("info").gameObject.SetActiveExt(true);
                    m_self.transform.Find("info").GetComponent<Text>().text = DataEntry.roleModel.Fensi.ToString();
                    m_self.transform.Find("dan").gameObject.SetActiveExt(false);
                    m_self.transform.Find("danIcon").gameObject.SetActiveExt(false);
                    m_self.transform.Find("cup").gameObject.SetActiveExt(false);
                    m_self.transform.Find("cupIcon").gameObject.SetActiveExt(false);
                    m_self.transform.Find("pos").GetComponent<Text>().text = string.Empty;
                    SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("sex").GetComponent<Image>(), DataEntry.roleModel.Sex == 0 ? "gril" : "boy");
                    SpriteManager.GetInstance().SetHeadRawImage(m_self.transform.Find("icon").GetComponent<RawImage>(), DataEntry.roleModel.PhotoID.ToString());
                break;
            case 4:
                    m_self.transform.Find("index").GetComponent<Text>().text = DataEntry.rankModel.m_Index4 == 0 ? "未上榜" : DataEntry.rankModel.m_Index4.ToString();
                    m_self.transform.Find("name").GetComponent<Text>().text = DataEntry.roleModel.NickName;
                    m_self.transform.Find("info").gameObject.SetActiveExt(true);
                    // The fourth tab fills the info text from roleModel.Label8.
                    m_self.transform.Find("info").GetComponent<Text>().text = DataEntry.roleModel.Label8.ToString();
                    m_self.transform.Find("dan").gameObject.SetActiveExt(false);
                    m_self.transform.Find("danIcon").gameObject.SetActiveExt(false);
                    m_self.transform.Find("cup").gameObject.SetActiveExt(false);
                    m_self.transform.Find("cupIcon").gameObject.SetActiveExt(false);
                    m_self.transform.Find("pos").GetComponent<Text>().text = string.Empty;
                    SpriteManager.GetInstance().SetCachedImage(m_self.transform.Find("sex").GetComponent<Image>(), DataEntry.roleModel.Sex == 0 ? "gril" : "boy");
                    SpriteManager.GetInstance().SetHeadRawImage(m_self.transform.Find("icon").GetComponent<RawImage>(), DataEntry.roleModel.PhotoID.ToString());
                break;
        }
        // Reactivates the own row that the tab handlers and startUp hid before loading.
        m_self.SetActiveExt(true);
    }
}
