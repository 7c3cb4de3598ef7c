/*
 * Shows a text panel that joins two system description strings, one for this panel's own id and
 * one for the "UGUILoginPanel" id, with a blank line between them. Instance creates the single
 * object on first use. InitPanel finds the controls by child path, makes both the close button and
 * the background close the panel, and fills the text once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;

public class GongGaoPanel : BasePanel
{
    private static GongGaoPanel instance = null;
    public static GongGaoPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GongGaoPanel();
            }
            return instance;
        }
    }

    public GongGaoPanel()
    {
        base_name = PanelConst.GONGGAO_PANEL;
    }

    GameObject m_List;
    Text m_Text;

    Button m_BtnClose;
    Button m_mask;

    public override void InitPanel(RectTransform uiSprite)
    {
        m_List = uiSprite.transform.Find("panel/list").gameObject;
        m_Text = m_List.transform.Find("text").GetComponent<Text>();

        m_BtnClose = uiSprite.transform.Find("panel/btnClose").GetComponent<Button>();
        m_mask = uiSprite.transform.Find("bg").GetComponent<Button>();

        addClick();
        showInfo();
    }

    void addClick()
    {
        m_BtnClose.onClick.AddListener(() =>
        {
            ClosePanel();
        });

        m_mask.onClick.AddListener(() =>
        {
            ClosePanel();
        });
    }

    void showInfo()
    {
        string info = DataEntry.systemDes.GetSysInfo(PanelConst.GetPanelId(this.base_name));
        string lgInfo = DataEntry.systemDes.GetSysInfo(PanelConst.GetPanelId("UGUILoginPanel"));
        // The text is filled only here, during InitPanel.
        m_Text.text = info + "\n\n" + lgInfo;

        RectTransform tempRect = m_Text.GetComponent<RectTransform>();

        // Width stays as it is and height becomes the text's preferredHeight, so the rect grows or
        // shrinks to fit the joined strings.
        tempRect.sizeDelta = new Vector2(tempRect.rect.width, m_Text.preferredHeight);

    }
}
