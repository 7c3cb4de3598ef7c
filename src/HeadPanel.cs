/*
 * Lets the player pick one of six head photos, with ids 10001 to 10006. Clicking an icon records
 * its id in m_curHead and moves the "down" highlight to it. Confirm sends a change request only if
 * the choice differs from roleModel.PhotoID, then destroys the panel. The left and right buttons
 * slide the grid 275 units per step across pages 1 to 4. The isMove flag blocks new slides until
 * the current tween finishes. startUp resets m_curHead to the current photo each time the panel
 * opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
/// <summary>
/// 人物头像
/// </summary>
public class HeadPanel : BasePanel
{
    private GameObject m_Panel;
    private Button m_BtnClose;
    private Button m_BtnAdd;
    private Button m_BtnConfirm;
    private Button m_BtnLeft;
    private Button m_BtnRight;
    private GameObject m_Grid;
    private GameObject m_Drag; //拖动覆盖屏
    private bool isDrag;//是否处于拖动状态
    private float m_DragPositionX; //拖动位置
    private int m_curHead;//当前选中的头像

    /// <summary>
    /// Page index kept between 1 and 4 by roleLeft and roleRight. InitPanel resets it to 1 and
    /// unlocks movement.
    /// </summary>
    private int m_curPanel = 1; //当前头像界面
    private bool isMove = true;

    private static HeadPanel instance;
    public HeadPanel()
    {
        base_name = PanelConst.HEAD_PANEL;
    }
    public static HeadPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new HeadPanel();
            }
            return instance;
        }
    }

    public override void InitPanel(RectTransform uiSprite)
    {
        m_Panel = uiSprite.transform.Find("panel").gameObject;
        m_BtnClose = m_Panel.transform.Find("btnClose").GetComponent<Button>();
        m_BtnAdd = m_Panel.transform.Find("btnAdd").GetComponent<Button>();
        m_BtnConfirm = m_Panel.transform.Find("btnConfirm").GetComponent<Button>();
        m_BtnLeft = m_Panel.transform.Find("btnLeft").GetComponent<Button>();
        m_BtnRight = m_Panel.transform.Find("btnRight").GetComponent<Button>();
        m_Grid = m_Panel.transform.Find("list/grid").gameObject;
        m_Drag = m_Panel.transform.Find("drag").gameObject;

        initHead();
        addBtnClick();
        m_curPanel = 1;
        isMove = true;
    }

    private void addBtnClick()
    {
        m_BtnClose.onClick.AddListener(() =>
        {
            DestroyPanel();
        });

        m_BtnAdd.onClick.AddListener(() =>
        {
            string temp = StringFilterUtil.GetMsgByMessageID(1059);
            QuickTips.ShowRedQuickTips(temp);
        });

        m_BtnConfirm.onClick.AddListener(() =>
        {
            // No request is sent when the player confirms the photo they already have.
            if (m_curHead != DataEntry.roleModel.PhotoID)
            {
                ProtoRequest.ReqChangePhoto(m_curHead);
            }
            DestroyPanel();
        });

        m_BtnLeft.onClick.AddListener(() =>
        {
            roleLeft();
        });
        m_BtnRight.onClick.AddListener(() =>
        {
            roleRight();
        });
    }

    private void initHead()
    {
        // Grid children are looked up by name 10000+i. The copy in ting gives each listener its
        // own value: a lambda that captured i would see the final loop value, 7. For example,
        // clicking the third icon sets m_curHead to 10003 and calls showHead(2).
        for (int i = 1; i <= 6; i++)
        {
            int ting = i;
            GameObject tempPan = m_Grid.transform.Find((10000 + i).ToString()).gameObject;
            tempPan.SetActiveExt(true);
            SpriteManager.GetInstance().SetHeadRawImage(tempPan.transform.Find("icon").GetComponent<RawImage>(), (10000 + i).ToString());
            tempPan.GetComponent<Button>().onClick.AddListener(() => 
            {
                m_curHead = 10000 + ting;
                showHead(ting - 1);
            });
            // On build, the highlight starts on the icon that matches the player's current photo,
            // if any.
            if (DataEntry.roleModel.PhotoID == 10000 + i)
            {
                tempPan.transform.Find("down").gameObject.SetActiveExt(true);
            }
            else
            {
                tempPan.transform.Find("down").gameObject.SetActiveExt(false); 
            }
        }
    }

    public override void startUp(object obj = null)
    {
        base.startUp(obj);
        m_curHead = DataEntry.roleModel.PhotoID;
    }


    /// <summary>
    /// Highlights the icon at child index num and clears the other five. This depends on the grid's
    /// child order matching ids 10001 to 10006.
    /// </summary>
    private void showHead(int num) 
    {
        for (int i = 0; i < 6; i++)
        {
            if (i == num)
            {
                m_Grid.transform.GetChild(i).Find("down").gameObject.SetActiveExt(true);
            }
            else
            {
                m_Grid.transform.GetChild(i).Find("down").gameObject.SetActiveExt(false);
            }
        }
    }

    private void roleLeft()
    {
        if (!isMove)
        {
            return;
        }
        // The slide moves right by 275 from the current x. For example, going from page 3 to page
        // 2 moves the grid back by one step. isMove stays false until the 0.3 tween's callback
        // runs, so fast clicks cannot stack offsets.
        if (m_curPanel > 1)
        {
            isMove = false;
            m_curPanel--;
            Vector3 tempPot = m_Grid.transform.localPosition;
            DoTweenForLua.DOLocalMoveX(m_Grid.transform.GetComponent<RectTransform>(), tempPot.x + 275, 0.3f, () =>
            {
                isMove = true;
            }, Ease.Linear);
        }
    }

    private void roleRight()
    {
        if (!isMove)
        {
            return;
        }
        // Three steps right, from page 1 to page 4, move the grid 825 units left of its start, and
        // the page check stops it there.
        if (m_curPanel < 4)
        {
            isMove = false;
            m_curPanel++;
            Vector3 tempPot = m_Grid.transform.localPosition;
            DoTweenForLua.DOLocalMoveX(m_Grid.transform.GetComponent<RectTransform>(), tempPot.x - 275, 0.3f, () =>
            {
                isMove = true;
            }, Ease.Linear);
        }
    }
}
