/*
 * Runs the team invite panel. startUp requests the friend list, and the C2C_TEAM_FRIEND event
 * rebuilds one row per entry of DataEntry.teamModel.FriendList by reusing or cloning a grid
 * template. Row check buttons and the check-all button put role ids into m_IdList, and the invite
 * button sends one InviteTeam request per id. Both lists are cleared on each rebuild, so a
 * selection does not carry over to a new friend list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Engine;

public class TeamPanel : BasePanel
{
    private GameObject m_Panel;
    private Button m_Close;
    private GameObject m_Grid;
    private Button m_Check;
    private Button m_Invite;

    
    private GameObject m_Item;

    /// <summary>
    /// m_CheckList holds each visible row's check button so check-all can mark them. m_IdList holds
    /// the selected role ids, and row clicks never add the same id twice.
    /// </summary>
    private List<Button> m_CheckList;
    private List<int> m_IdList;

    private static TeamPanel instance = null;

    public TeamPanel()
    {
        this.base_name = PanelConst.TEAM_PANEL;
    }
    public static TeamPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TeamPanel();
            }
            return instance;
        }
    }
    public override void InitPanel(RectTransform uiSprite)
    {
        base.InitPanel(uiSprite);
        // The lists are created here, so InitPanel must run before onFriendList or any click.
        m_CheckList = new List<Button>();
        m_IdList = new List<int>();
      
        m_Panel = uiSprite.transform.Find("panel").gameObject;
        m_Close = m_Panel.transform.Find("btnClose").GetComponent<Button>();
        m_Grid = m_Panel.transform.Find("list/grid").gameObject;
        m_Check = m_Panel.transform.Find("check").GetComponent<Button>();
        m_Check.transform.Find("down").gameObject.SetActiveExt(false);
        m_Invite = m_Panel.transform.Find("btnInvite").GetComponent<Button>();

        m_Item = m_Grid.transform.Find("item").gameObject;

        onClick();
    }
    private void onClick()
    {
        m_Close.onClick.AddListener(() => {
            ClosePanel();
        });
        // Sends one request per selected id and then always shows tip 1033, even when nothing is
        // selected.
        m_Invite.onClick.AddListener(() => { 
            for(int i = 0; i < m_IdList.Count; i++)
            {
                ProtoRequest.InviteTeam(m_IdList[i]);
            }
            string msg = StringFilterUtil.GetMsgByMessageID(1033);
            QuickTips.ShowGreenQuickTips(msg);
        
        });
        // Marks every row and replaces the selection with all friend ids. No click removes an id
        // again.
        m_Check.onClick.AddListener(() => {
            m_Check.transform.Find("down").gameObject.SetActiveExt(true);
            for (int i = 0; i < m_CheckList.Count; i++)
            {
                m_CheckList[i].transform.Find("down").gameObject.SetActiveExt(true);
            }
            m_IdList.Clear();
            for(int i = 0; i < DataEntry.teamModel.FriendList.Count; i++)
            {
                m_IdList.Add(DataEntry.teamModel.FriendList[i].roleId);
            }
        });

    }
    public override void startUp(object obj = null)
    {
        base.startUp(obj);
        ProtoRequest.GetTeamFriendList();
    }
    public override void StartListeners()
    {
        base.StartListeners();
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_TEAM_FRIEND, onFriendList);
    }
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_TEAM_FRIEND, onFriendList);
    }

    /// <summary>
    /// Rebuilds the rows after ProtoRequest.GetTeamFriendList from startUp is answered.
    /// </summary>
    private void onFriendList()
    {
        // The selection is reset before rebuilding, so ids of friends no longer listed cannot be
        // invited.
        m_CheckList.Clear();
        m_IdList.Clear();
        m_Check.transform.Find("down").gameObject.SetActiveExt(false);
        List<Proto_p_role_brief_info> list = DataEntry.teamModel.FriendList;
        for (int j = 0; j < m_Grid.transform.childCount; j++)
        {
            m_Grid.transform.GetChild(j).gameObject.SetActiveExt(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            int index = i;
            GameObject item = null;

            if (m_Grid.transform.Find(list[i].roleId.ToString()) != null)
            {
                item = m_Grid.transform.Find(list[i].roleId.ToString()).gameObject;
            }

            if (item == null)
            {
                item = m_Item.Instantiate() as GameObject;
                item.transform.SetParent(m_Grid.transform, false);
                item.name = list[i].roleId.ToString();
            }
            
            item.SetActiveExt(true);
            Button btn = item.transform.Find("check").GetComponent<Button>();
            if(!m_CheckList.Contains(btn))
            {
                m_CheckList.Add(btn);
            }
            
            btn.transform.Find("down").gameObject.SetActiveExt(false);
            // Rows are reused across refreshes, so the old listener is removed first. Without
            // this, each refresh would stack another handler on the same button.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => {
                btn.transform.Find("down").gameObject.SetActiveExt(true);
                if (!m_IdList.Contains(list[index].roleId))
                {
                    m_IdList.Add(list[index].roleId);
                }
            });


            // A friend without a nick is shown as the role id XORed with PanelConst.DEFAUT_INT,
            // formatted in hexadecimal.
            if (string.IsNullOrEmpty(list[index].nick))
            {
                item.transform.Find("name").GetComponent<Text>().text = (list[index].roleId ^ PanelConst.DEFAUT_INT).ToString("X");
            }
            else
            {
                item.transform.Find("name").GetComponent<Text>().text = list[index].nick;
            }

            string dengji = StringFilterUtil.GetMsgByMessageID(1093);
            // Joins getDan(grade).san, the star count and message 1093 into a single string.
            item.transform.Find("dan").GetComponent<Text>().text = DataEntry.danModel.getDan(list[index].grade).san + list[index].star+dengji;
            item.transform.Find("state").GetComponent<Text>().text = string.Empty;
            SpriteManager.GetInstance().SetHeadRawImage(item.transform.Find("head").GetComponent<RawImage>(), list[index].photo_id.ToString());
        }
    }

}
