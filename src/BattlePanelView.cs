/*
 * Runs the battle HUD: it loads the UGUIBattlePanel bundle once, caches its child widgets by path
 * in Init, and then updates them from GameDispatcher events, from public calls made elsewhere, and
 * from three per-frame GlobalTimer update hooks. Most timed effects use GlobalTimer interval
 * timers that count a local millisecond budget down to exactly zero and then clear themselves.
 * Three FIFO queues keep broadcast kills, broadcast messages and achievement cells on screen one
 * at a time, and a separate KillMsg queue is drained by OnShowMsg whenever the previous kill
 * banner has finished. Nearly every widget field stays null until LoadBattlePanelUIComplete has
 * run Init, so most public methods need the panel loaded first. The scene type (52, 53 or 54)
 * decides which mode widgets are shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Engine;
using DG;
using DG.Tweening;
using LuaFramework;
using Engine.Utility;

/// <summary>
/// Reached through Singleton&lt;BattlePanelView&gt;. Every widget field below points into the
/// single panel object held in m_BattlePanelObj, so the fields stay valid for as long as that
/// object does.
/// </summary>
public class BattlePanelView : Singleton<BattlePanelView> {
    /// <summary>
    /// Stays null until the bundle download completes. loadBattlePanelUI uses null here to choose
    /// between starting the download and just resetting an already built panel.
    /// </summary>
    private GameObject m_BattlePanelObj = null;
    private BattleRoleUI m_BattleRoleUI;
    private BattleSkillUI m_BattleSkillUI;
    private BattleRankPanel m_BattleRankPanel;
    /// <summary>
    /// Holds the isActive argument across the asynchronous download, so LoadBattlePanelUIComplete
    /// can hide the panel afterwards when it was loaded inactive.
    /// </summary>
    private bool m_DefaultState = false;
    private GameObject m_BackBtnObj;
    private Button m_BackBtnCP;
    private Image m_Icon_Ping;
    private Text m_Txt_Ping;
    private GameObject m_ShijianNode = null;
    private bool m_isCarrierUp = false;

    private Image m_skillVectCP;
    private bool m_expandRank = true;
    
    /// <summary>
    /// Keys 1 and 2 hold the tens-digit and units-digit images of the resurrection countdown. Init
    /// fills them and UpateResurTime writes to them.
    /// </summary>
    private Dictionary<int, Image> m_numGrid = null;
    
    private GameObject m_counterUI = null;
    private Text m_KillTipsText = null;
    private Text m_Txt_Victim = null;
    private Text m_RelifeTimeText = null;
    private Transform m_broadcastKill = null;
    private Transform m_broadcastMessage = null;
    private Text m_broadcastMessageText = null;
    private Transform m_broadcastTactic = null;
    private Transform m_Hint = null;
    private Text m_HintText = null;
    private Transform m_BattleAchieve = null;
    private Transform m_Cell = null;
    private Transform m_Cell_Img_Bg = null;
    private Transform m_Cell_Img_Icon = null;
    private GameObject m_KillMsgUI = null;
    private GameObject m_KillerObj1 = null;
    private GameObject m_KillerObj2 = null;
    private Text m_KillMsgText = null;
    /// <summary>
    /// Id of the GlobalTimer that ends the current kill banner. It is cleared before each new
    /// banner, so only one timeout is live at a time.
    /// </summary>
    private int _msgTimeOutId = 0;
    /// <summary>
    /// Pending kill banners. PushKillMsg only enqueues, and OnShowMsg dequeues one entry per update
    /// whenever m_msgEnd is true.
    /// </summary>
    private Queue<KillMsg> m_queueMsg = new Queue<KillMsg>();
    /// <summary>
    /// True while no kill banner is on screen. ShowKillMsg sets it false, and the banner's final
    /// scale-tween callback sets it back to true.
    /// </summary>
    private bool m_msgEnd = true;
    private Image m_GunIcon;
    private Image m_GunBack;
    private GameObject m_Gun;
    /// <summary>
    /// Milliseconds left on the temporary weapon. Zero means no weapon timer is running, and
    /// OnWeapon returns early in that case.
    /// </summary>
    private float m_GunTime = 0f;
    /// <summary>
    /// Total duration given to onWeaponChange. It is the denominator OnWeapon uses to compute the
    /// fill of the background ring.
    /// </summary>
    private float m_GunTitleTime = 0f;
    /// <summary>
    /// These three flags make each of the 3 s, 2 s and 1 s flashes fire only once per weapon timer.
    /// OnWeapon resets them when the timer expires.
    /// </summary>
    private bool m_GunIconRound1 = true;
    private bool m_GunIconRound2 = true;
    private bool m_GunIconRound3 = true;
    private RectTransform m_stepRect;
    private Image m_step1Img;
    private Image m_step2Img;
    private Image m_step3Img;
    private RectTransform m_CollectMsgRect;
    private Text m_CollectInfoText;
    private Text m_TotalKillText;          
    private Text m_TotalDeadText;
    private Text m_TotalAssestText;
    /// <summary>
    /// Id of the 15-second cooldown timer that the talk button starts. The timer's callback sets
    /// isSound back to true.
    /// </summary>
    public int soundTimer = 0;
    private GameObject m_Talk = null;
    private GameObject m_TalkTip = null;
    private GameObject m_TalkTip2 = null;
    /// <summary>
    /// Role id of the speaker whose voice message is currently playing. OnSoundPlay sets it, and
    /// the follow button in Init sends it with ReqGuanzhu.
    /// </summary>
    private int m_CurId = -1;
    private int m_TimerId = 0;
    private GameObject m_Btn = null;
    private GameObject m_Set = null;
    private GameObject m_Rank = null;
    private GameObject m_Tip = null;
    private GameObject m_Laba = null;
    private GameObject m_jineng1 = null;
    private bool m_IsAuto = false;
    
    private RectTransform m_rectRightFinger;
    private RectTransform m_rectSkillVect;
    private RectTransform m_btnRoll;
    private GameObject m_ResurObj;
    private Text m_DownTimeText;
    private GameObject m_ResurTimeObj;
    private bool m_IsOpen = false;
    
    private GameObject m_DownTimeObj;
    
    private GameObject m_Auto;
    private GameObject m_Hand;
    private GameObject m_VoiceOn;
    private GameObject m_VoiceOff;
    private bool m_isVoice = true;
    private Text m_Lv;
    private Slider m_ExpSlider;
    /// <summary>
    /// Read once when the field is initialised. The constructor treats entries 0 and 1 both being
    /// "0" as voice off, and setVoiceOn and setVoiceOff always write both entries together.
    /// </summary>
    private string[] m_setting = AccountConfig.Instance.GetGameSetting();
    
    private GameObject m_Tactic;
    private GameObject m_LabelBattle;
    private GameObject m_LabelDef;
    private GameObject m_LabelGather;
    /// <summary>
    /// The values 1 to 3 match the action ids that AddAnnounceActionClick sends, and
    /// onAnnounceAction casts the received id back to this enum to choose a label.
    /// </summary>
    public enum Announce_Action {
        Battle = 1,
        Def,
        Gather
    };
    /// <summary>
    /// Incremented on every announced action. Nothing shown here reads it.
    /// </summary>
    private int AnnounceActionNum = 0;
    private int m_anTimer;
    private Button m_BattleAction;
    private Button m_DefAction;
    private Button m_GatherAction;
    private int m_ActionTimer;
    /// <summary>
    /// Blocks a second command until onAnnounceAction's 3-second banner timer clears it.
    /// </summary>
    private bool isHandleAction = false;
    /// <summary>
    /// All three queues are created in Init and are null before it, so ClearTipQueue must not be
    /// called before the panel has loaded. The head entry of each queue stays in place while it is
    /// on screen.
    /// </summary>
    private Queue ShowAchieveQueue = null;
    private Queue ShowBroadcastMessageQueue = null;
    private Queue ShowBroadcastKillQueue = null;
    
    private Text m_AllyBountyTeamScore;
    private Text m_EnemyBountyTeamScore;
    private GameObject m_TeamScore;
    private GameObject m_BountyScore;
    /// <summary>
    /// Ids of the timers that count the ally and enemy bounty scores up. onPointChange clears each
    /// one before restarting it.
    /// </summary>
    private int m_aStarTimer;
    private int m_bStarTimer;
    
    // 开始战斗特效
    private GameObject m_Prepare;
    private EasyTween m_GameStartET;
    private EasyTween m_DeathET;
    private GameObject m_GameStartEvent;
    private GameObject m_DeathEvent;
    private bool temp = false;
    /// <summary>
    /// This and the isPlayed flags below make each timed event fire only once per battle.
    /// InitSceneModeUI resets them all.
    /// </summary>
    private bool isPlayedDeathEvent = false;

    // 战斗中
    private int m_BattleTipsCount = 0;
    /// <summary>
    /// The team-head container (Mode/Multi). InitBattlePlayerStatus shows it, and InitSceneModeUI
    /// hides it for scene type 53.
    /// </summary>
    private GameObject m_TeamUI;
    private GameObject m_ModeMeleeUI;
    private EasyTween m_FrenzyET;
    private EasyTween m_KillSpreeET;
    private bool isPlayedFrenzyEvent = false;
    private bool isPlayedCountDown = false;
    private bool isPlayedQuickCD = false;
    /// <summary>
    /// Shooting guide overlay. onStartBattle shows it only when iShowBattleTip() is true, and later
    /// tip events can only hide it.
    /// </summary>
    private GameObject m_ShootRect;

    public delegate void CALLBACK(object param = null);
    /// <summary>
    /// Supplied on each loadBattlePanelUI call and invoked with null once the panel is ready.
    /// </summary>
    private CALLBACK m_completeCallBack = null;

    /// <summary>
    /// While false, ShowStepTips returns at once, so no newbie step images are ever looked up or
    /// shown.
    /// </summary>
    public bool activeNewbieStep = false;
    private int m_newbieStep = 0;
    /// <summary>
    /// Counts how many of steps 2 and 3 have been reported since step 1. Step 3 appears when the
    /// count reaches 2.
    /// </summary>
    private int stepClickCount = 0;
    /// <summary>
    /// m_TalkTimer ends the 5-second talk window, m_TalkTimer2 ticks the visible countdown, and
    /// m_TalkCount is the number shown.
    /// </summary>
    private int m_TalkTimer=0;
    private int m_TalkTimer2 = 0;
    private int m_TalkCount = 0;
    private int debugCount=0;

    public bool isInit = false;
    public bool isSound = true;
    public int m_CounterTimer;

    /// <summary>
    /// Creates the sub-UI helpers without any GameObjects, so they have nothing to show until Init
    /// hands them the panel. For example, settings beginning "0","0" give m_isVoice false, while
    /// "1","0" or "0","1" give true.
    /// </summary>
    public BattlePanelView()
    {
        m_BattlePanelObj = null;
        m_BattleRoleUI = new BattleRoleUI();
        m_BattleSkillUI = new BattleSkillUI();
        m_numGrid = new Dictionary<int, Image>();
        m_BattleRankPanel = new BattleRankPanel();
        if (m_setting[0].Equals("0") && m_setting[1].Equals("0"))
        {
            m_isVoice = false;
        }
        else
        {
            m_isVoice = true;
        }
    }


    public GameObject BattlePanelObj
    {
        get { return m_BattlePanelObj; }
    }
    public RectTransform RightFingerRectTransform
    {
        get { return m_rectRightFinger; }
    }

    //document: 上层引导
    public void ShowBattleGuideTip(string str)
    {
        m_Hint.gameObject.SetActive (true);
        m_HintText.text = str;
    }

    //document: 上层引导
    public void CloseBattleGuideTip()
    {
        m_Hint.gameObject.SetActive (false);
    }

    public BattleSkillUI BattleSkillUI
    {
        get { return m_BattleSkillUI; }
    }

	/// <summary>
	/// Drops every pending tip. An item already on screen keeps its own timer, and when that timer
	/// fires it finds the queue empty and dequeues nothing.
	/// </summary>
	public void ClearTipQueue()
	{
		ShowAchieveQueue.Clear();
		ShowBroadcastMessageQueue.Clear();
		ShowBroadcastKillQueue.Clear();
	}

    /// <summary>
    /// The first call downloads the bundle asynchronously and finishes in
    /// LoadBattlePanelUIComplete. Every later call resets the existing panel synchronously for a
    /// new battle. The callback always runs on the first load, but on later calls it runs only when
    /// isActive is true.
    /// </summary>
    public void loadBattlePanelUI(bool isActive = true, CALLBACK callback = null)
    {
        m_completeCallBack = callback;
        // Null means the panel has never been built, so isActive has to wait in m_DefaultState
        // until the download completes.
        if (m_BattlePanelObj == null)
        {
            m_DefaultState = isActive;
            string url = URLConst.GetUI("UGUIBattlePanel");
            Engine.ResourceManager.Instance.DownLoadBundle(url, LoadBattlePanelUIComplete, 500);
        }
        else
        {
            // Re-entering a battle with the cached panel: the gun timer display, skill buttons,
            // player heads, kill, death and assist counters, and mode widgets are all reset to
            // their starting state.
            SetActive(isActive);
            m_Gun.SetActiveExt(false);
            showSkill();
            ShowLv();
            InitBattlePlayerStatus();
            InitBattleCount();
            InitSceneModeUI();
            if (isActive && m_completeCallBack != null)
            {
                m_completeCallBack(null);
            }
            // Checked after the callback, so the panel ends up hidden during story playback
            // whatever the callback did to it.
            if (DataEntry.roleModel.isPlayingStory)
            {
                SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refreshes and rebinds the skill buttons before opening them. onStartBattle calls this after
    /// onPrepareBattle has closed them.
    /// </summary>
    public void OpenSkillIcon()
    {
        showSkill();
        m_BattleSkillUI.OpenSkillIcon();
    }

    public void CloseSkillIcon()
    {
        m_BattleSkillUI.CloseSkillIcon();
    }

    private void showSkill()
    {
        m_BattleSkillUI.showIconAgain();
        m_BattleSkillUI.initBtnSkill();
    }

    /// <summary>
    /// userData is not used. The instance is fetched by the same UI URL that was downloaded. Init
    /// must run first because every step below touches widgets that Init caches.
    /// </summary>
    private void LoadBattlePanelUIComplete(object userData)
    {
        m_BattlePanelObj = Engine.ResourceManager.GetGameObject(URLConst.GetUI("UGUIBattlePanel"), false);
        Init();
        // Applies the isActive value stored by loadBattlePanelUI. Init has just forced the panel
        // active.
        if (!m_DefaultState)
        {
            SetActive(false);
        }
        ShowLv();
        if (m_completeCallBack != null)
        {
            m_completeCallBack(null);
        }
        if (DataEntry.roleModel.isPlayingStory)
        {
            SetActive(false);
        }
        // Opens the newbie step hints at step 1, but only when activeNewbieStep is set.
        ShowStepTips(1);
        // Clears MoveController's first-touch flags so first-touch tracking for the left, right
        // and skill areas starts over with the new panel.
        Singleton<MoveController>.Instance.hasTouchLeftOnce = false;
        Singleton<MoveController>.Instance.hasTouchRightOnce = false;
        Singleton<MoveController>.Instance.hasTouchSkillOnce = false;
    }

	/// <summary>
	/// Shows the newbie step hints. 0 and 4 hide all three images, and 1 shows steps 1 and 2 and
	/// zeroes the counter. 2 hides step 2 and 3 hides step 1, each adding one to the counter; when
	/// it reaches 2, step 3 appears. For example, 1, 2, 3 gives counts 1 then 2, so step 3 shows;
	/// calling 2 twice has the same effect.
	/// </summary>
	public void ShowStepTips(int stepcount)
	{
		if (!activeNewbieStep)
			return;
		m_newbieStep = stepcount;
		// The step images are looked up and given sprites only on the first call. This needs
		// m_BattlePanelObj to be loaded.
		if (m_stepRect == null)
		{
			m_stepRect = (RectTransform)m_BattlePanelObj.transform.Find("step");
			m_stepRect.gameObject.SetActive(true);
			m_step1Img = m_stepRect.Find("step1").gameObject.GetComponent<Image>();
			SpriteManager.GetInstance().SetCachedImage(m_step1Img, "step1", true);
			m_step2Img = m_stepRect.Find("step2").gameObject.GetComponent<Image>();
			SpriteManager.GetInstance().SetCachedImage(m_step2Img, "step2", true);
			m_step3Img = m_stepRect.Find("step3").gameObject.GetComponent<Image>();
			SpriteManager.GetInstance().SetCachedImage(m_step3Img, "step3", true);
		}
		if (stepcount == 0)
		{
			m_step1Img.gameObject.SetActive(false);
			m_step2Img.gameObject.SetActive(false);
			m_step3Img.gameObject.SetActive(false);
		}
		else if (stepcount == 1)
		{
            stepClickCount = 0;
			m_step1Img.gameObject.SetActive(true);
			m_step2Img.gameObject.SetActive(true);
			m_step3Img.gameObject.SetActive(false);
		}
		else if (stepcount == 2)
		{
			m_step2Img.gameObject.SetActive(false);
            stepClickCount++;
            if (stepClickCount == 2)
            {
                m_step3Img.gameObject.SetActive(true);
            }
		}
		else if (stepcount == 3)
		{
			m_step1Img.gameObject.SetActive(false);
            stepClickCount++;
            if (stepClickCount == 2)
            {
                m_step3Img.gameObject.SetActive(true);
            }
		}
		else if (stepcount == 4)
		{
			m_step1Img.gameObject.SetActive(false);
			m_step2Img.gameObject.SetActive(false);
			m_step3Img.gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Lets callers restart the count of steps 2 and 3 without re-showing step 1.
    /// </summary>
    public void ResetStepCount()
    {
        stepClickCount = 0;
    }

    private void InitCollectTips()
    {
        m_CollectMsgRect = (RectTransform)m_BattlePanelObj.transform.Find("CollectMsgUI/go");
        m_CollectInfoText = m_BattlePanelObj.transform.Find("CollectMsgUI/go/txtInfo").gameObject.GetComponent<Text>();
    }

    /// <summary>
    /// Caches the death panel and its two texts, then hides the panel until ShowCounterPanel fills
    /// and shows it.
    /// </summary>
    private void InitCounter()
    {
        m_counterUI       = m_BattlePanelObj.transform.Find("Dead").gameObject;
        m_KillTipsText    = m_BattlePanelObj.transform.Find("Dead/Txt_Kill").gameObject.GetComponent<Text>();
        m_RelifeTimeText  = m_BattlePanelObj.transform.Find("Dead/Txt_Countdown").gameObject.GetComponent<Text>();
        m_counterUI.SetActive(false);
    }

    /// <summary>
    /// Looks the texts up again on every call and resets them to "0". onKillCountChange and
    /// onDieCountChange parse these texts, so they must always hold a plain integer.
    /// </summary>
    private void InitBattleCount()
    {
               m_TotalKillText = m_BattlePanelObj.transform.Find("Count/Kill/Txt_Score").gameObject.GetComponent<Text>();
               m_TotalDeadText = m_BattlePanelObj.transform.Find("Count/Die/Txt_Score").gameObject.GetComponent<Text>();
               m_TotalAssestText = m_BattlePanelObj.transform.Find("Count/Assist/Txt_Score").gameObject.GetComponent<Text>();
               m_TotalKillText.text = "0";
               m_TotalDeadText.text = "0";
               m_TotalAssestText.text = "0";
    }

    /// <summary>
    /// Fills one side of the kill banner. teamType 1 shows the blue background and 2 the red one;
    /// any other value shows neither. The head sprite is the iconHead string passed in.
    /// </summary>
    private void UpdateKill(GameObject killObj, string name, string iconHead, int teamType)
    {
        Text txtName = killObj.transform.Find("txtName").gameObject.GetComponent<Text>();
        txtName.text = name;
        GameObject bkBlue = killObj.transform.Find("bkBlue").gameObject;
        GameObject bkRed  = killObj.transform.Find("bkRed").gameObject;
        // ShowKillMsg always passes 1 for one slot and 2 for the other, so the two slots always
        // show opposite colours.
        switch(teamType)
        {
            case 1:
                bkBlue.SetActive(true);
                bkRed.SetActive(false);
                break;
            case 2:
                bkBlue.SetActive(false);
                bkRed.SetActive(true);
                break;
            default :
                bkBlue.SetActive(false);
                bkRed.SetActive(false);
                break;
        }
        Image imgHead = killObj.transform.Find("imgHead").gameObject.GetComponent<Image>();
        SpriteManager.GetInstance().SetCachedImage(imgHead, iconHead, true);
    }

    /// <summary>
    /// Shows a floating text that rises from its anchor and hides itself when the tween completes.
    /// </summary>
    public void ShowCollectMsg(string msg)
    {
        m_CollectInfoText.text = msg;
        m_CollectMsgRect.gameObject.SetActive(true);
        // Resets the anchor before each tween, so a repeated call starts again from the same place
        // instead of from where the last tween stopped.
        m_CollectMsgRect.anchoredPosition = Vector3.zero;
        DoTweenForLua.DOLocalMoveYNew(m_CollectMsgRect, 100, 1,
       delegate {
            m_CollectMsgRect.gameObject.SetActive(false);
       });
    }

    /// <summary>
    /// Only enqueues. OnShowMsg displays the message on the first update where no other banner is
    /// showing.
    /// </summary>
    public void PushKillMsg(KillMsg msg)
    {
        m_queueMsg.Enqueue(msg);
    }

    /// <summary>
    /// Shows one kill banner for two entities. If either id has no entity, the method returns
    /// before clearing m_msgEnd, so the message is dropped and the next queued one can show. Both
    /// entities are cast to EntityPlayer, so the ids must belong to players.
    /// </summary>
    public void ShowKillMsg(int kill1id, int kill2id, int teamType, string msg)
    {
        EntityBase kill1 = EntityManager.Instance.GetEntity(kill1id);
        EntityBase kill2 = EntityManager.Instance.GetEntity(kill2id);
        if(kill1 == null || kill2 == null)
        {
            return;
        }
        // Marks the banner as busy before any UI work, so OnShowMsg will not start another one
        // until the closing tween has finished.
        m_msgEnd = false;
        EntityPlayer player1 = ((EntityPlayer)kill1);
        EntityPlayer player2 = ((EntityPlayer)kill2);
        string iconHead1 = "Head_" + player1.headIcon;
        string iconHead2 = "Head_" + player2.headIcon;
        string name1 = player1.Name;
        string name2 = player2.Name;
        // For the local player, the name comes from roleModel rather than from the entity.
        if (kill1id == EntityMainRole.Instance.gid) {
            name1 = DataEntry.roleModel.Name;
        }
        if (kill2id == EntityMainRole.Instance.gid) {
            name2 = DataEntry.roleModel.Name;
        }
        m_KillMsgText.text = msg;
        // teamType 0 or 1 paints the first entity blue and the second red, and any other value
        // swaps the colours.
        if (teamType == 0 || teamType == 1)
        {
            UpdateKill(m_KillerObj1, name1, iconHead1, 1);
            UpdateKill(m_KillerObj2, name2, iconHead2, 2);
        }
        else {
            UpdateKill(m_KillerObj1, name1, iconHead1, 2);
            UpdateKill(m_KillerObj2, name2, iconHead2, 1);
        }
        // Starts slightly small (0.9). The closing tween grows it to 1.1 before hiding it.
        m_KillMsgUI.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        m_KillMsgUI.SetActive(true);
        // Clears any previous banner timeout, so a banner shown early cannot be hidden by an older
        // timer.
        SingletonMonoBehaviour<GlobalTimer>.Instance.ClearTimer(_msgTimeOutId);
        _msgTimeOutId = SingletonMonoBehaviour<GlobalTimer>.Instance.AddTimer(1000, delegate
                                                                    {
                                                                    // Clears itself on the first call, so the 1000 ms
                                                                    // timer acts as a one-shot. The banner then scales
                                                                    // for 0.4 before the completion callback hides it
                                                                    // and frees the queue.
                                                                    SingletonMonoBehaviour<GlobalTimer>.Instance.ClearTimer(_msgTimeOutId);
                                                                    DoTweenForLua.DoScaleNew(m_KillMsgUI.GetComponent<RectTransform>(), new Vector3(1.1f, 1.1f, 1), 0.4f,
                                                                            delegate {
                                                                            m_KillMsgUI.SetActive(false);
                                                                            m_msgEnd = true;
                                                                            });
        });
    }

    /// <summary>
    /// Runs once per loaded panel object. It creates the tip queues, parents the panel under
    /// UGUIRootCanvas, caches widgets, registers touch and button handlers, and subscribes to
    /// events and per-frame updates. InitSceneModeUI runs last because it uses widgets cached
    /// earlier in this method.
    /// </summary>
    private void Init()
    {
        ShowBroadcastKillQueue = new Queue();
        ShowAchieveQueue = new Queue();
        ShowBroadcastMessageQueue = new Queue();
        // The panel is placed under UGUIRootCanvas at sibling index 2, which fixes its draw order
        // among that canvas's other children.
        GameObject root = GameObject.Find("UGUIRootCanvas");
        m_BattlePanelObj.transform.SetParentExt(root.transform, false);
        m_BattlePanelObj.transform.SetSiblingIndex(2);
        UtilsForLua.SetAutoSize(m_BattlePanelObj.transform as RectTransform, "FullScreenWindow");
        m_BattlePanelObj.SetActiveExt(true);
        m_Hint			 = m_BattlePanelObj.transform.Find("Hint").transform;
        m_HintText     	 = m_BattlePanelObj.transform.Find("Hint/Text").GetComponent<Text>();
        m_BattleAchieve  = m_BattlePanelObj.transform.Find("BattleAchieve").transform;
        m_Cell           = m_BattlePanelObj.transform.Find("BattleAchieve/Cell").transform;
        m_Cell_Img_Bg    = m_BattlePanelObj.transform.Find("BattleAchieve/Cell/Img_Bg").transform;
        m_Cell_Img_Icon  = m_BattlePanelObj.transform.Find("BattleAchieve/Cell/Img_Icon").transform;
        m_broadcastKill  = m_BattlePanelObj.transform.Find("Broadcast/Kill").transform;
        m_broadcastMessage = m_BattlePanelObj.transform.Find("Broadcast/Message").transform;
        m_broadcastMessageText = m_BattlePanelObj.transform.Find("Broadcast/Message/Area/Txt_Message").GetComponent<Text>();
        m_broadcastTactic = m_BattlePanelObj.transform.Find("Broadcast/Tactic").transform;
        m_Icon_Ping		 = m_BattlePanelObj.transform.Find("Count/Icon_Ping").GetComponent<Image>();
        m_Txt_Ping		 = m_BattlePanelObj.transform.Find("Count/Txt_Ping").GetComponent<Text>();
        m_Gun            = m_BattlePanelObj.transform.Find("Gun").gameObject;
        m_GunIcon        = m_BattlePanelObj.transform.Find("Gun/Img_Icon").GetComponent<Image>();
        m_GunBack        = m_BattlePanelObj.transform.Find("Gun/Img_Back").GetComponent<Image>();
        
        // Unsubscribing before subscribing keeps at most one copy of this handler on OnPingChange.
        LuaHelper.GetNetManager().NetBattleClient.OnPingChange -= handleOnPingChange;
        LuaHelper.GetNetManager().NetBattleClient.OnPingChange += handleOnPingChange;
        //初始化技能UI.
        m_BattleSkillUI.Show(m_BattlePanelObj, "BattleSkillUI");
        
        m_DownTimeObj = m_BattlePanelObj.transform.Find("Time/Txt_Time").gameObject;
        m_DownTimeText = m_DownTimeObj.GetComponent<Text>();
        m_DownTimeText.text = "--";

        RectTransform _rectTransform = m_BattlePanelObj.transform as RectTransform;
        m_rectRightFinger = _rectTransform.Find("RightFinger") as RectTransform;
        
        m_rectRightFinger.Find("thumb").gameObject.SetActiveExt(true);
        m_rectRightFinger.Find("bg").gameObject.SetActiveExt(true);

        //为右侧触摸屏幕注册触摸区域
        Singleton<TouchManager>.Instance.RegisterRightButton(m_rectRightFinger.gameObject,
                                                             new Vector2(GameTools.DEFAULT_SCREEN_WIDTH, 0) + m_rectRightFinger.anchoredPosition, m_rectRightFinger.rect.width, m_rectRightFinger.rect.height);
    
        InitCounter();
        InitCollectTips();
        InitBattleCount();
        
        m_ResurTimeObj = m_BattlePanelObj.transform.Find ("ResurTime").gameObject;
        // Caches the two digit images, named "1" and "2" under ResurTime/Grid, into keys 1 and 2
        // of m_numGrid.
        for (int i = 1; i <= 2; i++) {
            m_numGrid[i] = m_BattlePanelObj.transform.Find("ResurTime/Grid/"+i).GetComponent<Image>();
        }
        m_ResurObj = m_BattlePanelObj.transform.Find ("ResurDesc").gameObject;
      
        m_Talk = m_BattlePanelObj.transform.Find("Btn_Talk").gameObject;

        m_TalkTip = m_BattlePanelObj.transform.Find("talkTip").gameObject;
        m_TalkTip2 = m_BattlePanelObj.transform.Find("talkTip2").gameObject;
        SpriteManager.GetInstance().SetCachedImage(m_TalkTip.transform.Find("guanzhu").GetComponent<Image>(), "guanzhu");
        // Follows whoever is speaking now. m_CurId is set by OnSoundPlay when a voice message
        // starts playing.
        m_TalkTip.transform.Find("guanzhu").GetComponent<Button>().onClick.AddListener(delegate () {
            ProtoRequest.ReqGuanzhu(m_CurId);
        });

        // A press is allowed only while isSound is true. It starts a 15-second cooldown, begins
        // talking through Lua, and opens a 5-second talk window with a countdown shown on the
        // button and in talkTip2.
        m_Talk.GetComponent<Button>().onClick.AddListener(delegate(){
            if(isSound)
            {
                isSound = false;
                // This cooldown is separate from the 5-second talk window, so the button stays
                // usable to the handler again only 15 s after the press, even though it becomes
                // interactable after 5 s.
                soundTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(15000, delegate () {
                    isSound = true;
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(soundTimer);
                });
                m_Talk.GetComponent<Button>().interactable = false;
                // Starts at 5 to match the 5000 ms talk window. The first label uses the literal
                // text shown, and later ticks use message 1094.
                m_TalkCount = 5;
                OnTalkPress();
                Text text = m_Talk.transform.Find("text").GetComponent<Text>();
                text.text = m_TalkCount.ToString();
                text.gameObject.SetActiveExt(true);
                m_TalkTip2.SetActiveExt(true);
                m_TalkTip2.transform.Find("text").GetComponent<Text>().text = "正在说话(" + m_TalkCount + ")";
                // After 5 s the countdown texts are hidden, talking stops through Lua, and the
                // button is made interactable again.
                m_TalkTimer =SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(5000, delegate () {
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_TalkTimer);
                    m_Talk.transform.Find("text").gameObject.SetActiveExt(false);
                    m_TalkTip2.SetActiveExt(false);
                    OnTalkRelease();
                    m_Talk.GetComponent<Button>().interactable = true;
                });
                // Ticks once per second, showing 4, 3, 2 and 1. When the count reaches 1 the timer
                // clears itself, so 0 is never shown.
                m_TalkTimer2 = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate () {
                    m_TalkCount--;
                    m_Talk.transform.Find("text").GetComponent<Text>().text = m_TalkCount.ToString();
                    string msg = StringFilterUtil.GetMsgByMessageID(1094);
                    m_TalkTip2.transform.Find("text").GetComponent<Text>().text = msg+"(" + m_TalkCount + ")";
                    if (m_TalkCount <= 1)
                    {
                        SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_TalkTimer2);
                    }
                });
            }
            else
            {
                // During the cooldown, the press only shows message 1047 as a red quick tip.
                string msg = StringFilterUtil.GetMsgByMessageID(1047);
                QuickTips.ShowRedQuickTips(msg);
            }
        });
        m_Set = m_BattlePanelObj.transform.Find("Func_Right/Btn_Pause").gameObject;
        m_ModeMeleeUI = m_BattlePanelObj.transform.Find("Mode/Melee").gameObject;
        m_Rank = m_BattlePanelObj.transform.Find("Mode/Melee/Rank").gameObject;
        m_jineng1 = m_BattlePanelObj.transform.Find("Btn_Skill_1").gameObject;
        // The pause button opens the settings panel.
        m_Set.transform.GetComponent<Button>().onClick.AddListener(delegate () {
            SetPanel.Instance.load();
        });
        
        UtilsExtends.SetActiveExt(m_Rank, true);
        
        m_ShootRect = m_BattlePanelObj.transform.Find("Guide/Shoot").gameObject;
        m_ShootRect.SetActive(false);
        m_TeamScore = m_BattlePanelObj.transform.Find("Mode/Resource").gameObject;
        m_BountyScore = m_BattlePanelObj.transform.Find("Mode/Bounty").gameObject;
        // The order matters here. These calls read widgets cached above, and AddListener comes
        // after them so event handlers never see uncached fields.
        InitResAtt ();
        IniteBountyTeamScore();
        ResAttChanged();
        InitAnnounceAction();
        InitBattlePlayerStatus();
        InitBuffStatus();
        InitReadyBattleUI();
        AddListener ();
        
        // These three hooks run on every GlobalTimer update for as long as this instance exists,
        // because nothing shown removes them.
        SingletonMonoBehaviour<GlobalTimer>.Instance.update += OnShowMsg;
        SingletonMonoBehaviour<GlobalTimer>.Instance.update += OnSoundPlay;
        SingletonMonoBehaviour<GlobalTimer>.Instance.update += OnWeapon;
        // isInit is set just before InitSceneModeUI, which needs m_DownTimeText, the mode panels
        // and m_TeamUI, all cached above.
        isInit = true;
        InitSceneModeUI();
    }

    /// <summary>
    /// Caches the prepare overlay and the GameStart and SuddenDeath tween objects used by the
    /// battle start and time-up events.
    /// </summary>
    private void InitReadyBattleUI()
    {
        m_Prepare = m_BattlePanelObj.transform.Find("Event/Prepare").gameObject;
        m_GameStartEvent = m_BattlePanelObj.transform.Find("Event/GameStart").gameObject;
        m_GameStartET = m_GameStartEvent.GetComponent<EasyTween>();
        m_DeathEvent = m_BattlePanelObj.transform.Find("Event/SuddenDeath").gameObject;
        m_DeathET = m_DeathEvent.GetComponent<EasyTween>();
    }

    /// <summary>
    /// Displays the latency as whole milliseconds, capped at 400. For example, 523.7 becomes
    /// "400ms" in red, and 37.2 becomes "37ms" in green. Values from 100 up to 200 turn yellow.
    /// </summary>
    private void handleOnPingChange(float shotTime)
    {
        // The cap makes any value above 400 display as 400 and land in the red branch.
        if (shotTime > 400f)
            shotTime = 400f;

        m_Txt_Ping.text = (int)shotTime + "ms";

        if (shotTime <= 50)
        {
            m_Txt_Ping.color = Color.green;
            m_Icon_Ping.color = Color.green;
        }
        else if (shotTime > 100 && shotTime <= 200)
        {
            m_Txt_Ping.color = Color.yellow;
            m_Icon_Ping.color = Color.yellow;
        }
        else if (shotTime > 200)
        {
            m_Txt_Ping.color = Color.red;
            m_Icon_Ping.color = Color.red;
        }

    }
	
	/// <summary>
	/// Resets the one-shot event flags and the timer text, hides every mode panel, and then shows
	/// only the panel for the current scene type. It is called from Init and from every reload of
	/// the cached panel.
	/// </summary>
	private void InitSceneModeUI()
	{
        isPlayedDeathEvent = false;
        isPlayedFrenzyEvent = false;
        isPlayedCountDown = false;
        isPlayedQuickCD = false;
        isFrenzying = false;
        m_DownTimeText.text = "--";
        m_TeamScore.SetActive(false);
        m_BountyScore.SetActive(false);
        m_ModeMeleeUI.SetActive(false);
        // Scene type 54 shows the team resource bars. Scene type 52 shows the bounty score reset
        // to x0. Scene type 53 hides the team heads, shows the melee ranking and clears the
        // ranking data.
        if (DataEntry.roleModel.SceneType == 54) //占领战场景
        {
            m_TeamScore.SetActive(true);
            m_ModeMeleeUI.SetActive(false);
        }
        else if (DataEntry.roleModel.SceneType == 52) //赏金猎杀场景
        {
            m_ModeMeleeUI.SetActive(false);
            m_BountyScore.SetActive(true);
            m_AllyBountyTeamScore.text = "x0";
            m_EnemyBountyTeamScore.text = "x0";
        }
        else if(DataEntry.roleModel.SceneType == 53) // messhall 场景
        {
            m_TeamUI.SetActive(false);
            m_ModeMeleeUI.SetActive(true);
            ResetSelfScore();
        }

        // The reload indicator always starts hidden. OnShowMagazineMsg shows it.
        GameObject reload = m_BattlePanelObj.transform.Find("Reloading").gameObject;
        reload.SetActive(false);
	}
	
	/// <summary>
	/// Shows the reload indicator for about 2 s, using four 500 ms ticks against a 2000 ms budget.
	/// Each call starts its own timer, and the timer id is captured in a local.
	/// </summary>
	public void OnShowMagazineMsg()
	{
		GameObject reload = m_BattlePanelObj.transform.Find("Reloading").gameObject;	
		reload.SetActive(true);
		int cdNum = 2000;
		int m_cdTimer = 0;
		m_cdTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(500, delegate() {
			cdNum -= 500;
			if(cdNum <= 0)
			{
				SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_cdTimer);
				reload.SetActive(false);
			}
		});
	}

    private Text blueRes;
    private Text redRes;
    private Slider blueSlider;
    private Slider redSlider;
    
    /// <summary>
    /// Resets both resource labels to "0/N", where N is MapTypeWinRes, and sets both bars to empty.
    /// </summary>
    private void InitResAtt()
    {
        blueRes = m_BattlePanelObj.transform.Find("Mode/Resource/TeamScore/Ally/Txt_Score").GetComponent<Text>();
        redRes = m_BattlePanelObj.transform.Find("Mode/Resource/TeamScore/Enemy/Txt_Score").GetComponent<Text>();
        
        blueRes.text = "0/" + DataEntry.sceneModel.MapTypeWinRes.ToString();
        redRes.text = "0/" + DataEntry.sceneModel.MapTypeWinRes.ToString();
        
        blueSlider = m_BattlePanelObj.transform.Find("Mode/Resource/TeamScore/Ally/Prg").GetComponent<Slider>();
        redSlider = m_BattlePanelObj.transform.Find("Mode/Resource/TeamScore/Enemy/Prg").GetComponent<Slider>();
        
        blueSlider.value = 0f;
        redSlider.value = 0f;
    }

    /// <summary>
    /// Looks up the ally star in the Bounty panel on every call and returns its world-space
    /// position. getEnemyTeamScore does the same for the enemy side.
    /// </summary>
    public Vector3 getMyTeamScore()
    {
        GameObject star = m_BattlePanelObj.transform.Find("Mode/Bounty/TeamScore/Ally/Star").gameObject;
        Vector3 pos = star.transform.position;
        return pos;
    }

    public Vector3 getEnemyTeamScore()
    {
        GameObject star = m_BattlePanelObj.transform.Find("Mode/Bounty/TeamScore/Enemy/Star").gameObject;
        Vector3 pos = star.transform.position;
        return pos;
    }

    public void ResAttChanged()
    {
    }

    private GameObject buffGrid;
    private GameObject buffCell;

    /// <summary>
    /// The first call caches the buff grid, and later calls destroy its children. Unity's Destroy
    /// takes effect at the end of the frame, so walking childCount with GetChild(i) still visits
    /// every child.
    /// </summary>
    private void InitBuffStatus()
    {
        if (buffGrid == null)
        {
            buffGrid = m_BattlePanelObj.transform.Find("Buff/Grid").gameObject;
        }
        else
        {
            for (int i = 0; i < buffGrid.transform.childCount; i++)
            {
                GameObject go = buffGrid.transform.GetChild(i).gameObject;
                GameObject.Destroy(go);
            }
        }
        
        // The Cell_Buff prefab is loaded asynchronously only once. buffCell stays null until the
        // load callback runs.
        if (buffCell == null)
        {
            LuaHelper.GetResManager().LoadAsset<GameObject>(URLConst.GetUI("Cell_Buff"), "Cell_Buff", (GameObject s) =>
            {
                buffCell = s;
            });
        }
    }

    /// <summary>
    /// Queues a kill broadcast. It is shown at once only when it becomes the sole entry; otherwise
    /// it waits for the entry on screen to finish.
    /// </summary>
    public void ShowBroadcastKill(string killer, string bekiller)
    {
		ShowBroadcastKillQueue.Enqueue(new BroadcastKillClass(killer, bekiller));
		// Count 1 means nothing was queued before this entry, because the entry on screen stays at
		// the head of the queue until its timer ends.
		if(ShowBroadcastKillQueue.Count == 1) {
			ExuShowBroadcastKill(ShowBroadcastKillQueue.Peek() as BroadcastKillClass);
		}
    }
	/// <summary>
	/// Shows one kill broadcast for 3 s, as three 1000 ms ticks against a 3000 budget. It then
	/// hides the broadcast, removes the shown head, and shows the next entry if there is one.
	/// </summary>
	private void ExuShowBroadcastKill(BroadcastKillClass bkc)
	{
		m_broadcastKill.gameObject.SetActive(true);
		m_broadcastKill.Find("Txt_Killer").GetComponent<Text>().text = bkc.killer;
		m_broadcastKill.Find("Txt_Victim").GetComponent<Text>().text = bkc.beKiller;
		
		int m_dieTimer = 0;
		int num = 3000;
		m_dieTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
		{
			num -= 1000;
			// Checks for exactly zero. The budget of 3000 falls in steps of 1000, so it reaches
			// zero exactly.
			if(num == 0)
			{
				SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_dieTimer);
				m_broadcastKill.gameObject.SetActive(false);
				if(ShowBroadcastKillQueue.Count > 0) {
		            ShowBroadcastKillQueue.Dequeue();
					if(ShowBroadcastKillQueue.Count > 0) {
						ExuShowBroadcastKill(ShowBroadcastKillQueue.Peek() as BroadcastKillClass);
					}
				}
			}
		});
	}

    /// <summary>
    /// Works the same way as ShowBroadcastKill for plain text messages. onSeize_res_area also feeds
    /// this queue.
    /// </summary>
    public void ShowBroadcastMessage(string str)
    {
		ShowBroadcastMessageQueue.Enqueue(str);
		if(ShowBroadcastMessageQueue.Count == 1) {
			ExuShowBroadcastMessage(ShowBroadcastMessageQueue.Peek().ToString());
		}
    }

	/// <summary>
	/// Shows the message for three 1000 ms ticks, then removes the head of the queue and chains to
	/// the next entry.
	/// </summary>
	private void ExuShowBroadcastMessage(string str)
	{
		m_broadcastMessage.gameObject.SetActive(true);
		m_broadcastMessage.Find("Area/Txt_Message").GetComponent<Text>().text = str;
		
		int m_dieTimer = 0;
		int num = 3000;
		m_dieTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
		{
			num -= 1000;
			if(num == 0)
			{
				SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_dieTimer);
				m_broadcastMessage.gameObject.SetActive(false);
				if(ShowBroadcastMessageQueue.Count > 0) {
					ShowBroadcastMessageQueue.Dequeue();
					if(ShowBroadcastMessageQueue.Count > 0) {
						ExuShowBroadcastMessage(ShowBroadcastMessageQueue.Peek().ToString());
					}
				}
			}
		});
	}

    public void ShowBroadcastTactic()
    {

    }
    //通用显示队列
	public void ShowAchieveCell(int id, int bg, string sound)
	{
		ShowAchieveQueue.Enqueue(new AhieveTipClass(id,bg,sound));
		if(ShowAchieveQueue.Count == 1) {
			AhieveTipClass ahieveData = ShowAchieveQueue.Peek() as AhieveTipClass;
			ExuShowAchieveCell(ahieveData.id, ahieveData.bg, ahieveData.sound);
		}
	}
	
    /// <summary>
    /// Plays the sound and sets the sprites BattleAchieve_Bg_{bg} and BattleAchieve_{id}. It tweens
    /// the background to scale one and zero rotation, and the icon to scale one and full alpha,
    /// over 0.1 to 0.2. It holds for 3 s, then restores the starting pose and shows the next queued
    /// cell.
    /// </summary>
    private void ExuShowAchieveCell(int id, int bg, string sound)
    {
        m_Cell.gameObject.SetActive(true);
        Engine.SoundManager.Instance.PlaySoundId(sound, 1, null);
        SpriteManager.Instance.SetCachedImage(m_Cell_Img_Bg.GetComponent<Image>(), "BattleAchieve_Bg_" + bg.ToString());
        SpriteManager.Instance.SetCachedImage(m_Cell_Img_Icon.GetComponent<Image>(), "BattleAchieve_" + id.ToString());
        m_Cell_Img_Bg.GetComponent<RectTransform>().DOScale(Vector3.one, 0.2f).SetEase(Ease.InCubic);
        m_Cell_Img_Bg.GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0), 0.2f, RotateMode.Fast).SetEase(Ease.InCubic);
        m_Cell_Img_Icon.DOScale(Vector3.one, 0.1f).SetEase(Ease.InCubic);
        // Fades the icon's alpha to 1 over 0.2. The expiry code below sets the alpha back to 0 so
        // the next cell can fade in again.
        DOTween.To(() =>
        {
            return m_Cell_Img_Icon.GetComponent<Image>().color;
        }, x =>
        {
            m_Cell_Img_Icon.GetComponent<Image>().color = x;
        }, new Color(1, 1, 1, 1), 0.2f);

        int m_dieTimer = 0;
        int num = 3000;
        m_dieTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
        {
            num -= 1000;
            if (num == 0)
            {
                SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_dieTimer);
                // Restores the pose that the next showing animates from: background scale
                // (0.2,1,1) with a tilted rotation, and the icon at double scale and zero alpha.
                m_Cell_Img_Bg.GetComponent<RectTransform>().localScale = new Vector3(0.2f, 1, 1);
                m_Cell_Img_Bg.GetComponent<RectTransform>().localEulerAngles = new Vector3(-60, 81, -61);
                m_Cell_Img_Icon.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                m_Cell_Img_Icon.localScale = new Vector3(2, 2, 2);
                m_Cell.gameObject.SetActive(false);
				if(ShowAchieveQueue.Count > 0) {
		            ShowAchieveQueue.Dequeue();
					if(ShowAchieveQueue.Count > 0) {
						AhieveTipClass ahieveData = ShowAchieveQueue.Peek() as AhieveTipClass;
						ExuShowAchieveCell(ahieveData.id, ahieveData.bg, ahieveData.sound);
					}
				}
            }
        });
    }

    /// <summary>
    /// True while the frenzy countdown for buff 29 is running. It blocks a second countdown from
    /// starting and is cleared by the countdown's end or by onDelBuffPlayer.
    /// </summary>
    private bool isFrenzying = false;

    /// <summary>
    /// Reacts only to buff 29, and only when no countdown is running and the local player is alive.
    /// It plays the Frenzy tween and shows a two-digit countdown that starts at 20 and counts down
    /// from times milliseconds.
    /// </summary>
    private void onAddBuffPlayer(int buffid, long times)
    {
        if(buffid == 29 && !isFrenzying && !EntityMainRole.Instance.isDead)
        {
            m_FrenzyET = m_BattlePanelObj.transform.Find("Event/Frenzy").gameObject.GetComponent<EasyTween>();
            m_FrenzyET.OpenCloseObjectAnimation();
            isFrenzying = true;

            GameObject _go = m_BattlePanelObj.transform.Find("Mode/Melee/Frenzy_Countdown").gameObject;
            GameObject _img = _go.transform.Find("Img_Count").gameObject;
            Image _img1 = _img.transform.Find("1").gameObject.GetComponent<Image>();
            Image _img2 = _img.transform.Find("2").gameObject.GetComponent<Image>();
            // The digits start as Num_2 and Num_0, whatever times is. The first timer tick then
            // shows the real remaining seconds.
            SpriteManager.Instance.SetCachedImage(_img1, "Num_2");
            SpriteManager.Instance.SetCachedImage(_img2, "Num_0");
            GameObject anObj = _go.transform.Find("Anime_Count").gameObject;
            UGUISpriteAnimation _an3 = anObj.transform.Find("3").gameObject.GetComponent<UGUISpriteAnimation>(); 
            UGUISpriteAnimation _an4 = anObj.transform.Find("4").gameObject.GetComponent<UGUISpriteAnimation>(); 
            _go.SetActive(true);

            _an3.Play();
            _an4.Play();
            // The timer clears itself only when anNum reaches exactly 0, which happens when times
            // is a multiple of 1000.
            int anNum = (int)times;
            m_anTimer = 0;
            int leftNum = 0;
            string leftStr = string.Empty;
            string _indexStr1 = string.Empty;
            string _indexStr2 = string.Empty;
            m_anTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
            {
                anNum -= 1000;
                leftNum = anNum / 1000;
                leftStr = leftNum.ToString();
                 
                // Splits the remaining seconds into two digit sprites. For example, times 20000
                // shows 19 after one tick (Num_1, Num_9), and at 9 s it shows Num_0, Num_9.
                if(leftNum > 9)
                {
                    _indexStr1 = "Num_" + leftStr.Substring(0,1);
                    _indexStr2 = "Num_" + leftStr.Substring(1);
                }else
                {
                    _indexStr1 = "Num_0";
                    _indexStr2 = "Num_" + leftStr.Substring(0,1);
                }
                SpriteManager.Instance.SetCachedImage(_img1, _indexStr1);
                SpriteManager.Instance.SetCachedImage(_img2, _indexStr2);

                if (anNum == 0)
                {
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_anTimer);
                    _an3.Stop();
                    _an4.Stop();
                    isFrenzying = false;
                }
            });
        }
    }

    /// <summary>
    /// Removes the buff icon named after the buff id, if buffGrid has one. For buff 29 it also
    /// resets the digits to 00, stops both animations, cancels the countdown timer and hides the
    /// countdown. buffGrid must already be cached by InitBuffStatus.
    /// </summary>
    private void onDelBuffPlayer(int buffid)
    {
        Transform trans = buffGrid.transform.Find(buffid.ToString());
        if (trans != null)
        {
            GameObject buff = buffGrid.transform.Find(buffid.ToString()).gameObject;
            GameObject.Destroy(buff);
        }

        if(buffid == 29)
        {
            GameObject _go = m_BattlePanelObj.transform.Find("Mode/Melee/Frenzy_Countdown").gameObject;
            GameObject _img = _go.transform.Find("Img_Count").gameObject;
            Image _img1 = _img.transform.Find("1").gameObject.GetComponent<Image>();
            Image _img2 = _img.transform.Find("2").gameObject.GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(_img1, "Num_0");
            SpriteManager.Instance.SetCachedImage(_img2, "Num_0");

            if(_go.transform.Find("Anime_Count") != null)
            {
                GameObject anObj = _go.transform.Find("Anime_Count").gameObject;
                if(anObj != null)
                {
                    if(anObj.transform.Find("3") != null && anObj.transform.Find("3").gameObject != null)
                    {
                        UGUISpriteAnimation _an3 = anObj.transform.Find("3").gameObject.GetComponent<UGUISpriteAnimation>(); 
                        if(_an3 != null)
                        {
                            _an3.Stop();
                        }
                    }
                    if(anObj.transform.Find("4") != null && anObj.transform.Find("4").gameObject != null)
                    {
                        UGUISpriteAnimation _an4 = anObj.transform.Find("4").gameObject.GetComponent<UGUISpriteAnimation>(); 
                        if(_an4 != null)
                        {
                            _an4.Stop();
                        }
                    }
                    // Cancels the countdown early, so its timer cannot later reset isFrenzying or
                    // stop the animations a second time.
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_anTimer);
                    isFrenzying = false;
                    _go.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Placeholder head cells that no player has claimed yet. onAddBattlePlayer takes the first one
    /// and removes it, so players fill the cells in arrival order.
    /// </summary>
    private List<GameObject> list_PlayerIcon = new List<GameObject>();
    private List<GameObject> list_EnemyIcon = new List<GameObject>();
    private GameObject allyGrid;
    private GameObject cellPlayer;
    private GameObject enemyGrid;

    // 模式死亡玩家
    private void InitBattlePlayerStatus()
    {
        // Rebuilds the team head rows. Old lists and cells are cleared, and for scene type 52
        // three ally and three enemy placeholders marked Unknown are created. The prefab is cached
        // after its first asynchronous load. Only the load path fills heads straight away; the
        // cached path leaves that to UpdateBattlePlayerIcon at battle start.
        list_PlayerIcon.Clear();
        list_EnemyIcon.Clear();

        // Hides the end-of-battle countdown and the frenzy countdown left over from a previous
        // battle.
        m_BattlePanelObj.transform.Find("Countdown").gameObject.SetActive(false);
        m_BattlePanelObj.transform.Find("Mode/Melee/Frenzy_Countdown").gameObject.SetActive(false);

        // 组队模式玩家头像UI
        m_TeamUI = m_BattlePanelObj.transform.Find("Mode/Multi").gameObject;
        m_TeamUI.SetActive(true); 

        // The first call caches the grids, and later calls destroy the old cells. The destruction
        // is deferred to the end of the frame, so the new cells created below are not affected.
        if(allyGrid == null)
        {
            allyGrid = m_BattlePanelObj.transform.Find("Mode/Multi/Team/Ally").gameObject;
        }else
        {
            for (int i = 0; i < allyGrid.transform.childCount; i++)
            {
                GameObject go = allyGrid.transform.GetChild(i).gameObject;
                GameObject.Destroy(go);
            }
        }
        
        if(enemyGrid == null)
        {
            enemyGrid = m_BattlePanelObj.transform.Find("Mode/Multi/Team/Enemy").gameObject;
        }else
        {
            for (int i = 0; i < enemyGrid.transform.childCount; i++)
            {
                GameObject go = enemyGrid.transform.GetChild(i).gameObject;
                GameObject.Destroy(go);
            }
        }

        // Cached prefab: the placeholders are built synchronously.
        if(cellPlayer != null && DataEntry.roleModel.SceneType == 52) // 猎赏场景
        {
            for(int i=0; i < 3; i++)
            {  
                GameObject cell = GameObject.Instantiate(cellPlayer);
                cell.transform.localScale = Vector3.one;
                cell.transform.localPosition = Vector3.zero;
                cell.transform.SetParent(allyGrid.transform, false);
                cell.transform.Find("BG_Ally").gameObject.SetActive(true);
                cell.transform.Find("BG_Enemy").gameObject.SetActive(false);
                cell.transform.Find("Mask/Img_Portrait").gameObject.SetActive(false);
                cell.transform.Find("Mask/Unknown").gameObject.SetActive(true);
                list_PlayerIcon.Add(cell);
                GameObject cell2 = GameObject.Instantiate(cellPlayer);
                cell2.transform.localScale = Vector3.one;
                cell2.transform.localPosition = Vector3.zero;
                cell2.transform.SetParent(enemyGrid.transform, false);
                cell2.transform.Find("BG_Ally").gameObject.SetActive(false);
                cell2.transform.Find("BG_Enemy").gameObject.SetActive(true);
                cell2.transform.Find("Mask/Img_Portrait").gameObject.SetActive(false);
                cell2.transform.Find("Mask/Unknown").gameObject.SetActive(true);
                list_EnemyIcon.Add(cell2);
            }
        }

        // First time in scene type 52: the placeholders are built only after the prefab has
        // loaded. Until then the lists stay empty, and onAddBattlePlayer has no cell to fill.
        if(cellPlayer == null && DataEntry.roleModel.SceneType == 52)
        {
            LuaHelper.GetResManager().LoadAsset<GameObject>(URLConst.GetUI("Cell_Battle_Player"), "Cell_Battle_Player", (GameObject go) => {
                cellPlayer = go;

                for(int i=0; i < 3; i++)
                {  
                    GameObject cell = GameObject.Instantiate(cellPlayer);
                    cell.transform.localScale = Vector3.one;
                    cell.transform.localPosition = Vector3.zero;
                    cell.transform.SetParent(allyGrid.transform, false);
                    cell.transform.Find("BG_Ally").gameObject.SetActive(true);
                    cell.transform.Find("BG_Enemy").gameObject.SetActive(false);
                    cell.transform.Find("Mask/Img_Portrait").gameObject.SetActive(false);
                    cell.transform.Find("Mask/Unknown").gameObject.SetActive(true);
                    list_PlayerIcon.Add(cell);
                    GameObject cell2 = GameObject.Instantiate(cellPlayer);
                    cell2.transform.localScale = Vector3.one;
                    cell2.transform.localPosition = Vector3.zero;
                    cell2.transform.SetParent(enemyGrid.transform, false);
                    cell2.transform.Find("BG_Ally").gameObject.SetActive(false);
                    cell2.transform.Find("BG_Enemy").gameObject.SetActive(true);
                    cell2.transform.Find("Mask/Img_Portrait").gameObject.SetActive(false);
                    cell2.transform.Find("Mask/Unknown").gameObject.SetActive(true);
                    list_EnemyIcon.Add(cell2);
                }
                //自己的头像特殊处理
                int index = EntityMainRole.Instance.gid;
                // The local player is added before the others, so it claims the first ally
                // placeholder.
                int sex = EntityMainRole.Instance.photoID;
                int team = EntityMainRole.Instance.camp;
                string icon = EntityMainRole.Instance.headIcon;
                onAddBattlePlayer(index, team, sex, icon);

                // 猎赏模式队友UI
                int num = DataEntry.sceneModel.m_PlayerHead.Count;
                // Replays the head records the scene model already holds, so players announced
                // before the prefab finished loading still get a cell.
                if(num > 0)
                {
                    m_TeamUI.SetActive(true);

                    for(int i=0; i<num; i++)
                    {
                        SprotoType.PObject headMsg = DataEntry.sceneModel.m_PlayerHead[i];
                        // 通知更新UI
                        onAddBattlePlayer((int)headMsg.index, (int)headMsg.team, (int)headMsg.sex, headMsg.icon);
                    }
                }
            });
        }
    }
	
    /// <summary>
    /// A plain record of one announced head, kept in list_IconData so the head can be applied again
    /// at battle start.
    /// </summary>
    public class IconDataClass
    {
        public int index;
        public int team;
        public int sex;
        public string icon;
    }

    /// <summary>
    /// Head records collected during the bounty setup. UpdateBattlePlayerIcon reapplies them and
    /// then clears the list.
    /// </summary>
    private List<IconDataClass> list_IconData = new List<IconDataClass>();
    /// <summary>
    /// Acts only in scene type 52. It records the head, replacing any earlier record with the same
    /// index, then claims the first free placeholder on the player's side. Team AppConst.USERTEAM
    /// goes to the ally row, and any other team to the enemy row. When no placeholder is left, only
    /// the record is kept.
    /// </summary>
    private void onAddBattlePlayer(int index, int team, int sex, string icon)
    {
        if(DataEntry.roleModel.SceneType == 52)
        {
            IconDataClass iconData = new IconDataClass();
            iconData.index = index;
            iconData.team = team;
            iconData.sex = sex;
            iconData.icon = icon;
            Debug.LogError("icon:::=================::" + icon);

            if(list_IconData != null)
            {
                for(int j=0; j<list_IconData.Count; j++)
                {
                    if(list_IconData[j].index == index)
                    {
                        list_IconData.Remove(list_IconData[j]);
                    }
                }
            }

            list_IconData.Add(iconData);

            GameObject parentObj = null;
            // 自己和队友
            if (team == AppConst.USERTEAM)
            {
                // The claimed cell is removed from the list, so the next player on this side takes
                // the following cell.
                if (list_PlayerIcon.Count > 0)
                {
                    parentObj = list_PlayerIcon[0];

                    parentObj.transform.Find("Mask/Img_Portrait").gameObject.SetActive(true);
                    parentObj.transform.Find("Mask/Unknown").gameObject.SetActive(false);
                    list_PlayerIcon.Remove(list_PlayerIcon[0]);
                }
            }
            else
            {
                if (list_EnemyIcon.Count > 0)
                {
                    parentObj = list_EnemyIcon[0];
                    parentObj.transform.Find("Mask/Img_Portrait").gameObject.SetActive(true);
                    parentObj.transform.Find("Mask/Unknown").gameObject.SetActive(false);
                    list_EnemyIcon.Remove(list_EnemyIcon[0]);
                }
            }

            if(parentObj != null)
            {
                Image _img = parentObj.transform.Find("Mask/Img_Portrait").GetComponent<Image>();
                // An empty or null icon falls back to Head_1001. Otherwise the sprite is "Head_"
                // followed by the icon.
                string str_head = "Head_1001";
                if(icon != string.Empty && icon != null)
                {
                    str_head = "Head_" + icon;
                }
                SpriteManager.SetImage(_img, str_head);
            }
        }
    }

    /// <summary>
    /// Called at battle start for scene type 52. It walks the records in order and assigns ally
    /// records to ally cells 0, 1 and so on, and enemy records to enemy cells in the same way, then
    /// empties the list. For example, [ally A, enemy B, ally C] fills ally 0 with A, enemy 0 with B
    /// and ally 1 with C.
    /// </summary>
    private void UpdateBattlePlayerIcon()
    {     
        if(list_IconData.Count <= 0)
        {
            return;
        }

        int i=0;
        int j=0;

        for(int k=0; k<list_IconData.Count; k++)
        {
            // 自己和队友
            if (list_IconData[k].team == AppConst.USERTEAM)
            {
                int num = allyGrid.transform.childCount;
                // Records beyond the number of cells in the row are skipped, and their side's
                // index does not advance.
                if (i < num && allyGrid.transform.GetChild(i) != null)
                {
                    GameObject go = allyGrid.transform.GetChild(i).gameObject;
                    
                    go.transform.Find("Mask/Img_Portrait").gameObject.SetActive(true);
                    go.transform.Find("Mask/Unknown").gameObject.SetActive(false);
                    Image _img = go.transform.Find("Mask/Img_Portrait").GetComponent<Image>();
                    string str_head = "Head_" + list_IconData[k].icon;
                    SpriteManager.SetImage(_img, str_head);
                    i++;
                }
            }
            else
            {
                int num = enemyGrid.transform.childCount;
                if (j < num && enemyGrid.transform.GetChild(j) != null)
                {
                    GameObject go = enemyGrid.transform.GetChild(j).gameObject;
                    
                    go.transform.Find("Mask/Img_Portrait").gameObject.SetActive(true);
                    go.transform.Find("Mask/Unknown").gameObject.SetActive(false);
                    Image _img = go.transform.Find("Mask/Img_Portrait").GetComponent<Image>();
                    string str_head = "Head_" + list_IconData[k].icon;
                    SpriteManager.SetImage(_img, str_head);
                    j++;
                }
            }
        }
        list_IconData.Clear();
    }

    /// <summary>
    /// Shows a dead overlay and a respawn countdown on the head cell whose name is the entity
    /// index, in the grid for the entity's camp. If no such cell exists, nothing happens. The
    /// entity is cast to EntityPlayer, so the index must resolve to a player.
    /// </summary>
    private void onDieBattlePlayer(int index, int second)
    {
        EntityBase kObj = EntityManager.Instance.GetEntity(index);
        GameObject go = null;
        if(((EntityPlayer)kObj).camp == AppConst.USERTEAM)
        {
            if (allyGrid.transform.Find(index.ToString()) != null)
            {
                go = allyGrid.transform.Find(index.ToString()).gameObject;
            }
        }
        else
        {
            if (enemyGrid.transform.Find(index.ToString()) != null)
            {
                go = enemyGrid.transform.Find(index.ToString()).gameObject;
            }
        }

        if(go == null)
        {
            return;
        }
        
        go.SetActive(true);
        GameObject dead = go.transform.Find("Dead").gameObject;
        GameObject labCountDown = go.transform.Find("Txt_Reborn").gameObject;
        dead.SetActive(true);
        labCountDown.SetActive(true);
        Text countdown = labCountDown.transform.GetComponent<Text>();
        int m_dieTimer = 0;
        // Counts from one second less than given. For example, second 5 gives 4000, so the ticks
        // show 3, 2 and 1, and on the fourth tick the text is cleared and the overlay hidden.
        int num = (second - 1) * 1000;
         
        m_dieTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
        {
            num -= 1000;
            int temp = num / 1000;
            countdown.text = temp.ToString();
            if(num == 0)
            {
                SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_dieTimer);
                countdown.text = string.Empty;
                if(((EntityPlayer)kObj).camp != AppConst.USERTEAM)
                {
                    go.SetActive(true);
                }
                dead.SetActive(false);
                labCountDown.SetActive(false);
            }
        });
    }

    /// <summary>
    /// Caches the tactic banner labels and the three command buttons, then attaches their click
    /// handlers. This runs from Init, so the handlers are added once per loaded panel.
    /// </summary>
    private void InitAnnounceAction()
    {
        m_Tactic        = m_BattlePanelObj.transform.Find("Broadcast/Tactic").gameObject;
        m_LabelBattle   = m_Tactic.transform.Find("Label_Attack").gameObject;
        m_LabelDef      = m_Tactic.transform.Find("Label_Defend").gameObject;
        m_LabelGather   = m_Tactic.transform.Find("Label_Gather").gameObject;
        m_BattleAction  = m_BattlePanelObj.transform.Find("Mode/Multi/Func_Command/Btn_Attack").GetComponent<Button>();
        m_DefAction     = m_BattlePanelObj.transform.Find("Mode/Multi/Func_Command/Btn_Defend").GetComponent<Button>();
        m_GatherAction  = m_BattlePanelObj.transform.Find("Mode/Multi/Func_Command/Btn_Gather").GetComponent<Button>();
        AddAnnounceActionClick();
        
    }
    
    /// <summary>
    /// Both scores use the format "x" followed by a number. onPointChange strips the first
    /// character and parses the rest, so this prefix must be kept.
    /// </summary>
    private void IniteBountyTeamScore()
    {
        m_AllyBountyTeamScore  = m_BattlePanelObj.transform.Find("Mode/Bounty/TeamScore/Ally/Txt_Score").GetComponent<Text>();
        m_EnemyBountyTeamScore = m_BattlePanelObj.transform.Find("Mode/Bounty/TeamScore/Enemy/Txt_Score").GetComponent<Text>();
        m_AllyBountyTeamScore.text  = "x0";
        m_EnemyBountyTeamScore.text = "x0";
    }
    

    /**
     * UI按键点击事件
     */ 
    private void AddAnnounceActionClick()
    {
        // The ids 1, 2 and 3 sent here are read back as Announce_Action.Battle, Def and Gather in
        // onAnnounceAction.
        m_BattleAction.onClick.AddListener(delegate(){
            BroadcastAction(1);
        });
        
        m_DefAction.onClick.AddListener(delegate(){
            BroadcastAction(2);
        });
        
        m_GatherAction.onClick.AddListener(delegate(){
            BroadcastAction(3);
        });
    }
    
    /// <summary>
    /// Sends one command to the battle server. Further presses are ignored until a
    /// C2C_ANNOUNCE_ACTION event arrives and its 3-second banner ends.
    /// </summary>
    private void BroadcastAction(int actionid)
    {
        if(isHandleAction)
        {
            return;
        }
        isHandleAction = true;
        LuaHelper.GetNetManager().NetBattleClient.C2S_Announce_Action_Sproto(actionid);
    }
    
    /// <summary>
    /// Shows the tactic banner with the label matching the announced action and highlights the
    /// announcer's minimap icon when it has one. After 3 s it hides the banner and unblocks
    /// commands. An unknown id shows the banner with no label.
    /// </summary>
    private void onAnnounceAction(int actionid, int userindex)
    {
        AnnounceActionNum++;
        
        m_Tactic.SetActive(true);
        m_LabelBattle.SetActive(false);
        m_LabelDef.SetActive(false);
        m_LabelGather.SetActive(false);

        EntityBase kObj = EntityManager.Instance.GetEntity(userindex);
        if(kObj != null && kObj.miniMapItem && kObj.miniMapItem.iconItem)
        {
            kObj.miniMapItem.iconItem.ShowHighlight();
        }
        
        switch ((Announce_Action)actionid)
        {
        case Announce_Action.Battle:
            m_LabelBattle.SetActive(true);
            break;
        case Announce_Action.Def:
            m_LabelDef.SetActive(true);
            break;
        case Announce_Action.Gather:
            m_LabelGather.SetActive(true);
            break;
        default:
            break;
        }
        int num = 3000;
        // The previous banner timer is cleared, so a new announcement restarts the full 3 s.
        SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_ActionTimer);
        // Thirty 100 ms ticks against a 3000 budget reach exactly zero.
        m_ActionTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(100, delegate()
        {
            num -= 100;
            if(num == 0)
            {
                SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_ActionTimer);
                isHandleAction = false;
                m_Tactic.SetActive(false);
            }
        });
    }
    
    /// <summary>
    /// Syncs the check marks with m_IsAuto and m_isVoice. Each pair shows exactly one of its two
    /// marks.
    /// </summary>
    private void showTips()
    {
        if (m_IsAuto)
        {
            m_Auto.transform.Find("check").gameObject.SetActiveExt(true);
            m_Hand.transform.Find("check").gameObject.SetActiveExt(false);
        }
        else
        {
            m_Auto.transform.Find("check").gameObject.SetActiveExt(false);
            m_Hand.transform.Find("check").gameObject.SetActiveExt(true);
        }
        if (m_isVoice)
        {
            m_VoiceOn.transform.Find("check").gameObject.SetActiveExt(true);
            m_VoiceOff.transform.Find("check").gameObject.SetActiveExt(false);
        }
        else
        {
            m_VoiceOn.transform.Find("check").gameObject.SetActiveExt(false);
            m_VoiceOff.transform.Find("check").gameObject.SetActiveExt(true);
        }

    }
    /// <summary>
    /// Writes "0" to both of the first two settings, saves them, and dispatches
    /// L2C_UPDATE_SYSTEM_MUSIC so music settings are reapplied. These are the same entries the
    /// constructor reads. setVoiceOn is the mirror, writing "1" to both.
    /// </summary>
    private void setVoiceOff()
    {
        m_setting[0] = "0";
        m_setting[1] = "0";
        AccountConfig.Instance.SaveGameSetting(m_setting);
        Engine.GameDispatcher.Dispatch(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC);
        m_isVoice = false;
        showTips();
    }

    private void setVoiceOn()
    {
        m_setting[0] = "1";
        m_setting[1] = "1";
        AccountConfig.Instance.SaveGameSetting(m_setting);
        Engine.GameDispatcher.Dispatch(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC);
        m_isVoice = true;
        showTips();
    }

    /// <summary>
    /// Only toggles the local flag and its check marks. The auto-shoot choice is not saved.
    /// </summary>
    private void setAuto() {
        m_IsAuto = true;
        showTips();
    }

    private void sethand()
    {
        m_IsAuto = false;
        showTips();
    }
    
    /// <summary>
    /// Called once from Init. C2C_DIE_BATTLE_PLAYER is also dispatched by this class itself in
    /// ShowCounterPanel, so the local player's head reacts to its own death.
    /// </summary>
    private void AddListener () {
        GameDispatcher.AddEventListener< object >( CSharpGameEvent.C2C_ROLE_EVENT_UPDATE_LV, UpdateBtnStatus );
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_RANK_CHANGED, rankChanged);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_FIGHT_THUMB, onFirstBack);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_LV_CHANGE, onLvChange);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_EXP_CHANGE, onExpChange);
        GameDispatcher.AddEventListener<int,uint>(CSharpGameEvent.C2C_WEAPON_ICON_CHANGE, onWeaponChange);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_TEAM_RES_CHANGE, onResourceChange);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_TEAM_POINITS_CHANGE, onPointChange);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_TEAM_POINITS_INIT, onPointInit);
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_ASSIST_COUNT_CHANGE,onAssistCountChange);
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_KILL_COUNT_CHANGE,onKillCountChange);
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_DIE_COUNT_CHANGE,onDieCountChange);
        GameDispatcher.AddEventListener<int,int>(CSharpGameEvent.C2C_ANNOUNCE_ACTION,onAnnounceAction);
        GameDispatcher.AddEventListener<int, int, int, string>(CSharpGameEvent.C2C_ADD_BATTLE_PLAYER, onAddBattlePlayer);
        GameDispatcher.AddEventListener<int, int>(CSharpGameEvent.C2C_DIE_BATTLE_PLAYER, onDieBattlePlayer);
        GameDispatcher.AddEventListener<int, long>(CSharpGameEvent.C2C_ADD_BUFF_PLAYER, onAddBuffPlayer);
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_DEL_BUFF_PLAYER, onDelBuffPlayer);
		GameDispatcher.AddEventListener<int, List<long>>(CSharpGameEvent.C2C_SEIZE_RES_AREA, onSeize_res_area);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_PREPARE_BATTLE, onPrepareBattle);
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_READY_BATTLE, onReadyBattle);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_START_BATTLE, onStartBattle);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_BATTLE_COUNT_TIP, onShowBattleTips);
    }

    private void RemoveListener () {
        GameDispatcher.RemoveEventListener< object >( CSharpGameEvent.C2C_ROLE_EVENT_UPDATE_LV, UpdateBtnStatus );
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_RANK_CHANGED, rankChanged);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_FIGHT_THUMB, onFirstBack);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_LV_CHANGE, onLvChange);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_EXP_CHANGE, onExpChange);
        GameDispatcher.RemoveEventListener<int,uint>(CSharpGameEvent.C2C_WEAPON_ICON_CHANGE, onWeaponChange);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_TEAM_RES_CHANGE, onResourceChange);
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_ASSIST_COUNT_CHANGE,onAssistCountChange);
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_KILL_COUNT_CHANGE,onKillCountChange);
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_DIE_COUNT_CHANGE,onDieCountChange);
        GameDispatcher.RemoveEventListener<int,int>(CSharpGameEvent.C2C_ANNOUNCE_ACTION,onAnnounceAction);
        GameDispatcher.RemoveEventListener<int, int, int, string>(CSharpGameEvent.C2C_ADD_BATTLE_PLAYER, onAddBattlePlayer);
        GameDispatcher.RemoveEventListener<int, int>(CSharpGameEvent.C2C_DIE_BATTLE_PLAYER, onDieBattlePlayer);
        GameDispatcher.RemoveEventListener<int, long>(CSharpGameEvent.C2C_ADD_BUFF_PLAYER, onAddBuffPlayer);
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_DEL_BUFF_PLAYER, onDelBuffPlayer);
		GameDispatcher.RemoveEventListener<int, List<long>>(CSharpGameEvent.C2C_SEIZE_RES_AREA, onSeize_res_area);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_PREPARE_BATTLE, onPrepareBattle);
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_READY_BATTLE, onReadyBattle);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_START_BATTLE, onStartBattle);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_BATTLE_COUNT_TIP, onShowBattleTips);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_TEAM_POINITS_INIT, onPointInit);
    }

    /// <summary>
    /// Battle start: hides the prepare overlay, opens the skills and decides whether to show the
    /// shooting guide. In scene types 52 and 53 it sends every player's result data to the Lua
    /// Network.SetResultPlayerData, and in scene type 52 it then reapplies the recorded heads.
    /// </summary>
    private void onStartBattle()
    {
        m_Prepare.SetActive(false);
        OpenSkillIcon();
        m_ShootRect.SetActive(iShowBattleTip());

        // 猎赏&乱斗模式发送玩家头像信息
        if(DataEntry.roleModel.SceneType == 52 || DataEntry.roleModel.SceneType == 53)
        {
            string luaName = LuaFramework.AppConst.USERNAME;
            int index = EntityMainRole.Instance.gid;
            string nickName = EntityMainRole.Instance.Name;
            int sex = EntityMainRole.Instance.photoID;
            int team = EntityMainRole.Instance.camp;
            string icon = EntityMainRole.Instance.headIcon;
            int[] arry = MyAvatar.Info.m_Skins;
            // Each skin id is placed in front of the string built so far, and concatenating null
            // adds nothing. For example, skins [11,22,33] give "33&22&11&". An empty array leaves
            // the value null.
            string skinData = null;
            for(int i=0; i<arry.Length; i++)
            {
                skinData = arry[i] + "&" + skinData;
            }
            LuaFramework.Util.CallMethod("Network", "SetResultPlayerData", 
                    index, 
                    nickName,
                    sex,
                    team,
                    skinData,
                    icon);

            // The other players come from the scene model's head list. Their skin strings are
            // built the same way, in reverse order with a trailing "&".
            int num = DataEntry.sceneModel.m_PlayerHead.Count;
            for(int i = 0; i < num; i++)
            {
                SprotoType.PObject headMsg = DataEntry.sceneModel.m_PlayerHead[i];
                List<SprotoType.PRole_skin> temp = headMsg.user_skin;
                string _skin = null;
                for(int p=0; p<temp.Count; p++)
                {
                    _skin = temp[p].skin_id + "&" + _skin;
                }
                LuaFramework.Util.CallMethod("Network", "SetResultPlayerData", 
                        (int)headMsg.index, 
                        headMsg.nickname,
                        (int)headMsg.sex,
                        (int)headMsg.team,
                        _skin,
                        headMsg.icon); 
            }
        }

        if(DataEntry.roleModel.SceneType == 52)
        {
            UpdateBattlePlayerIcon();
        }
    }

    private void onPrepareBattle() 
    {
        // Players below level 5 see the mode guide for scene type 52 or 53. At level 5 or above
        // both guides are hidden, and for other scene types below level 5 neither guide is
        // touched.
        if(DataEntry.roleModel.Lv < 5)
        {
            if(DataEntry.roleModel.SceneType == 52)
            {
                m_BountyScore.transform.Find("Guide").gameObject.SetActive(true);
            }
            else if(DataEntry.roleModel.SceneType == 53)
            {
                m_ModeMeleeUI.transform.Find("Guide").gameObject.SetActive(true);
            }
        }
        else
        {
            m_BountyScore.transform.Find("Guide").gameObject.SetActive(false);
            m_ModeMeleeUI.transform.Find("Guide").gameObject.SetActive(false);
        }

        // The prepare overlay stays up and the skills stay closed until onReadyBattle or
        // onStartBattle hides the overlay.
        m_Prepare.SetActive(true);

        CloseSkillIcon();
    }

    /// <summary>
    /// Swaps the prepare overlay for the GameStart tween.
    /// </summary>
    private void onReadyBattle(int leftime)
    {
        m_Prepare.SetActive(false);
        m_GameStartEvent.SetActive(true);
        m_GameStartET.OpenCloseObjectAnimation();
    }

    /// <summary>
    /// Counts tip events. This handler can only hide the shooting guide; showing it happens in
    /// onStartBattle.
    /// </summary>
    private void onShowBattleTips()
    {
        m_BattleTipsCount += 1;
        if(iShowBattleTip())
        {
            Debug.LogError("show battle tips.....");
        }
        else
        {
            Debug.LogError("hide battle tips.....");
            m_ShootRect.SetActive(false); 
        }
    }

    /// <summary>
    /// True while at most three tip events have arrived and the player is below level 5. For
    /// example, a count of 3 at level 4 gives true, and a count of 4 gives false.
    /// </summary>
    public bool iShowBattleTip()
    {
        if(m_BattleTipsCount > 3 || DataEntry.roleModel.Lv >= 5)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Resets the count for a new battle and hides the guide.
    /// </summary>
    public void ClearBattleCount()
    {
        m_BattleTipsCount = 0;
        m_ShootRect.SetActive(false);
    }

	/// <summary>
	/// Builds a broadcast listing the players who seized an area, separated by commas. Players in
	/// the local player's camp are coloured blue and others red. Ids that are not players add no
	/// name but still get their comma. Message 1095, the area id and message 1096 are appended, and
	/// the text is queued as a broadcast.
	/// </summary>
	private void onSeize_res_area(int areaID, List<long> users)
	{
		m_broadcastMessage.gameObject.SetActive(true);
		string killersName = string.Empty;
		// For example, users [A in the same camp, B in the other] give "<color=#00B5FFFF>A</color>
		// ,<color=#FF4444FF>B</color> " before the suffix.
		for(int i=0;i<users.Count;i++) 
		{
			if(i != 0)
				killersName+=",";
		    EntityBase kObj = EntityManager.Instance.GetEntity((int)users[i]);
            if(kObj != null && kObj is EntityPlayer)
			{
				if(kObj.camp == EntityMainRole.Instance.camp)
		        {
				    killersName += "<color=#00B5FFFF>" + ((EntityPlayer)kObj).Name + "</color> ";
			    } 
				else
				{
					killersName += "<color=#FF4444FF>" + ((EntityPlayer)kObj).Name + "</color> ";
				}
			}
		}
		string temp1 = StringFilterUtil.GetMsgByMessageID(1095);
		string temp2 = StringFilterUtil.GetMsgByMessageID(1096);
		killersName = killersName + temp1 + areaID.ToString () + temp2;
		ShowBroadcastMessage(killersName);
	}
	
	private void onBattleAchieve(int achieveType)
	{
	}

	/// <summary>
	/// The assist text is replaced with the value received, while the kill and death handlers below
	/// add their argument to the number shown.
	/// </summary>
	private void onAssistCountChange(int assestcount) 
	{
		m_TotalAssestText.text = assestcount.ToString();
	}
	private void onKillCountChange(int killcount)
	{
		// Parses the displayed text, so the label doubles as the running total. For example, "3"
		// plus 1 becomes "4".
		int count = int.Parse(m_TotalKillText.text);
		count += killcount;
		m_TotalKillText.text = count.ToString();
	}
	private void onDieCountChange(int diecount)
	{
		int count  = int.Parse(m_TotalDeadText.text);
		count += diecount;
		m_TotalDeadText.text = count.ToString();
	}

	/// <summary>
	/// Only ids 6102, 6103 and 6101 map to the sprites gunR, gunH and gunS. Any other id returns
	/// before the timer starts. delayTime is in milliseconds and is stored both as the remaining
	/// and the total time for OnWeapon.
	/// </summary>
	private void onWeaponChange(int weaponId,uint delayTime)
	{
		switch (weaponId) 
		{
		case 6102:
			SpriteManager.GetInstance().SetCachedImage(m_GunIcon, "gunR");
			break;
		case 6103:
			SpriteManager.GetInstance().SetCachedImage(m_GunIcon, "gunH");
			break;
		case 6101:
			SpriteManager.GetInstance().SetCachedImage(m_GunIcon, "gunS");
			break;
		default:
			return;
		}
		m_GunTime 		= delayTime;
		m_GunTitleTime 	= delayTime;
		m_Gun.SetActiveExt (true);
		SpriteManager.GetInstance().SetCachedImage(m_GunBack, "gunBG");
		m_GunBack.fillAmount = 0f;
	}

	private void onLvChange()
	{
    }
	
	private void onExpChange()
	{
		ShowLv();
		ResAttChanged ();
	}

	/// <summary>
	/// Only acts in a SceneTower5V5 scene. The enemy is whichever of camps 0 and 1 is not the local
	/// camp. For example, res 30 with MapTypeWinRes 100 shows "30/100" and fills the bar to 0.3.
	/// </summary>
	private void onResourceChange()
	{
		if (SceneController.Instance.CurrentScene is SceneTower5V5)
		{
			SceneTower5V5 scene = SceneController.Instance.CurrentScene as SceneTower5V5;
			if (scene != null)
			{
                int myteamid = scene.GetTeamData(EntityMainRole.Instance.camp).res;
				int enemyteamid = scene.GetTeamData(EntityMainRole.Instance.camp == 0 ? 1 : 0).res;
				blueRes.text = myteamid + "/" + DataEntry.sceneModel.MapTypeWinRes.ToString();
				redRes.text = enemyteamid + "/" + DataEntry.sceneModel.MapTypeWinRes.ToString();

                double temp1 = (double)myteamid / DataEntry.sceneModel.MapTypeWinRes;
                double temp2 = (double)enemyteamid / DataEntry.sceneModel.MapTypeWinRes;

                blueSlider.value = (float)temp1;
                redSlider.value = (float)temp2;
			}
		}
	}
	/// <summary>
	/// Sets both bounty scores straight to the scene's points, with no count-up. Unlike
	/// onPointChange, the ally side here is AppConst.USERTEAM rather than the main role's camp.
	/// </summary>
	private void onPointInit()
	{
		if (SceneController.Instance.CurrentScene is ScenePVP3V3)
		{
			ScenePVP3V3 scene = SceneController.Instance.CurrentScene as ScenePVP3V3;
			if (scene != null)
			{
				int myteamid = scene.GetTeamData(AppConst.USERTEAM).points;
				int enemyteamid = scene.GetTeamData(AppConst.USERTEAM == 0 ? 1 : 0).points;
			    if(m_AllyBountyTeamScore != null)
                {
                    m_AllyBountyTeamScore.text  = "x" + myteamid.ToString();
                }
                if(m_EnemyBountyTeamScore != null)
                {
                    m_EnemyBountyTeamScore.text = "x" + enemyteamid.ToString();
                }
			}
		}
	}
	/// <summary>
	/// Compares each team's new points with the number currently shown after the "x". A gain
	/// replays the star effect and counts the label up by one every 100 ms until it reaches the new
	/// total. No gain sets the label directly.
	/// </summary>
	private void onPointChange()
	{
		if (SceneController.Instance.CurrentScene is ScenePVP3V3)
		{
			ScenePVP3V3 scene = SceneController.Instance.CurrentScene as ScenePVP3V3;
			if (scene != null)
			{
				int _apoints = scene.GetTeamData(EntityMainRole.Instance.camp).points;
				int _bpoints = scene.GetTeamData(EntityMainRole.Instance.camp == 0 ? 1 : 0).points;
				string _acptStr = m_AllyBountyTeamScore.text.Substring(1);
				string _bcptStr = m_EnemyBountyTeamScore.text.Substring(1);
				int _acpoint    = int.Parse(_acptStr);
				int _bcpoint    = int.Parse(_bcptStr);	
				int _apoint     = _apoints - _acpoint;
				int _bpoint     = _bpoints - _bcpoint;
				GameObject star  = m_BattlePanelObj.transform.Find("Mode/Bounty/TeamScore/Ally/Star").gameObject;
				GameObject effect1 = star.transform.Find("Effect_01").gameObject;
				GameObject star2 = m_BattlePanelObj.transform.Find("Mode/Bounty/TeamScore/Enemy/Star").gameObject;	
				GameObject effect2 = star2.transform.Find("Effect_02").gameObject;

				
				// For example, x3 shown with new points 5 gives a difference of 2 and a budget of
				// 2200. The first two ticks show x4 and x5, and the effect is hidden after 22
				// ticks.
				if (_apoint > 0)
				{	
					// Toggling the effect off and then on re-enables it even when it is already
					// active.
					effect1.SetActive(false);
					effect1.SetActive(true);
					// Restarting stops any earlier count-up where it was. The difference above was
					// measured from that shown value, so the new count continues from it.
					SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_aStarTimer);
					int num = _apoint * 100 + 2000;
					m_aStarTimer =SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(100, delegate()
                    {							
						num -= 100;
						if(_acpoint < _apoints)
						{
							_acpoint += 1;
							m_AllyBountyTeamScore.text  = "x" + _acpoint.ToString();
						}

						if(num == 0)
						{
							effect1.SetActive(false);
							SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_aStarTimer);
						}
					});
				}
				else
				{
					// With no gain, the label snaps to the scene's value. This also corrects it
					// when the points went down.
					m_AllyBountyTeamScore.text = "x" + _apoints.ToString();
				}
				
				if (_bpoint > 0)
				{
					effect2.SetActive(false);
					effect2.SetActive(true); 
					SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_bStarTimer);
					int num1 = _bpoint * 100 + 2000;
					m_bStarTimer =SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(100, delegate()
                    {
						num1 -= 100;
						if(_bcpoint < _bpoints)
						{
							_bcpoint += 1;
							m_EnemyBountyTeamScore.text = "x" + _bcpoint.ToString();
						}

						if(num1 == 0)
						{
							effect2.SetActive(false);
							SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_bStarTimer);
						}
					});
				}
				else
				{
					m_EnemyBountyTeamScore.text = "x" + _bpoints.ToString();
				}
			}
		}
	}

    private void onFirstBack()
    {
        RectTransform _rectTransform = m_BattlePanelObj.transform as RectTransform;

        if (PlayerPrefs.GetInt("IsAutoShoot") == 1)
        {
        }
    }

    private void UpdateBtnStatus(object param = null)
    {
    }

	/// <summary>
	/// A string-driven version of the battle timer. It reacts only to the exact texts "0:40",
	/// "0:00" and "0:10", each guarded by its one-shot flag.
	/// </summary>
	public void UpdateDownTime(string time)
	{
		if(m_DownTimeText != null) 
		{
			m_DownTimeText.text = time;
			// At "0:40" in scene type 53, it plays the kill-spree tween, sound and music, then
			// grants 200 energy each second while the local player is alive, for 40 ticks, up to
			// 8000 in total.
			if(time == "0:40" && !isPlayedFrenzyEvent && DataEntry.roleModel.SceneType == 53)
			{
                m_KillSpreeET = m_BattlePanelObj.transform.Find("Event/KillingSpree").gameObject.GetComponent<EasyTween>();
                m_KillSpreeET.OpenCloseObjectAnimation();
                isPlayedFrenzyEvent = true;
                Engine.SoundManager.Instance.PlaySound("EnterBodyCount");
                Engine.SoundManager.Instance.PlayMusic(DataEntry.soundModel.GetSoundVo("sound_034"));
    			int m_addEgTimer = 0;
                int num = 40000;
                m_addEgTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
                {
                    num -= 1000;
                    if(!EntityMainRole.Instance.isDead)
                    {
                        EntityMainRole.Instance.AddCurrentEnergy(200);
                    }
                    if(num == 0)
                    {
                        SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_addEgTimer);
                    }
                });
			}

			// At "0:00" in a ScenePVP3V3 scene of type 52, tied team points play the SuddenDeath
			// event once.
			if(time == "0:00") {
				if(SceneController.Instance.CurrentScene is ScenePVP3V3)
				{
					ScenePVP3V3 scene = SceneController.Instance.CurrentScene as ScenePVP3V3;
					if (scene != null)
					{
						int myteamid = scene.GetTeamData(EntityMainRole.Instance.camp).points;
						int enemyteamid = scene.GetTeamData(EntityMainRole.Instance.camp == 0 ? 1 : 0).points;
                        //赏金猎杀时间到了会有个特效
						if(myteamid == enemyteamid && !isPlayedDeathEvent && DataEntry.roleModel.SceneType == 52)
						{
							isPlayedDeathEvent = true;
                            m_DeathEvent.SetActive(true);
                            m_DeathET.OpenCloseObjectAnimation();
						}
					}
				}    
			}             
			
			// At "0:10" it shows a countdown from 10 and plays TimeDown10. Each later tick plays
			// TimeDown9 down to TimeDown1, and the countdown is hidden at zero.
			if(time == "0:10" && !isPlayedCountDown) {
				isPlayedCountDown = true;
                GameObject _cd = m_BattlePanelObj.transform.Find("Countdown").gameObject;
                _cd.SetActive(true);
                Text _cdTxt = _cd.transform.Find("Text_Countdown").gameObject.GetComponent<Text>();
                _cdTxt.text = "10";
				int cdNum = 10000;
                string soundID = string.Format("TimeDown{0}", (cdNum / 1000).ToString());
                Engine.SoundManager.Instance.PlaySound(soundID);
				int m_cdTimer = 0;
				m_cdTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1000, delegate()
                 {
					cdNum -= 1000;
					_cdTxt.text = (cdNum/1000).ToString();
                    if(cdNum / 1000 != 0)
                    {
                        soundID = string.Format("TimeDown{0}", (cdNum/1000).ToString());
                        Engine.SoundManager.Instance.PlaySound(soundID);
                    }
					if(cdNum == 0)
					{
						SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_cdTimer);
						_cd.SetActive(false);
					}
				});
            }
        }
	}

    /// <summary>
    /// An integer version of the battle timer. Unlike UpdateDownTime, its effects depend on each
    /// call: every call at 40 or below (after the event has played, while alive) grants 200 energy,
    /// and every call at 10 or below updates the countdown and plays its sound.
    /// </summary>
    public void UpdateBattleDownTime(int time)
    {
        if(m_DownTimeText != null) 
        {
            m_DownTimeText.text = GameTools.GetStringTimeBySecond(time);
            // In scene type 53 the kill-spree event plays on the first call at 40 or below. The
            // same call already grants energy, because the flag is set before the check below.
            if(time <= 40)
            {
                if(!isPlayedFrenzyEvent && DataEntry.roleModel.SceneType == 53)
                {
                    m_KillSpreeET = m_BattlePanelObj.transform.Find("Event/KillingSpree").gameObject.GetComponent<EasyTween>();
                    m_KillSpreeET.OpenCloseObjectAnimation();
                    isPlayedFrenzyEvent = true;
                    Engine.SoundManager.Instance.PlaySound("EnterBodyCount");
                    Engine.SoundManager.Instance.PlayMusic(DataEntry.soundModel.GetSoundVo("sound_034"));
                }

                if(isPlayedFrenzyEvent && !EntityMainRole.Instance.isDead)
                {
                    EntityMainRole.Instance.AddCurrentEnergy(200);
                }
            }
            
            if(time <= 0) {
                ScenePVP3V3 scene = SceneController.Instance.CurrentScene as ScenePVP3V3;
                if(scene != null && !isPlayedDeathEvent && DataEntry.roleModel.SceneType == 52)
                {
                    int myteamid = scene.GetTeamData(EntityMainRole.Instance.camp).points;
                    int enemyteamid = scene.GetTeamData(EntityMainRole.Instance.camp == 0 ? 1 : 0).points;
                    //赏金猎杀时间到了会有个特效
                    if(myteamid == enemyteamid)
                    {
                        isPlayedDeathEvent = true;
                        m_DeathEvent.SetActive(true);
                        m_DeathET.OpenCloseObjectAnimation(); 
                    }
                }
            }             
            
            // For example, time 10 shows "10" and plays TimeDown10. Time 0 shows "0" without a
            // sound and hides the countdown.
            if(time <= 10) 
            {
                GameObject _cd = m_BattlePanelObj.transform.Find("Countdown").gameObject;
                Text _cdTxt = _cd.transform.Find("Text_Countdown").gameObject.GetComponent<Text>();

                if(!isPlayedCountDown)
                {
                    isPlayedCountDown = true;
                    _cd.SetActive(true);
                    _cdTxt.text = time.ToString();
                }

                if(isPlayedCountDown)
                {
                    _cdTxt.text = time.ToString();
                    
                    if(time > 0) 
                    {
                        string soundID = string.Format("TimeDown{0}", time.ToString());
                        Engine.SoundManager.Instance.PlaySound(soundID);
                    }else
                    {
                        _cd.SetActive(false); 
                    }
                }
            }
        }
    }

	/// <summary>
	/// Shows the resurrection time as two digit sprites named "o" followed by the digit. For
	/// example, 7 is padded to "07", giving o0 and o7, and 15 gives o1 and o5. Only the first two
	/// characters are used, so 123 shows o1 and o2. Zero or less hides the display.
	/// </summary>
	public void UpateResurTime(int time)
	{
		string resurTime = time.ToString ();
		if(time <= 0)
		{
            SetResDesActive(false);
		} else {
			if(time < 10) {
				resurTime = "0" + resurTime;
			}
            SetResDesActive(true);
			char[] numArr = resurTime.ToCharArray();
			for(int i = 1; i <= 2; i++)
			{		
				SpriteManager.GetInstance().SetCachedImage(m_numGrid[i], "o" + numArr[i-1]);
			}
		}
	}

    /// <summary>
    /// The description and the digits are always shown or hidden together.
    /// </summary>
    public void SetResDesActive(bool b)
    {
        UtilsExtends.SetActiveZExt(m_ResurObj, b);
        UtilsExtends.SetActiveZExt(m_ResurTimeObj, b);
    }

    /// <summary>
    /// Before the panel has loaded, this does nothing. Activating it refreshes the skill UI and
    /// hides the resurrection display.
    /// </summary>
    public void SetActive(bool isActivity = false)
    {
        if (m_BattlePanelObj == null)
        {
            return;
        }
        m_BattlePanelObj.SetActiveExt(isActivity);

        if (isActivity)
        {
            m_BattleSkillUI.Update();
            UpdateBtnStatus(null);
            SetResDesActive(false);
            SetGray(false);
        }
    }

    public void SetGray(bool isGray)
    {

    }

    /// <summary>
    /// The judge and robot tint colours returned by makeColor.
    /// </summary>
    Color m_colorRobot = new Color(0.8352941f, 0.9764706f, 0.6039216f);
    Color m_colorJudge = new Color(0.88235295f, 0.88235295f, 0.45490196f);

    /// <summary>
    /// The judge check comes first, so a judge who is also a robot entity gets the judge colour.
    /// Everything else is white.
    /// </summary>
    private Color makeColor(int gid, int roleId) {
        if (EntityMainRole.Instance.judgeId == roleId) {
            return m_colorJudge;
        }
        EntityBase entity = EntityManager.Instance.GetEntity(gid);
        if (entity != null && entity is EntityRobotPlayer5V5) {
            return m_colorRobot;
        }
        return Color.white;   
    }
    /// <summary>
    /// Shows the self row as rank 0, score 0, clears the model's melee rank data, and hides every
    /// ranking row until rankChanged fills them again.
    /// </summary>
    public void ResetSelfScore() {
        if (m_Rank != null) {
            OnShowMySelfRank(0, 0);
            DataEntry.sceneModel.ClearMeleeRankData();
            GameObject rootObj = m_Rank.transform.Find("ScrollView/Grid").gameObject;
            for (int i = 0; i < rootObj.transform.childCount; i++)
            {
                GameObject go = rootObj.transform.GetChild(i).gameObject;
                go.SetActive(false);
            }
        }
    }
    public void UpdatePlayerRankIcon(int gid1, int gid2, int gid3) {
        // The three ids are passed on only when the first one is positive.
        if (gid1 > 0 ) {
            EntityManager.Instance.UpdateRankIcon(gid1, gid2, gid3);
        }
    }
    /// <summary>
    /// Fills up to five rows named "1" to "5" from the model's melee list and hides rows beyond the
    /// end of the list. The local player's name comes from the main role, and other names come from
    /// the head list, which gives an empty name when the index is unknown. It then updates the self
    /// row.
    /// </summary>
    public void rankChanged() {
        GameObject rootObj = m_Rank.transform.Find("ScrollView/Grid").gameObject;
        int showCnt = 5;
        List<SprotoType.sc_rank_list.request.Rank> list = DataEntry.sceneModel.getMeleeRankList();
        for (int i = 0; i < showCnt; i++)
        {
            if(list != null && list.Count > i) {
                GameObject go = rootObj.transform.Find((i + 1).ToString()).gameObject;
                go.SetActiveExt(true);
                if(list[i].userindex == AppConst.USERINDEX) {
                    go.transform.Find("Text_Name").GetComponent<Text>().text = EntityMainRole.Instance.Name;
                }else {
                    go.transform.Find("Text_Name").GetComponent<Text>().text = getPlayerNameByIndex(list[i].userindex);
                }
                go.transform.Find("Text_Rank").GetComponent<Text>().text = list[i].rank.ToString();
                go.transform.Find("Text_Score").GetComponent<Text>().text = list[i].score.ToString();
            } else {
                GameObject go = rootObj.transform.Find((i + 1).ToString()).gameObject;
                go.SetActiveExt(false);
            }
        }
        SprotoType.sc_rank_list.request.Rank mySelfRank = DataEntry.sceneModel.getMyRank();
        OnShowMySelfRank(mySelfRank.rank, mySelfRank.score);
    }

    /// <summary>
    /// A linear search of the head list. An unknown index returns an empty string.
    /// </summary>
    private  string getPlayerNameByIndex(long userindex) {
        string name = string.Empty;
        int count = DataEntry.sceneModel.m_PlayerHead.Count;
        for(int i = 0; i < count; i++) {
            if(userindex == DataEntry.sceneModel.m_PlayerHead[i].index) {
                return DataEntry.sceneModel.m_PlayerHead[i].nickname;
            }
        }
        return name;
    }

    private void  OnShowMySelfRank(long rank, long score) {
        GameObject go = m_Rank.transform.Find("Self").gameObject;
        go.transform.Find("Text_Name").GetComponent<Text>().text = EntityMainRole.Instance.Name;
        go.transform.Find("Text_Rank").GetComponent<Text>().text = rank.ToString();
        go.transform.Find("Text_Score").GetComponent<Text>().text = score.ToString();
    }

    /// <summary>
    /// Starts at most one banner per update. If ShowKillMsg drops the message, m_msgEnd stays true
    /// and the next update takes another one.
    /// </summary>
    private void OnShowMsg(float dt) {
        if (m_msgEnd && m_queueMsg.Count > 0) {
            KillMsg msg = m_queueMsg.Dequeue();
            ShowKillMsg(msg.killerId1, msg.killerId2, msg.teamType, msg.msg);
        }
    }

    /// <summary>
    /// dt is scaled by 1000 to match the millisecond timer. For example, a total of 10000 with 6000
    /// left gives a fill of 0.4. Flashes fire at 3000 or below, then under 2000 and under 1000. On
    /// expiry the gun display is hidden, the flags are reset and the default skill is restored.
    /// </summary>
    private void OnWeapon(float dt) {
        if (m_GunTime == 0f )
            return;

        m_GunTime -= dt * 1000;
        if(m_GunTime > 0f)
        {
            m_GunBack.fillAmount = (m_GunTitleTime - m_GunTime) / m_GunTitleTime;
            if(m_GunTime <= 3000 && m_GunIconRound1)
            {
                m_GunIconRound1 = false;
                gunIconFlash(1);
            }
            if(m_GunTime < 2000  && m_GunIconRound2)
            {
                m_GunIconRound2 = false;
                gunIconFlash(2);
            }
            if(m_GunTime < 1000  && m_GunIconRound3)
            {
                m_GunIconRound3 = false;
                gunIconFlash(3);
            }
        } else {
			m_GunTime = 0;
			m_Gun.SetActiveExt(false); 
			m_GunBack.fillAmount = 0f;

			m_GunIconRound1 = true;
			m_GunIconRound2 = true;
			m_GunIconRound3 = true;

			DataEntry.skillRoleModel.ResetDefaultSkill();
        }
    }

    /// <summary>
    /// Flags 1 and 2 fade the icon and background to alpha 0.3 over 0.5 and back over 0.5. Any
    /// other flag fades them over 1 and then snaps them back to opaque.
    /// </summary>
    private void gunIconFlash(int flag)
    {
        if(flag == 1 || flag == 2) {
            m_GunIcon.color = new Color(1,1,1,1);
            DoTweenForLua.DOColor(m_GunIcon, new Color(1,1,1,0.3f), 0.5f, delegate {
                DoTweenForLua.DOColor(m_GunIcon, new Color(1, 1, 1, 1), 0.5f, null);
            });
            DoTweenForLua.DOColor(m_GunBack, new Color(1,1,1,0.3f), 0.5f, delegate {
                DoTweenForLua.DOColor(m_GunBack, new Color(1, 1, 1, 1), 0.5f, null);
            });
        }
        else {
            DoTweenForLua.DOColor(m_GunIcon, new Color(1,1,1,0.3f), 1, delegate {
                m_GunIcon.color = new Color(1, 1, 1, 1);
            });
            DoTweenForLua.DOColor(m_GunBack, new Color(1,1,1,0.3f), 1, delegate {
                m_GunBack.color = new Color(1, 1, 1, 1);
            });
        }
    }

    /// <summary>
    /// Runs every update. When no voice is playing, a message is queued and AutoSound is 1, it
    /// takes one message, marks playback as busy, shows the speaker tip with a 500 ms speaker blink
    /// and plays the recording. With an empty queue, the tip and blink are stopped.
    /// </summary>
    private void OnSoundPlay(float dt) {
        if (!SingletonMonoBehaviour<PluginCBTool>.Instance.GetPlaySoundFlag()) {
            if (DataEntry.chatModel.battleMsgQueue.Count > 0) {
                if (Engine.SoundManager.GetInstance().AutoSound == 1) {
                    SingletonMonoBehaviour<PluginCBTool>.Instance.SetPlaySoundFlag(true);
                    Proto_S2C_Chat_Send_voice_msg msg = DataEntry.chatModel.battleMsgQueue.Dequeue();
                    // The follow button is hidden when the speaker's name matches the local
                    // player's name.
                    if (msg.roleName.Equals(DataEntry.roleModel.Name)) {
                        m_TalkTip.transform.Find("guanzhu").gameObject.SetActiveExt(false);
                    }else {
                        m_TalkTip.transform.Find("guanzhu").gameObject.SetActiveExt(true);
                    }
                    // Any earlier blink timer is cleared, so only one timer toggles the speaker
                    // icon.
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_TimerId);
                    m_TimerId = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(500, delegate() {
                        m_Laba.SetActiveExt(!m_Laba.activeSelf);
                    });
                    m_CurId = msg.roleId;
                    string temp = StringFilterUtil.GetMsgByMessageID(1097);
                    m_TalkTip.transform.Find("text").GetComponent<Text>().text = msg.roleName + temp;
                    m_TalkTip.SetActiveExt(true);
                    Engine.PluginTool.Instance.PlayRecordVoice(msg.voice_id.ToString());
                }
            } else {
                m_TalkTip.SetActiveExt(false);
                SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_TimerId);
            }
        }
    }

    public void HideCounterPanel()
    {
        m_counterUI.SetActiveExt(false);
    }

    /// <summary>
    /// Fills the death panel using message 1098 with the killer's name and message 1099 with the
    /// seconds. It announces the local player's death to the head row, then counts down in 100 ms
    /// steps, showing whole seconds. For example, 3 shows 2 after the first tick, and the panel
    /// hides after 3 s.
    /// </summary>
    public void ShowCounterPanel(int second, string killer)
    {
        string tempStr = StringFilterUtil.GetMsgByMessageID(1098);
        m_KillTipsText.text = string.Format(tempStr, killer);
        string tempStr1 = StringFilterUtil.GetMsgByMessageID(1099);
        m_RelifeTimeText.text = string.Format(tempStr1, second.ToString());

        m_counterUI.SetActive(true);
        // The previous counter timer is cleared, so a second death restarts the countdown instead
        // of running two timers.
        SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_CounterTimer);
        int index = EntityMainRole.Instance.gid;
        Engine.GameDispatcher.Dispatch<int, int>(CSharpGameEvent.C2C_DIE_BATTLE_PLAYER, index, second);
        //begin count down
        int num = second* 1000;
        m_CounterTimer =SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(100, delegate()
        {
            num -= 100;
            int _sec = num / 1000;                //秒
            int _min = (num - _sec * 1000) / 100; //毫秒
            string countdownStr = StringFilterUtil.GetMsgByMessageID(1099);
            m_RelifeTimeText.text = string.Format(countdownStr, _sec.ToString());
            
            if (num == 0)
            {  
                SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_CounterTimer);
                m_counterUI.SetActiveExt(false); 
            }
        });
    }

    /// <summary>
    /// Observer mode hides the right-hand touch area, the first skill button and the joystick, and
    /// showing them again reverses each one.
    /// </summary>
    public void ShowObserverUI(bool yes)
    {
        m_rectRightFinger.gameObject.SetActive(!yes);
        m_jineng1.SetActive(!yes);
        Singleton<MoveController>.Instance.SetActiveJoyStick(!yes);
    }

    private void ShowLv()
    {
        int lv = 1;
    }
    
    private void InitGunIcon()
    {
        m_Gun.SetActiveExt(false);
    }

	/// <summary>
	/// Copies the voice bytes into an sbyte list, because ReqNonprivateChat takes sbyte. In C#'s
	/// default unchecked context, bytes 128 to 255 become negative values with the same bits.
	/// </summary>
	void TalkWordMessage(string path, string msg, byte[] voice_content)
	{
        List<sbyte> _list = new List<sbyte>();
        foreach (byte item in voice_content)
        {
            _list.Add((sbyte)item);
        }
        ProtoRequest.ReqNonprivateChat(7, msg, _list);
    }

    /// <summary>
    /// Starts and stops talking through the Lua ChatCtrl functions. The talk button calls start at
    /// press and stop when its 5-second timer ends.
    /// </summary>
    void OnTalkPress()
    {
        LuaHelper.GetLuaManager().CallFunction("ChatCtrl.OnTalkStart");
    }

    void OnTalkRelease()
    {
        LuaHelper.GetLuaManager().CallFunction("ChatCtrl.OnTalkStop");
    }

	void OnVolumeChange(string volume)
	{
		int m_Volume = int.Parse (volume);
		float percent = m_Volume / 15.0f;
	}
}
