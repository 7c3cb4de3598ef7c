/*
 * Drives the battle skill buttons: the energy-charged big skill on Btn_Skill_1, aimed through a
 * SkillJoystick, and the skill on RightFinger, aimed through a DynamicSkillJoystick. Show finds
 * the "BattleSkillUI" root and gets or adds an Updater on it, then Init builds the dictionaries,
 * wires the buttons and hooks OnUpdate into the Updater's late update. Dispatcher events write
 * remaining and original cooldowns into dictionaries keyed by skill id, and OnUpdate counts them
 * down each frame and redraws fills and text. The roll skill has its own two-charge timer, driven
 * separately through m_RollTime and m_RollTotal.
 */
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BattleSkillUI : BattleBaseUI
{

    /// <summary>
    /// Every per-position loop runs from 1 to this count, so only position 1 gets its button, CD
    /// image, text and mask registered.
    /// </summary>
    private const int SKILL_COUNT = 1;//技能的数量
    private RectTransform m_rectSkillListRoot;
    private GameObject skillVect;
    private Updater m_updater;
    /// <summary>
    /// 技能Btn
    /// </summary>
    private Dictionary<int, GameObject> m_SkillObjList;
    /// <summary>
    /// 技能Btn
    /// </summary>
    private Dictionary<int, Image> m_SkillCPList;
    /// <summary>
    /// 技能GreyBtn
    /// </summary>
    private Dictionary<int, GameObject> m_SkillCDImageObj;
    /// <summary>
    /// 技能GreyBtn
    /// </summary>
    private Dictionary<int, Image> m_SkillCDImageCP;
    /// <summary>
    /// 技能GreyBtnText
    /// </summary>
    private Dictionary<int, GameObject> m_SkillCDTextObj;
    /// <summary>
    /// 技能GreyBtnText
    /// </summary>
    private Dictionary<int, Text> m_SkillCDTextCP;
    /// <summary>
    /// 冷却时间计时
    /// </summary>
    private Dictionary<int, float> m_timeList;
    /// <summary>
    /// Charge timer for the roll skill. It is full at twice the skill's cd, each use spends one cd,
    /// and UpdateRollSkill refills it while the flag is set.
    /// </summary>
    private float m_RollTime;
    private float m_RollTotal;
    private bool m_RollTimeFlag;

    /// <summary>
    /// Full cooldown per skill id, used as the divisor when converting remaining time into a fill
    /// amount.
    /// </summary>
    private Dictionary<int, float> m_originCDList;

    private Dictionary<int, UnityEngine.UI.Button> m_skillButtonCPList;
    /// <summary>
    /// 技能Mask
    /// </summary>
    private Dictionary<int, GameObject> m_skillMaskObjList;
    /// <summary>
    /// Maps a button position to a skill id: 1 holds WEAPONSKILL1 and 2 holds WEAPONSKILL2.
    /// </summary>
    private Dictionary<int, int> m_skillList;
    private Dictionary<int, RectTransform> m_skillTransList;
    private Dictionary<int, int> m_buffSkillList;

    /// <summary>
    /// Scratch list of cooldown keys, reused every frame so OnUpdate does not write into m_timeList
    /// while enumerating it.
    /// </summary>
    private List<int> findKeys;

    /// <summary>
    /// Two fixed tables of anchored positions for slots 1–4, both filled in Init.
    /// </summary>
    private Dictionary<int, Vector2> m_skillPosOne;
    private Dictionary<int, Vector2> m_skillPosTwo;

    // buff识别相关变量
    private float m_buffBeginTime;
    private int m_curBuffId;
    private float m_buffSkillCDAdd;
    private float m_buffSkillCDSub;
    private float m_buffSkillOriginCD;
    private float m_buffRandInterval = 0.9f;
    private SkillBuffVo m_skillBuffVo;
    private bool m_isRandFlag = true;
    private bool m_isNeverClick = true;
    private bool m_isFirstClick;
    private GameObject m_effect;
    private GameObject m_effectBg;
    private Vector3 m_pos = Vector3.zero;
    //大招的效果播放时间
    private float m_beginRandTimeCount;
    public float RandomTime = 6.0f;

    public GameObject ParentObj;


    private Text m_RollSkillNum;
    private Image m_RollSkillCD;

    private float m_curBuffLifeTime;

    private Transform ChargedEffect1; // 技能1引导特效
    private Transform ChargedEffect2; // 技能2引导特效

    private float m_randTime;

    private SkillVo rollSkill;
    private Image skillPower;
    public SkillLine sl_NormalSkill, sl_BigSkill;
    /// <summary>
    /// Aiming joystick on RightFinger, configured from WEAPONSKILL1.
    /// </summary>
    private DynamicSkillJoystick tmpSJ1; //大招 1
    /// <summary>
    /// Aiming joystick on Btn_Skill_1, configured from WEAPONSKILL2. It is enabled only while the
    /// charged effect is showing.
    /// </summary>
    private SkillJoystick tmpSJ2;
    private bool isShowBigSkillEffect;
    private float m_fSkillCDImageCP4FillAmount;
    private string m_strSkillCDTextCPText;
    /// <summary>
    /// The order matters: ParentObj and m_updater must be set before Init, because initBtnSkill
    /// searches under ParentObj and AddUpdate subscribes on m_updater.
    /// </summary>
    public override void Show(GameObject parentGameObj, string UIName)
    {
        Debug.Log("!!" + parentGameObj);
        base.Show(parentGameObj, UIName);
        ParentObj = parentGameObj;
        m_rectSkillListRoot = parentGameObj.transform.Find("BattleSkillUI") as RectTransform;
        if (m_rectSkillListRoot.GetComponent<Updater>() == null)
        {
            m_updater = m_rectSkillListRoot.gameObject.AddComponent<Updater>();
        }
        else
        {
            m_updater = m_rectSkillListRoot.GetComponent<Updater>();
        }
        Init();
        base.SetActive(true);
        showSkillRoll();
    }


    /// <summary>
    /// Resets the roll charge and the cooldowns, then rebuilds the position-to-skill map. The map
    /// is cleared first because Add throws on a key that already exists.
    /// </summary>
    public void showIconAgain()
    {
        showSkillRoll();
        ClearCD();
        m_skillList.Clear();
        m_skillList.Add(1, AppConst.WEAPONSKILL1);
        m_skillList.Add(2, AppConst.WEAPONSKILL2);
        for (int i = 1; i <= SKILL_COUNT; ++i)
        {
            SetSkillIcon(i);
        }
    }

    public void Init()
    {
        m_SkillObjList = new Dictionary<int, GameObject>(4);
        m_SkillCPList = new Dictionary<int, Image>();
        m_SkillCDImageObj = new Dictionary<int, GameObject>();
        m_SkillCDImageCP = new Dictionary<int, Image>();
        m_timeList = new Dictionary<int, float>();
        m_originCDList = new Dictionary<int, float>();
        m_SkillCDTextObj = new Dictionary<int, GameObject>();
        m_SkillCDTextCP = new Dictionary<int, Text>();
        m_skillButtonCPList = new Dictionary<int, UnityEngine.UI.Button>();
        m_skillMaskObjList = new Dictionary<int, GameObject>();
        findKeys = new List<int>();
        m_skillList = new Dictionary<int, int>();
        m_buffSkillList = new Dictionary<int, int>();
        m_skillBuffVo = new SkillBuffVo();
        m_skillTransList = new Dictionary<int, RectTransform>();
        m_skillPosOne = new Dictionary<int, Vector2>();
        m_skillPosTwo = new Dictionary<int, Vector2>();
        m_skillPosOne.Add(1, new Vector2(352, -230));
        m_skillPosOne.Add(2, new Vector2(423, -108));
        m_skillPosOne.Add(3, new Vector2(566, -78));
        m_skillPosOne.Add(4, new Vector2(492, -211));
        m_skillPosTwo.Add(1, new Vector2(347, -160));
        m_skillPosTwo.Add(2, new Vector2(443, -70));
        m_skillPosTwo.Add(3, new Vector2(566, -45.6f));
        m_skillPosTwo.Add(4, new Vector2(338, -282));
        m_skillList.Add(1, AppConst.WEAPONSKILL1);
        m_skillList.Add(2, AppConst.WEAPONSKILL2);
        initBtnSkill();
        SetBuffSkillImage(false);
        AddUpdate(true);
        for (int i = 1; i <= SKILL_COUNT; ++i)
        {
            SetSkillIcon(i);
        }
    }

    /// <summary>
    /// Falls back to range 1 and cursor None, then overwrites every output from the level-1 config
    /// of the skill. The config's rangevalue feeds both hurtRange and angle. For example, rangetype
    /// 2 gives Fan, and any value outside 1–6 gives FixedDir.
    /// </summary>
    public void GetSkillRange(int id, out float range, out float hurtRange, out float angle, out SkillCursor.CursorType type)
    {
        range = 1f;
        hurtRange = 0f;
        angle = 0f;
        type = SkillCursor.CursorType.None;

        var vo = DataEntry.skillModel.GetSkillConfig(id, 1);
        var rangeType = vo.rangetype;
        range = vo.range;
        angle = hurtRange = vo.rangevalue;
        switch (rangeType)
        {
            case 1:  //圆形范围
                type = SkillCursor.CursorType.FixedCircle;
                break;

            case 2: //扇形范围
                type = SkillCursor.CursorType.Fan;
                break;

            case 6:
                type = SkillCursor.CursorType.FixedFan;
                break;

            case 4: //直线
                type = SkillCursor.CursorType.Circle;
                break;

            case 3: //矩形
                type = SkillCursor.CursorType.Squre;
                break;
            case 5: //扇形搜索
                type = SkillCursor.CursorType.FanSight;
                break;

            default:
                type = SkillCursor.CursorType.FixedDir;
                break;
        }
    }

    /// <summary>
    /// Copies the range, hurt radius, angle and cursor type from GetSkillRange onto a joystick. The
    /// overload below does the same for DynamicSkillJoystick.
    /// </summary>
    private void InitSkillLine(SkillJoystick sl,int id)
    {
        float range, hurtRange, angle;
        SkillCursor.CursorType type;
        GetSkillRange(id, out range,out hurtRange,out angle,out type);
        sl.SkillRadius = range;
        sl.SkillHurtRadius = hurtRange;
        sl.SkillAngle = angle;
        sl.cursorType = type;
    }

    private void InitSkillLine(DynamicSkillJoystick sl, int id)
    {
        float range, hurtRange, angle;
        SkillCursor.CursorType type;
        GetSkillRange(id, out range, out hurtRange, out angle, out type);
        sl.SkillRadius = range;
        sl.SkillHurtRadius = hurtRange;
        sl.SkillAngle = angle;
        sl.cursorType = type;
    }

    public void initBtnSkill()
    {
        ChargedEffect1 = ParentObj.transform.Find("Btn_Skill_1/Charged").transform;
        ChargedEffect1.gameObject.SetActiveExt(false);
        GameObject skillBtnPrefab = null;
        GameObject skillPrefab = null;

        Button tmpBt;
        GameObject tmpObj;
        // Clears all three TouchManager skill callbacks and the button's click listeners before
        // anything is rewired, so repeated Init calls do not stack handlers.
        for (int i = 1; i <= SKILL_COUNT; i++)
        {
            tmpObj = ParentObj.transform.Find("Btn_Skill_" + i).gameObject;
            tmpBt = tmpObj.GetComponent<Button>();
            Singleton<TouchManager>.Instance.skillTouchCallBack1 = null;
            Singleton<TouchManager>.Instance.skillTouchCallBack2 = null;
            Singleton<TouchManager>.Instance.skillTouchCallBack3 = null;
            tmpBt.onClick.RemoveAllListeners();
        }

        tmpObj = ParentObj.transform.Find("Btn_Skill_1").gameObject;
        tmpSJ2 = tmpObj.GetComponent<SkillJoystick>();
        if (tmpSJ2 == null) { tmpSJ2 = tmpObj.AddComponent<SkillJoystick>(); }
        InitSkillLine(tmpSJ2, AppConst.WEAPONSKILL2);
        tmpSJ2.skillPos = 2;
        tmpSJ2.Load();
        tmpSJ2.enabled = ChargedEffect1.gameObject.activeSelf;

        tmpObj = ParentObj.transform.Find("RightFinger").gameObject;
        // Uses GetComponent only, with no AddComponent fallback, so RightFinger must already carry
        // a DynamicSkillJoystick.
        tmpSJ1 = tmpObj.GetComponent<DynamicSkillJoystick>();
        InitSkillLine(tmpSJ1, AppConst.WEAPONSKILL1);
        tmpSJ1.skillPos = 1;
        tmpSJ1.Load();

        for (int i = 1; i <= SKILL_COUNT; i++)
        {
            tmpObj = ParentObj.transform.Find("Btn_Skill_" + i).gameObject;
            m_skillTransList[i] = tmpObj.transform as RectTransform;

            skillPrefab = tmpObj.transform.Find("Skill_1").gameObject;
            skillBtnPrefab = skillPrefab.transform.Find("Img_Skill_" + i).gameObject;
            tmpBt = tmpObj.GetComponent<Button>();
            // Registers the button's touch area with TouchManager. The anchored position is
            // shifted up by DEFAULT_SCREEN_HEIGHT, and the rect's width and height are passed
            // along.
            Singleton<TouchManager>.Instance.RegisterRightButton(tmpObj, new Vector2(0, GameTools.DEFAULT_SCREEN_HEIGHT) + tmpObj.transform.GetComponent<RectTransform>().anchoredPosition, tmpObj.transform.GetComponent<RectTransform>().rect.width, tmpObj.transform.GetComponent<RectTransform>().rect.height);

            m_SkillCDImageObj[i] = skillPrefab.transform.Find("ImgCD").gameObject;
            m_SkillCDImageObj[i].SetActiveExt(true);
            m_SkillCDImageCP[i] = m_SkillCDImageObj[i].GetComponent<Image>();

            m_SkillCDTextObj[i] = skillPrefab.transform.Find("textCD").gameObject;
            m_SkillCDTextObj[i].SetActiveExt(true);
            m_SkillCDTextCP[i] = m_SkillCDTextObj[i].GetComponent<Text>();

            m_SkillObjList[i] = tmpObj;
            m_SkillCPList[i] = skillBtnPrefab.GetComponent<Image>();

            m_skillMaskObjList[i] = skillPrefab.transform.Find("lock").gameObject;
            m_skillButtonCPList[i] = tmpBt;
            m_skillMaskObjList[i].SetActiveExt(false);
        }
    }
    /// <summary>
    /// Subscribes to five events. RemoveListeners uses the same type arguments, so each
    /// subscription is paired with its removal.
    /// </summary>
    public override void AddListeners()
    {
        base.AddListeners();
        GameDispatcher.AddEventListener<int, int, float>(CSharpGameEvent.C2C_BATTLE_SKILL_CD, OnSetCD);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_BATTLE_WEAPON_SWAP_COMPLETE, ChangeSkillBtnSprite);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_ROLLSKILL_USE, UseRollSkill);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_POWER_CHANGE, OnSkillPowerChanged);
        GameDispatcher.AddEventListener<int, float>(CSharpGameEvent.C2C_BATTLE_SKILL_RESET_CD, OnSpecialSkillBuffRemoveCD);
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener<int, int, float>(CSharpGameEvent.C2C_BATTLE_SKILL_CD, OnSetCD);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_BATTLE_WEAPON_SWAP_COMPLETE, ChangeSkillBtnSprite);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_ROLLSKILL_USE, UseRollSkill);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_POWER_CHANGE, OnSkillPowerChanged);
        GameDispatcher.RemoveEventListener<int, float>(CSharpGameEvent.C2C_BATTLE_SKILL_RESET_CD, OnSpecialSkillBuffRemoveCD);
    }

    public void OnSkillPowerChanged()
    {
    }

    /// <summary>
    /// Unsubscribes from events and unhooks OnUpdate from the Updater, so a destroyed panel stops
    /// counting down.
    /// </summary>
    public override void Destroy()
    {
        RemoveListeners();
        AddUpdate(false);
    }

    /// <summary>
    /// Re-applies the icons every frame.
    /// </summary>
    public override void Update()
    {
        base.Update();

        for (int i = 1; i <= SKILL_COUNT; ++i)
        {
            SetSkillIcon(i);
        }
    }

    public override void SetActive(bool isActive = true)
    {
        base.SetActive(isActive);
    }

    /// <summary>
    /// Reads the selected button through EventSystem and returns when nothing is selected. For
    /// Btn_Skill_1 it proceeds only at full energy (percent ≥ 1), then shows the charged effect and
    /// flags the big skill as active on MoveController.
    /// </summary>
    private void SkillBtnCallback()
    {
        
        var roleSkillList = DataEntry.skillRoleModel.GetRoleEposSkillList(DataEntry.roleModel.ProtoId, DataEntry.roleModel.Epos);
        var obj = EventSystem.current.currentSelectedGameObject;
        if (obj == null)
        {
            return;
        }


        string name = obj.name;
        List<int> monsterInfo = new List<int>();
        //获取当前位置
        Vector3 fwToCenter = SceneController.Instance.CurrentScene.mainRole.position;

        switch (name)
        {
            case "Btn_Skill_1":
                if (EntityMainRole.Instance.m_currentEnergyPercent < 1)
                {
                    return;
                }
                SetBigSkillEffect(true);
                Singleton<MoveController>.Instance.IsActiveBigSkill = true;
                break;
            case "Btn_Skill_2":
                break;
        }
    }

    /// <summary>
    /// Undoes SkillBtnCallback once WEAPONSKILL2 is cast: it clears the flag, empties energy and
    /// hides the effect. OnUpdate shows the effect again when energy refills.
    /// </summary>
    public void CallBackForUseSkill(int skillID)
    {
        if (skillID == AppConst.WEAPONSKILL2)
        {
            Singleton<MoveController>.Instance.IsActiveBigSkill = false;
            EntityMainRole.Instance.ResetCurrentEnergy();
            SetBigSkillEffect(false);
        }
    }

    /// <summary>
    /// Spends one charge. With cd 5, the timer drops from a full 10 to 5 and the refill in
    /// UpdateRollSkill starts.
    /// </summary>
    public void UseRollSkill()
    {
        m_RollTime -= m_RollTotal;
        m_RollTimeFlag = true;
    }

    /// <summary>
    /// Sets the role's Epos to 1 when the new weapon's epos is 1 and to 2 for any other value, then
    /// refreshes the icons.
    /// </summary>
    public void ChangeSkillBtnSprite()
    {
        int id = EntityMainRole.Instance.weaponId;
        var weaponVo = DataEntry.weaponModel.GetWeaponConfig(id);
        if (weaponVo.epos == 1)
        {
            DataEntry.roleModel.Epos = 1;
        }
        else 
        {
            DataEntry.roleModel.Epos = 2;
        }
        for (int i = 1; i <= SKILL_COUNT; ++i)
        {
            SetSkillIcon(i);
        }
    }

    public void OpenSkillIcon()
    {
        ParentObj.transform.Find("Btn_Skill_1").gameObject.SetActive(true);
        ParentObj.transform.Find("RightFinger").gameObject.SetActive(true);
    }

    public void CloseSkillIcon()
    {
        ParentObj.transform.Find("Btn_Skill_1").gameObject.SetActive(false);
        ParentObj.transform.Find("RightFinger").gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Re-activates the button object first. Positions above 3 stop after that step. Position 1
    /// always shows the WEAPONSKILL2 icon, whatever m_skillList holds, while the other positions
    /// take their icon id from m_skillList. Sprite names are "Skill_" followed by the id.
    /// </summary>
    private void SetSkillIcon(int skillPos)
    {
        if (m_SkillObjList[skillPos].activeSelf == false)
        {
            m_SkillObjList[skillPos].SetActive(true);
        }

        if (skillPos > 3)
        {
            return;
        }
        if (skillPos == 1)
        {
            Image img = m_skillMaskObjList[skillPos].GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(img, "lock");
            SpriteManager.Instance.SetCachedImage(m_SkillCPList[skillPos], "Skill_" + AppConst.WEAPONSKILL2);
        }
        else
        {
            int skillId = 0;
            skillId = m_skillList[skillPos];
            Image img = m_skillMaskObjList[skillPos].GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(img, "lock");
            SpriteManager.Instance.SetCachedImage(m_SkillCPList[skillPos], "Skill_" + skillId);
        }
    }

    /// <summary>
    /// The roll skill's id is ignored here because its cooldown runs on the m_Roll fields. For any
    /// other skill, the remaining and full cooldowns are stored under the skill id, replacing an
    /// earlier entry.
    /// </summary>
    private void OnSetCD(int skillId, int skillIndex, float cdTime)
    {
        if (DataEntry.skillRoleModel.GetRollSkillId() == skillId)
        {

        }
        else
        {
            if (!m_timeList.ContainsKey(skillId))
            {
                m_timeList.Add(skillId, cdTime);
            }
            else
            {
                m_timeList[skillId] = cdTime;
            }
            m_originCDList[skillId] = cdTime;
        }
    }
    /// <summary>
    /// A skill id of 0 is ignored. Only skills that already have a cooldown entry are reset, so
    /// this never starts a new cooldown.
    /// </summary>
    private void OnSpecialSkillBuffRemoveCD(int skillId, float cdTime)
    {
        if (skillId == 0)
        {

        }
        else
        {
            if (m_timeList.ContainsKey(skillId))
            {
                m_timeList[skillId] = cdTime;
                m_originCDList[skillId] = cdTime;
            }
        }
    }

    /// <summary>
    /// Acts only when the state actually changes. The Btn_Skill_1 joystick is enabled exactly while
    /// the effect shows, so the big skill can be aimed only when charged.
    /// </summary>
    public void SetBigSkillEffect(bool isShow)
    {
        if (ChargedEffect1.gameObject.activeSelf != isShow)
        {
            ChargedEffect1.gameObject.SetActive(isShow);
            if (tmpSJ2 != null) { tmpSJ2.enabled = isShow; }
        }
    }

    /// <summary>
    /// Add and remove must be paired, because a second += would run OnUpdate twice per frame and
    /// double the countdown.
    /// </summary>
    private void AddUpdate(bool isAdd = true)
    {
        if (isAdd)
        {
            m_updater.onLateUpdate += OnUpdate;
        }
        else
        {
            m_updater.onLateUpdate -= OnUpdate;
        }
    }

    private void OnUpdate(float dt)
    {
        // Keys are copied first so that the loop below changes values without enumerating
        // m_timeList. Skills for which SkillIsEnergy returns true are not counted down.
        findKeys.Clear();
        foreach (var item in m_timeList)
        {
            findKeys.Add(item.Key);
        }
        for (int i = 0; i < findKeys.Count;++i)
        {
            if (EntityMainRole.Instance.SkillIsEnergy(findKeys[i]))
            {
                continue;
            }
            m_timeList[findKeys[i]] -= dt;
        }

        // On a carrier, position 4 shows remaining over full cooldown. For example, 2 of 8 seconds
        // gives fill 0.25 and text "2.0". This branch draws only when a position-4 CD image is
        // registered.
        if (EntityMainRole.Instance.isOnCarrier) //机甲skill
        {
            if (m_timeList.ContainsKey(DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId)
                    && m_timeList[DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId] > 0
                    && m_SkillCDImageCP.ContainsKey(4))
            {
                m_SkillCDImageCP[4].fillAmount = m_timeList[DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId] / m_originCDList[DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId];
                m_SkillCDTextCP[4].text = m_timeList[DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId].ToString("f1");
            }
            else if (m_timeList.ContainsKey(DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId) 
                     && m_timeList[DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId] <= 0)
            {
                m_timeList[DataEntry.roleModel.GetCarrierVo(EntityMainRole.Instance.CarrierId).skillId] = 0;
                if (m_SkillCDImageCP.ContainsKey(4) && m_SkillCDImageCP[4].fillAmount == 0)
                {
                    m_SkillCDImageCP[4].fillAmount = 0;
                }
            }
        }
        else   //skill
        {
            for (int i = 1; i <= SKILL_COUNT; i++)
            {
                // Expired cooldowns are clamped to 0, and running ones are left alone.
                if ((m_timeList.ContainsKey(m_skillList[i])) && (m_timeList[m_skillList[i]] > 0))
                {
                }
                else if (m_timeList.ContainsKey(m_skillList[i]) && (m_timeList[m_skillList[i]] <= 0))
                {
                    m_timeList[m_skillList[i]] = 0;
                }
            }
            // The big skill's fill follows energy. Full energy shows the charged effect. Below
            // full, the icon is tinted from grey toward white: 0.4 gives 0.7 on each channel.
            float num = EntityMainRole.Instance.m_currentEnergyPercent;
            m_SkillCDImageCP[1].fillAmount = num;
            if (num >= 1)
            {
                SetBigSkillEffect(true);
            }
            else
            {
                Transform tmpTrans = m_SkillCDImageCP[1].transform;
                tmpTrans.parent.Find("Img_Skill_1").GetComponent<Image>().color = new Color(0.5f + num / 2, 0.5f + num / 2, 0.5f + num / 2, 1f);
            }
            
            // Shows energy as a truncated percentage; for example, 37 of 50 gives "74%".
            m_SkillCDTextCP[1].text = ((int)(EntityMainRole.Instance.currentEnergy / EntityMainRole.Instance.maxEnergy * 100)).ToString()+"%";

            //技能C的刷新逻辑
            UpdateRollSkill(dt);
        }
    }

    /// <summary>
    /// Adds dt until the timer reaches twice cd. An overshooting step is clamped to exactly 2×cd on
    /// the next frame, and only then does the equality hold, the refill stop and the second icon
    /// appear. With cd 5 and the timer at 2, the overlay shows fill 1 − 2/5 = 0.6. From 5 upward at
    /// least one charge is ready, so the overlay hides. The icons change only when a position-3
    /// icon is registered.
    /// </summary>
    private void UpdateRollSkill(float dt)
    {
        if (m_RollTimeFlag)
        {
            if (m_RollTime < m_RollTotal * 2)
            {
                m_RollTime += dt;
            }
            else { m_RollTime = m_RollTotal * 2; }

            if (m_RollTime == m_RollTotal * 2)
            {
                m_RollTimeFlag = false;
                if (m_SkillCPList.ContainsKey(3))
                {
                    SpriteManager.Instance.SetCachedImage(m_SkillCPList[3], "Skill_" + DataEntry.skillRoleModel.GetRollIcon2());
                }
            }
            else if (m_SkillCPList.ContainsKey(3))
            {
                if (m_RollTime < m_RollTotal)
                {
                    UtilsExtends.SetActiveExt(m_SkillCDImageObj[3].gameObject, true);
                    m_SkillCDImageObj[3].GetComponent<Image>().fillAmount = 1 - m_RollTime % m_RollTotal / m_RollTotal;
                }
                else
                {
                    UtilsExtends.SetActiveExt(m_SkillCDImageObj[3].gameObject, false);
                }
                SpriteManager.Instance.SetCachedImage(m_SkillCPList[3], "Skill_" + DataEntry.skillRoleModel.GetRollIcon1());

            }
        }
    }

    /// <summary>
    /// Zeroes the timer and the fill for each position's skill. The indexer creates a timer entry
    /// if one is missing.
    /// </summary>
    public void ClearCD()
    {
        for (int i = 1; i <= SKILL_COUNT; i++)
        {
            m_timeList[m_skillList[i]] = 0;
            m_SkillCDImageCP[i].fillAmount = 0;
        }
    }

    /// <summary>
    /// Toggles only on a change. While the cooldown shows, the CD image and text are visible and
    /// the button is disabled.
    /// </summary>
    public void UpdateInfo(int skillIndex, bool isCDing)
    {
        if (isCDing != m_SkillCDImageObj[skillIndex].activeSelf)
        {
            UtilsExtends.SetActiveExt(m_SkillCDImageObj[skillIndex], isCDing);
            UtilsExtends.SetActiveExt(m_SkillCDTextObj[skillIndex], isCDing);
            m_skillButtonCPList[skillIndex].enabled = !isCDing;
        }
    }

    /// <summary>
    /// Refuses to enable the button while its CD image is still showing; disabling always goes
    /// through.
    /// </summary>
    public void SetSkillButton(int skillPos, bool enabled)
    {
        if (enabled && m_SkillCDImageObj[skillPos].activeSelf)
        {
            return;
        }
        m_skillButtonCPList[skillPos].enabled = enabled;
    }

    public void SetBuffSkillImage(bool hideFoot = true)
    {
    }

    /// <summary>
    /// Starts the roll timer at a full 2×cd. If no config is found, the previous values stay, and
    /// the refill flag is cleared in every case.
    /// </summary>
    private void showSkillRoll()
    {

        var skillData = DataEntry.skillModel.GetSkillConfig(DataEntry.skillRoleModel.GetRollSkillId(), 1);
        if (skillData != null)
        {
            m_RollTime = skillData.cd * 2;
            m_RollTotal = skillData.cd;
            rollSkill = skillData;
        }

        m_RollTimeFlag = false;
    }

    /// <summary>
    /// Gray makes the icons fully transparent (Color.clear), and otherwise they return to white.
    /// </summary>
    public override void SetGray(bool isGray)
    {
        if (isGray)
        {
            for (int i = 1; i <= SKILL_COUNT; ++i)
            {
                m_SkillCPList[i].color = Color.clear;
            }
        }
        else
        {
            for (int i = 1; i <= SKILL_COUNT; ++i)
            {
                m_SkillCPList[i].color = Color.white;
            }
        }
    }
}
