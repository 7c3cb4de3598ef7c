/*
 * A singleton panel for choosing a role and a skill. InitPanel builds roleTest, which holds the
 * role model's proto ids with a 0 at each end. It clones one head per entry into the role grid and
 * wires the buttons and drag handlers. Left and right buttons and horizontal drags step the grid
 * 291 units at a time with a tween, rescale the heads and refresh the description texts. isMove
 * blocks a new step until the centred head's scale tween ends. ok writes the centred role and the
 * picked skill to the role model when both are open, then dispatches C2C_SELECT and closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;
using Engine;

public class RoleSelectPanel : BasePanel
{
    //角色选择
    private GameObject m_RoleGrid;
    private GameObject m_RoleItem;
    //技能选择
    private GameObject m_SkillSelect;
    private GameObject m_SkillGrid;
    private GameObject m_SkillItem;

    private GameObject m_Drag;
    private Button m_SkillClose;        //关闭技能按钮
    private Button m_Left;              //向左
    private Button m_Right;			    //向右
    private Button m_Ok;				//选择
    private Button m_Back;			    //返回
    private Button m_skill;			        //技能选择

    //角色详细信息
    private Text m_RoleDes;
    private Text m_RoleName;
    private Text m_RoleSkillDes;
    private Text m_RoleSkillName;
    //角色技能变化
    private Text m_SkillName;

    private Image m_RoleSkillIcon;
    private Image m_SkillIcon;

    private Button m_Wenhao;
    private Text m_MoneyTxt;

    private List<RoleProtoVo> roleList = new List<RoleProtoVo>(); //角色列表
    /// <summary>
    /// Proto ids of roleList in order, with a 0 at each end, as filled in InitPanel; the 0 entries
    /// become empty head slots so the first and last real roles can sit centred.
    /// </summary>
    private int[] roleTest;                                        //角色代理id
    /// <summary>
    /// Index into roleTest of the centred head; roleLeft and roleRight keep it within 1 to Length -
    /// 2, so it never rests on a 0 slot.
    /// </summary>
    private int roleTestCur = 1;                                   //选中2号角色
    /// <summary>
    /// False from the start of a step until the centred head's scale tween in showHead completes;
    /// roleLeft and roleRight ignore input meanwhile.
    /// </summary>
    private bool isMove = true;                                    //判断向左移动方法是否移动完成
    /// <summary>
    /// Set by onBeginDrag and cleared once onEndDrag turns the drag into a step.
    /// </summary>
    private bool isDrag;                                           //判断是否滑动完成
    private float m_DragPositionX;                                 //获取点击时候的坐标
    /// <summary>
    /// The role model's saved skill, shown in the role description slot.
    /// </summary>
    public int skill1;                                             //技能1
    /// <summary>
    /// The pending pick shown in the skill-change slot; ok commits it to the role model only if it
    /// is open.
    /// </summary>
    public int skill2;                                             //技能2

    //玩家选择角色的头像置灰或不置灰
    public Color colorHeadGrey = new Color(0.47843137f, 0.49019608f, 0.5568628f, 0.8117647f);

    //当前角色
    public int m_proto;

    /// <summary>
    /// Grid position as laid out, read once in InitPanel; headInit resets to it before offsetting,
    /// so repeated opens do not add up shifts.
    /// </summary>
    private Vector3 m_GridPos;

    //代理ID对应的角色头像Go
    private Dictionary<int, GameObject> m_ProtoGoDic = new Dictionary<int, GameObject>();

    /// <summary>
    /// 构造方法
    /// </summary>
    public RoleSelectPanel()
    {
        base_name = PanelConst.ROLESELECT_PANEL;
    }

    /// <summary>
    /// 单例对象
    /// </summary>
    static RoleSelectPanel instance;
    public static RoleSelectPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RoleSelectPanel();
            }
            return instance;
        }
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    /// <param name="uiSprite"></param>
    public override void InitPanel(RectTransform uiSprite)
    {
        //更新角色id
        m_proto = DataEntry.roleModel.ProtoId;

        //存储角色id
        roleList = DataEntry.roleModel.GetProtoList();
        // Example: roleList ids 5, 7, 9 give roleTest {0, 5, 7, 9, 0}, so a real role's index
        // counts from 1 among the heads.
        roleTest = new int[roleList.Count + 2];
        roleTest[0] = 0;
        roleTest[roleList.Count + 1] = 0;
        for (int i = 1; i <= roleList.Count; i++)
        {
            roleTest[i] = roleList[i - 1].protoId;
        }

        //拖拽区域
        m_Drag = uiSprite.Find("drag").gameObject;
        //左右与4个角色选择
        var tempRoleSelect = uiSprite.Find("roleSelect");
        m_Left = tempRoleSelect.Find("left").GetComponent<Button>();
        m_Right = tempRoleSelect.Find("right").GetComponent<Button>();
        m_RoleGrid = tempRoleSelect.Find("list/grid").gameObject;
        m_RoleItem = m_RoleGrid.transform.Find("item").gameObject;
        m_GridPos = m_RoleGrid.transform.localPosition;

        var tempRoleDes = uiSprite.Find("des");
        m_RoleDes = tempRoleDes.Find("roleDes/Text").GetComponent<Text>();
        m_RoleName = tempRoleDes.Find("roleName/Text").GetComponent<Text>();
        m_RoleSkillDes = tempRoleDes.Find("skillDes/Text").GetComponent<Text>();
        m_RoleSkillName = tempRoleDes.Find("skillName/Text").GetComponent<Text>();
        m_RoleSkillIcon = tempRoleDes.Find("icon").GetComponent<Image>();
        var tempSkillChange = uiSprite.Find("skillChange");
        m_SkillIcon = tempSkillChange.Find("icon").GetComponent<Image>();
        m_SkillName = tempSkillChange.Find("Text").GetComponent<Text>();
        m_skill = tempSkillChange.Find("btnSkill").GetComponent<Button>();

        m_Back = uiSprite.Find("btnBack").GetComponent<Button>();
        m_Ok = uiSprite.Find("btnOk").GetComponent<Button>();
        //钱和问号
        m_Wenhao = uiSprite.Find("wenhao").GetComponent<Button>();
        SpriteManager.GetInstance().SetCachedImage(m_Wenhao.transform.GetComponent<Image>(), "wenhao", false);
        m_Wenhao.onClick.AddListener(() =>
        {
            string desText = DataEntry.systemDes.GetSysInfo(PanelConst.GetPanelId(base_name));
            TipManager.GetInstance().showTips(desText);
        });
        m_MoneyTxt = uiSprite.Find("myMoney/txt").GetComponent<Text>();
        Image jiaonang = uiSprite.Find("myMoney").GetComponent<Image>();
        SpriteManager.GetInstance().SetCachedImage(jiaonang, "jiaonang", false);

        //获取技能选择容器
        m_SkillSelect = uiSprite.Find("skillSelect").gameObject;
        m_SkillClose = m_SkillSelect.transform.Find("btnClose").GetComponent<Button>();
        m_SkillGrid = m_SkillSelect.transform.Find("list/grid").gameObject;
        m_SkillItem = m_SkillGrid.transform.Find("item").gameObject;
        m_SkillSelect.transform.Find("mask").GetComponent<Button>().onClick.AddListener(() =>
        {
            skillClose();
        });
        // Starts hidden; skillShow opens it and skillClose hides it.
        m_SkillSelect.SetActiveExt(false);
        //添加点击事件
        addBtnClick();
        //修改技能图标
        showSkill();
        // initHead must run before headInit, which looks up the cloned heads by child index.
        initHead();
        headInit();
    }

    /// <summary>
    /// 增加事件监听
    /// </summary>
    public override void StartListeners()
    {
        base.StartListeners();
        // Each listener added here must be removed in RemoveListeners with the same handler.
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_OPEN_CHAROK, OnOpenCharOk);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MONEY_UPDATE_STORE, onCoin);
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_OPEN_CHAROK, OnOpenCharOk);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MONEY_UPDATE_STORE, onCoin);
    }

    private void onCoin()
    {
        m_MoneyTxt.text = "x" + DataEntry.roleModel.Coin;
    }

    private void OnOpenCharOk(int protoId)
    {
        // The indexer throws if protoId has no head; key 0 holds whichever padding head initHead
        // cloned last.
        GameObject headGo = m_ProtoGoDic[protoId];
        if (headGo != null)
        {
            Image img = (Image)headGo.transform.Find("icon").GetComponent("Image");
            img.color = Color.white;
            headGo.transform.Find("icon/infTxt").gameObject.SetActive(false);
            headGo.transform.Find("icon/imgGet").gameObject.SetActive(false);
            headGo.transform.Find("icon/infoMoney").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 界面启动
    /// </summary>
    public override void startUp(object obj = null)
    {
        // Reread from the model on each open so the confirmed role is centred again; showSkill
        // also drops any unconfirmed skill pick.
        m_proto = DataEntry.roleModel.ProtoId;
        showSkill();
        headInit();

        base.startUp();
        
        onCoin();
    }

    /// <summary>
    /// 角色列表初始化
    /// </summary>
    void headInit()
    {
        // If the saved proto id is not among the real entries, roleTestCur keeps its previous
        // value.
        for (int i = 1; i < roleTest.Length - 1; i++)
        {
            if (roleTest[i] == DataEntry.roleModel.ProtoId)
            {
                roleTestCur = i;
            }
        }

        m_RoleGrid.transform.localPosition = m_GridPos;

        Vector3 pos = m_RoleGrid.transform.localPosition;
        // Each step is 291 units, as in the tweens of roleLeft and roleRight. Example: roleTestCur
        // 3 moves the grid 582 units left of m_GridPos, centring the third real head.
        m_RoleGrid.transform.localPosition = new Vector3(pos.x - (roleTestCur - 1) * 291, pos.y, pos.z);
        for (int i = 1; i < roleTest.Length - 1; i++)
        {
            if (i == roleTestCur)
            {
                // Grid child i + 1 is roleTest[i]: the offset of one relies on the grid holding
                // only the item template before initHead appends its clones. Scales are set at
                // once here, without tweening.
                m_RoleGrid.transform.GetChild(i + 1).transform.Find("icon").localScale = new Vector3(0.9f, 0.9f, 1);
            }
            else
            {
                m_RoleGrid.transform.GetChild(i + 1).transform.Find("icon").localScale = new Vector3(0.6f, 0.6f, 1);
            }
        }
    }

    /// <summary>
    /// 刷新左右两方技能
    /// </summary>
    void showSkill()
    {
        // Both slots are reset to the saved skill, discarding any pick held in skill2.
        skill1 = DataEntry.roleModel.SkillID;
        skill2 = DataEntry.roleModel.SkillID;

        SpriteManager.Instance.SetCachedImage(m_RoleSkillIcon, DataEntry.roleModel.GetIconById(skill1).ToString(), false);
        m_RoleSkillName.text = DataEntry.skillModel.GetSkillConfig(skill1, 1).name;
        SpriteManager.Instance.SetCachedImage(m_SkillIcon, DataEntry.roleModel.GetIconById(skill2).ToString(), false);
        m_SkillName.text = DataEntry.skillModel.GetSkillConfig(skill2, 1).name;

        m_RoleDes.text = DataEntry.roleModel.GetRoleProtoVo(m_proto).roledesc;
        m_RoleName.text = DataEntry.roleModel.GetRoleProtoVo(m_proto).name;
    }

    /// <summary>
    /// 更改移动的技能
    /// </summary>
    void showSkillChange()
    {
        // Unlike showSkill, skill2 is kept, so a pick stays in place while the player steps
        // between roles.
        skill1 = DataEntry.roleModel.SkillID;

        SpriteManager.Instance.SetCachedImage(m_RoleSkillIcon, DataEntry.roleModel.GetIconById(skill1).ToString(), false);
        m_RoleSkillName.text = DataEntry.skillModel.GetSkillConfig(skill1, 1).name;
        SpriteManager.Instance.SetCachedImage(m_SkillIcon, DataEntry.roleModel.GetIconById(skill2).ToString(), false);
        m_SkillName.text = DataEntry.skillModel.GetSkillConfig(skill2, 1).name;

        m_RoleDes.text = DataEntry.roleModel.GetRoleProtoVo(m_proto).roledesc;
        m_RoleName.text = DataEntry.roleModel.GetRoleProtoVo(m_proto).name;
    }

    /// <summary>
    /// 增加事件
    /// </summary>
    void addBtnClick()
    {
        m_skill.onClick.AddListener(skillShow);
        m_SkillClose.onClick.AddListener(skillClose);

        m_Left.onClick.AddListener(roleLeft);
        m_Right.onClick.AddListener(roleRight);
        m_Ok.onClick.AddListener(ok);

        m_Back.onClick.AddListener(back);
        UGUIEventHandlerBase.AddListener(m_Drag, UGUIExtend.UGUIEventType.OnBeginDrag, onBeginDrag);
        UGUIEventHandlerBase.AddListener(m_Drag, UGUIExtend.UGUIEventType.OnEndDrag, onEndDrag);
    }

    void onClickDrag(GameObject target, BaseEventData eventData)
    {
        PointerEventData ptdata = (PointerEventData)eventData;
        if (ptdata.position.x >= 300)
        {
            if (ptdata.position.x <= 500)
            {
                Logger.LogError("Click = " + m_proto);
            }
        }
    }

    void onEndDrag(GameObject target, BaseEventData eventData)
    {
        PointerEventData ptdata = (PointerEventData)eventData;
        if (isDrag)
        {
            // Ten pixels of horizontal travel is the threshold. Example: a start at 200 and an end
            // at 215 calls roleLeft, moving to the previous role; an end between 190 and 210 does
            // nothing.
            if (ptdata.position.x > m_DragPositionX + 10)
            {
                roleLeft();
                isDrag = false;
            }
            else if (ptdata.position.x < m_DragPositionX - 10)
            {
                roleRight();
                isDrag = false;
            }
        }
    }

    void onBeginDrag(GameObject target, BaseEventData eventData)
    {
        PointerEventData ptdata = (PointerEventData)eventData;
        // Screen x at drag start, compared against in onEndDrag.
        m_DragPositionX = ptdata.position.x;
        isDrag = true;
    }

    /// <summary>
    /// 关闭技能
    /// </summary>
    void skillClose()
    {
        if (m_SkillSelect)
        {
            // The list cannot be closed by the close button, the mask or a pick while skill2 is
            // locked; message 1067 is shown, followed by the string from GetSkillNeedString.
            if (!DataEntry.roleModel.IsSkillOpen(skill2))
            {
                string needString = GetSkillNeedString(skill2);
                string needTips = StringFilterUtil.GetMsgByMessageID(1067);
                QuickTips.ShowRedQuickTips(needTips + needString);
                return;
            }
            m_SkillSelect.SetActiveExt(false);
        }
    }

    /// <summary>
    /// 技能界面切换
    /// </summary>
    void skillShow()
    {
        // One item per skill of the shown role, reused by its skill id as name; the template and
        // the items of other roles stay hidden.
        for (int i = 0; i < m_SkillGrid.transform.childCount; i++)
        {
            m_SkillGrid.transform.GetChild(i).gameObject.SetActiveExt(false);
        }
        foreach (int skillId in DataEntry.skillRoleModel.GetRoleSkillIdList(m_proto))
        {
            Transform item = m_SkillGrid.transform.Find(skillId.ToString());
            if (item == null)
            {
                int id = skillId;
                item = GameObjectExt.Instantiate(m_SkillItem, false).transform;
                item.SetParent(m_SkillGrid.transform, false);
                item.name = id.ToString();
                SpriteManager.Instance.SetCachedImage(item.GetComponent<Image>(), DataEntry.roleModel.GetIconById(id).ToString(), false);
                item.Find("Text").GetComponent<Text>().text = DataEntry.skillModel.GetSkillConfig(id, 1).name;
                // The pick shows on the right at once; the list closes only on an open skill.
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    skill2 = id;
                    showSkillChange();
                    skillClose();
                });
            }
            item.gameObject.SetActiveExt(true);
        }
        m_SkillSelect.SetActiveExt(true);
    }

    /// <summary>
    /// 左移角色
    /// </summary>
    void roleLeft()
    {
        // Drops input while the previous step's tween is still running, and stops at index 1 since
        // index 0 is padding.
        if (!isMove)
        {
            return;
        }
        if (roleTestCur == 1)
        {
            return;
        }
        roleTestCur -= 1;
        m_proto = roleTest[roleTestCur];
        Vector3 v = m_RoleGrid.transform.localPosition;
        // The grid moves 291 units right over 0.3 s; isMove is set back by the scale tween
        // callback in showHead, which runs for the same time.
        DoTweenForLua.DOLocalMoveX(m_RoleGrid.transform.GetComponent<RectTransform>(), v.x + 291, 0.3f, null, Ease.Linear);
        isMove = false;
        showHead(roleTest, roleTestCur);
        showSkillChange();
    }

    /// <summary>
    /// 右移角色
    /// </summary>
    void roleRight()
    {
        if (!isMove)
        {
            return;
        }
        // Length - 2 is the last real role, since the final entry is padding.
        if (roleTestCur == roleTest.Length - 2)
        {
            return;
        }
        roleTestCur += 1;
        m_proto = roleTest[roleTestCur];
        Vector3 v = m_RoleGrid.transform.localPosition;
        DoTweenForLua.DOLocalMoveX(m_RoleGrid.transform.GetComponent<RectTransform>(), v.x - 291, 0.3f, null, Ease.Linear);
        isMove = false;
        showHead(roleTest, roleTestCur);
        showSkillChange();
    }

    /// <summary>
    /// 确认角色选择
    /// </summary>
    void ok()
    {
        // Role and skill are checked in that order, with messages 1068 and 1069; nothing is
        // written to the model unless both pass.
        if (!DataEntry.roleModel.IsCharOpen(m_proto))
        {
            string needTips = StringFilterUtil.GetMsgByMessageID(1068);
            QuickTips.ShowRedQuickTips(needTips);
            return;
        }
        if (!DataEntry.roleModel.IsSkillOpen(skill2))
        {
            string needTips = StringFilterUtil.GetMsgByMessageID(1069);
            QuickTips.ShowRedQuickTips(needTips);
            return;
        }
        // The model is updated before C2C_SELECT is dispatched, so its listeners read the new
        // values.
        DataEntry.roleModel.SkillID = skill2;
        DataEntry.roleModel.ProtoId = m_proto;
        Debug.Log(HtmlUtil.StringDebugColor("DataEntry.roleModel.ProtoId:" + DataEntry.roleModel.ProtoId, Color.yellow));
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_SELECT);
        ClosePanel();
    }

    /// <summary>
    /// 转换至首页
    /// </summary>
    void back()
    {
        ClosePanel();
    }

    /// <summary>
    /// 角色初始化
    /// </summary>
    void initHead()
    {
        m_RoleItem.SetActiveExt(false);
        // One clone per roleTest entry, padding included, so heads line up one to one with the
        // index used by headInit and showHead.
        for (int i = 0; i < roleTest.Length; i++)
        {
            GameObject go = null;
            if (go == null)
            {
                go = (GameObject)GameObjectExt.Instantiate(m_RoleItem,false);
                go.transform.SetParent(m_RoleGrid.transform,false);
            }
            go.SetActiveExt(true);
            int protoId = roleTest[i];
            m_ProtoGoDic[protoId] = go;
            if (roleTest[i] == 0)
            {
                // Padding slots keep their space in the grid but show no icon.
                go.transform.Find("icon").gameObject.SetActiveExt(false);
            }
            else
            {
                Image img = (Image)go.transform.Find("icon").GetComponent("Image");
                SpriteManager.Instance.SetCachedImage(img, "head" + roleTest[i], false);
                // Locked roles get the grey tint and a lock button; OnOpenCharOk reverses these
                // changes when that role is reported open.
                if (!DataEntry.roleModel.IsCharOpen(protoId))
                {
                    //图片要变灰，同时显示隐藏的其他图片
                    img.color = colorHeadGrey;
                    //激活开锁隐藏的小锁头
                    go.transform.Find("icon/imgGet").gameObject.SetActive(true);

                    var openValue = 0;
                    // openType selects the lock display: 2 shows infTxt and 3 shows the price from
                    // openValue. The same pair is handed to ClickGetChar.
                    var openType = OpenCharType(protoId, out openValue);
                    //如果是2，激活隐藏的文本
                    if (openType == 2)
                        go.transform.Find("icon/infTxt").gameObject.SetActive(true);

                    //如果是需要钱，更新钱的值
                    if (openType == 3)
                    {
                        go.transform.Find("icon/infoMoney").gameObject.SetActive(true);
                        go.transform.Find("icon/infoMoney").GetComponent<Text>().text = "x" + openValue;
                    }

                    //激活隐藏的开锁按钮
                    Image imgopenget = go.transform.Find("icon/imgGet").GetComponent<Image>();
                    SpriteManager.Instance.SetCachedImage(imgopenget, "buychar", false);
                    Button btn = go.transform.Find("icon/imgGet").GetComponent<Button>();
                    btn.onClick.AddListener(() =>
                    {
                        ClickGetChar(protoId, openType, openValue);
                    });
                }
                else
                {
                    img.color = Color.white;
                    go.transform.Find("icon/infTxt").gameObject.SetActive(false);
                    go.transform.Find("icon/imgGet").gameObject.SetActive(false);
                    go.transform.Find("icon/infoMoney").gameObject.SetActive(false);
                }
            }
        }
    }

    int OpenCharType(int protoId, out int value)
    {
        value = 0;
        return 0;
    }

    /// <summary>
    /// 点击开启角色按钮事件
    /// </summary>
    void ClickGetChar(int protoId, int openType, int openValue)
    {
        // 0 means no action. Type 2 only raises the next-day warning, and only when role 3 is
        // centred and still locked. Type 3 asks for confirmation before sending a buy request for
        // protoId.
        if (openType == 0)
        {
            return;
        }
        if (openType == 2)
        {
            var PPX = 3; //皮皮虾
            //点击的是皮皮虾弹窗提醒
            if (m_proto == PPX && !DataEntry.roleModel.IsCharOpen(PPX))
            {
                DataEntry.roleModel.ShowWarningNextDay(PPX);
            }
            return;
        }
        if (openType == 3)
        {
            string desc = "需要花费" + openValue + "个胶囊，是否开启该角色？";

            AlertManager.GetInstance().showAlert(desc,
                (kObject) =>
                {
                    ProtoRequest.BuyRole(protoId);
                }, null, null, null, 0, "确定", "取消");
            return;
        }
    }

    /// <summary>
    /// 获得技能解锁所需要的条件
    /// </summary>
    string GetSkillNeedString(int skillId)
    {
        return string.Empty;
    }

    private void PlaySelectSound(int id)
    {
        RoleSoundVo sound_vo = DataEntry.roleModel.GetRoleSoundVo(id);
        // No sound plays when the role has no sound entry or its selectSound is "0".
        if (sound_vo == null)
        {
            return;
        }
        var selectSoundId = sound_vo.selectSound;
        if (selectSoundId == "0")
        {
            return;
        }
        Engine.SoundManager.Instance.PlaySoundId(selectSoundId, 1u, null, true, false);
    }

    /// <summary>
    /// 左移右移设置透明度和缩放大小
    /// </summary>
    /// <param name="arr"></param>
    /// <param name="id"></param>
    void showHead(int[] arr, int id)
    {
        // Padding entries at both ends are skipped. Only the centred head's tween sets isMove back
        // to true, so the next step waits for it.
        for (int i = 1; i < arr.Length - 1; i++)
        {

            if (i == id)
            {
                DoTweenForLua.DOScale(m_RoleGrid.transform.GetChild(i + 1).transform.Find("icon").GetComponent<RectTransform>(), new Vector3(0.9f, 0.9f, 1), 0.3f, () =>
                {
                    isMove = true;
                });
            }
            else
            {
                DoTweenForLua.DOScale(m_RoleGrid.transform.GetChild(i + 1).transform.Find("icon").GetComponent<RectTransform>(), new Vector3(0.6f, 0.6f, 1), 0.3f);
            }
        }
        // arr[id] is the newly centred proto id, so its select sound plays as each step begins.
        PlaySelectSound(arr[id]);
    }
}
