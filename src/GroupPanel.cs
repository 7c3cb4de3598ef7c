/*
 * Runs the team-matching screen: five role slots show the current team members, a close button
 * asks for confirmation and then leaves the team, each empty slot's add button opens TeamPanel,
 * and the match button sends a match request. InitPanel finds the controls and wires the clicks.
 * StartListeners and RemoveListeners subscribe and unsubscribe onTeamChange for team-info change
 * events. startUp also calls onTeamChange straight away, so the slots are filled when the panel
 * opens, before any event arrives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Engine;
using UnityEngine.Events;
/// <summary>
/// 快速匹配界面
/// </summary>
public class GroupPanel : BasePanel
{
    /// <summary>
    /// m_Panel is the root for every child lookup in this class, so InitPanel must set it before
    /// addClick or onTeamChange run.
    /// </summary>
    private Button m_Close;
    private GameObject m_Panel;
    private Button m_Match;

    private static GroupPanel m_GroupPanel;
    public static GroupPanel Instance
    {
        get
        {
            if (m_GroupPanel == null)
            {
                m_GroupPanel = new GroupPanel();
            }
            return m_GroupPanel;
        }
    }
    private GroupPanel()
    {
        base_name = PanelConst.GROUP_PANEL;
    }
    public override void InitPanel(RectTransform uiSprite)
    {
        base.InitPanel(uiSprite);
        m_Panel = uiSprite.transform.Find("panel").gameObject;
        m_Close = m_Panel.transform.Find("btnClose").GetComponent<Button>();
        m_Match = m_Panel.transform.Find("btnMatch").GetComponent<Button>();
        addClick();
    }

    private void addClick()
    {
        m_Close.onClick.AddListener(() => 
        {
            // Quitting happens only in the confirm callback: ProtoRequest.QuitTeam is sent and
            // then the panel closes. The cancel choice does neither.
            AlertManager.GetInstance().showAlert("是否关闭界面（关闭界面会直接对出队伍）", (object temp) => {
                ProtoRequest.QuitTeam();
                ClosePanel();
            }, null, null, null,0, "确定", "取消");
        });

        // Slots are found by the names "role1" to "role5". Existing listeners are removed first,
        // so running InitPanel again does not stack a second TeamPanel.load call on the same
        // button.
        for (int i = 1; i <= 5; i++)
        {
            Button btn = m_Panel.transform.Find("role" + i + "/add").GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => 
            {
                TeamPanel.Instance.load();
            });
        }

        m_Match.onClick.AddListener(() => 
        {
            ProtoRequest.MatchStart(0);
        });
    }

    public override void StartListeners()
    {
        base.StartListeners();
        // This must stay paired with the removal in RemoveListeners, or a closed panel would keep
        // getting team changes.
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_TEAM_INFO_CHANGE, onTeamChange);
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_TEAM_INFO_CHANGE, onTeamChange);
    }

    private void onTeamChange()
    {
        // Slot i shows team member i-1. For example, with 3 members, slots 1 to 3 show a name and
        // head, and slots 4 and 5 show only the add button. Members past the fifth are not shown.
        List<Proto_p_team_role_info> teamLis = DataEntry.teamModel.TeamLis;
        if (teamLis.Count > 0)
        {
            for (int i = 1; i <= 5; i++)
            {
                if (i <= teamLis.Count)
                {
                    // Slot 1 is the only one that shows the "home" marker. In the other filled
                    // slots the marker is hidden.
                    if (i == 1)
                    {
                        Transform tempPan = m_Panel.transform.Find("role1");
                        tempPan.Find("name").GetComponent<Text>().text = teamLis[i - 1].nick;
                        tempPan.Find("home").gameObject.SetActiveExt(true);
                        tempPan.Find("add").gameObject.SetActiveExt(false);
                        RawImage tempImg = tempPan.Find("head").GetComponent<RawImage>();
                        tempImg.gameObject.SetActiveExt(true);
                        SpriteManager.GetInstance().SetHeadRawImage(tempImg, teamLis[i - 1].photo_id.ToString());

                    }
                    else
                    {
                        Transform tempPan = m_Panel.transform.Find("role" + i);
                        tempPan.Find("name").GetComponent<Text>().text = teamLis[i - 1].nick;
                        tempPan.Find("name").gameObject.SetActiveExt(true);
                        tempPan.Find("home").gameObject.SetActiveExt(false);
                        tempPan.Find("add").gameObject.SetActiveExt(false);
                        RawImage tempImg = tempPan.Find("head").GetComponent<RawImage>();
                        tempImg.gameObject.SetActiveExt(true);
                        SpriteManager.GetInstance().SetHeadRawImage(tempImg, teamLis[i - 1].photo_id.ToString());
                    }
                }
                else 
                {
                    Transform tempPan = m_Panel.transform.Find("role" + i);
                    tempPan.Find("name").gameObject.SetActiveExt(false);
                    tempPan.Find("home").gameObject.SetActiveExt(false);
                    tempPan.Find("add").gameObject.SetActiveExt(true);
                    tempPan.Find("head").gameObject.SetActiveExt(false);
                }
            }
        }
        else 
        {
            for (int i = 1; i <= 5; i++)
            {
                if (i == 1)
                {
                    Transform tempPan = m_Panel.transform.Find("role1");
                    tempPan.Find("name").GetComponent<Text>().text = DataEntry.roleModel.NickName;
                    tempPan.Find("home").gameObject.SetActiveExt(true);
                    tempPan.Find("add").gameObject.SetActiveExt(false);
                    RawImage tempImg = tempPan.Find("head").GetComponent<RawImage>();
                    tempImg.gameObject.SetActiveExt(true);
                    SpriteManager.GetInstance().SetHeadRawImage(tempImg, DataEntry.roleModel.PhotoID.ToString());
                }
                else
                {
                    Transform tempPan = m_Panel.transform.Find("role" + i);
                    tempPan.Find("name").gameObject.SetActiveExt(false);
                    tempPan.Find("home").gameObject.SetActiveExt(false);
                    tempPan.Find("add").gameObject.SetActiveExt(true);
                    tempPan.Find("head").gameObject.SetActiveExt(false);
                }
            }
        }
    }

    public override void startUp(object obj = null)
    {
        base.startUp(obj);
        // The refresh here fills the slots from current data on every open, without waiting for a
        // change event.
        onTeamChange();
    }
}
