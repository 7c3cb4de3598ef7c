/*
 * Runs the lobby panel that sits in front of a match. InitPanel runs on the panel's RectTransform:
 * it finds the child widgets, gives them cached sprites and wires the button handlers, so it must
 * run before the other methods touch those fields. startUp picks a server address from the
 * platform. It then connects, or, when the server state is "4", shows the notice text and enables
 * a hidden door-button sequence. OnShow refreshes the name, role and skill icons each time the
 * panel appears, and ShowLogined swaps the connecting text for the body. StartListeners and
 * RemoveListeners register and remove the same six GameDispatcher events, which redraw dan stars,
 * name, photo, mail button and auto-aim toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using DG.Tweening;
using Engine.Utility;
using Engine;
using Game;
using LuaFramework;

public class LoginPanel : BasePanel
{
    Button btnBattleAll;
    Button btnBattleTeam;
    Button btnRandomName;

    Text txtLogin;
    GameObject goBody;

    InputField txtInput;

    Image m_Role;
    Image m_Skill1;
    Image m_Skill2;
    Button m_Btn;
    Image m_Logo;

    //帮助
    Button m_Kongjian;
    Button m_Guanxi;
    Button m_Store;
    Button m_Help;
    Button m_Zz;
    Button m_Gg;
    Button m_Mail;

    GameObject m_DanGrid;
    GameObject m_DanItem;
    RawImage m_Head;
    Image m_DanIcon;
    Image m_CupIcon;
    Text m_DanName;
    Text m_Cup;
    Text m_Name;

    Image m_Wenhao;
    GameObject m_Info;

    GameObject m_QQ;

    GameObject m_Auto;
    Button m_CheckBtn;
    GameObject m_Check;

    Text m_Version;

    /// <summary>
    /// Set by OnShow when the stored name starts with the fixed prefix or the role is on its first
    /// day; OnFightAllClick uses it on its first call to open GuidePanel instead of entering the
    /// match, clearing it so the guide opens only once.
    /// </summary>
    bool m_IsFirst = false;
    bool m_IsPerson = false;
    /// <summary>
    /// Static, so it counts gonggao clicks across the whole run; nothing here resets it, and its
    /// fourth click sets activeDebug.
    /// </summary>
    public static int ClickGonggaoTimes = 0;

    //导航动画
    GameObject m_Hand;
    /// <summary>
    /// Local position of the hand captured in InitPanel; guideShow restores it before every slide,
    /// so repeated runs do not drift a further 60 units left each time.
    /// </summary>
    Vector3 m_HandVect;
    /// <summary>
    /// Id returned by GlobalTimer.AddTimer; addGuide clears it before scheduling again and OnClose
    /// clears it so the hand stops animating once the panel is closed.
    /// </summary>
    int m_HandTimer;

    Button door1, door2;
    /// <summary>
    /// Progress through the hidden door sequence: door1 moves 0 to 1 to 2, door2 moves 2 to 4 and 4
    /// to 6, and a door1 click at 4 or 6 connects to server entry 1 or 2.
    /// </summary>
    int flag = 0;
    /// <summary>
    /// True only after startUp saw server state "4"; OnShow clears it, and both door handlers
    /// ignore clicks while it is false.
    /// </summary>
    bool isDoor = false;

    public static bool activeDebug = false;

    /// <summary>
    /// Becomes true on the first valid fight click, after which every later click enters the match
    /// directly.
    /// </summary>
    public bool hasClickFightAll;

    private static LoginPanel instance;
    public LoginPanel()
    {
        base_name = PanelConst.LOGIN_PANEL;
    }

    /// <summary>
    /// Created lazily on first access; the constructor only sets base_name, and widgets stay null
    /// until InitPanel runs.
    /// </summary>
    public static LoginPanel Instance
    {
        get
        {
            if (instance == null)
                instance = new LoginPanel();
            return LoginPanel.instance;
        }
    }

    public void InitHelpButton()
    {
    }

    /// <summary>
    /// 初始化面板
    /// </summary>
    public override void InitPanel(RectTransform uiSprite)
    {
        m_Info = uiSprite.transform.Find("info").gameObject;
        // The info block stays hidden until ShowLogined turns it on after the connection
        // completes.
        m_Info.SetActiveExt(false);
        goBody = ((RectTransform)uiSprite).Find("goBody").gameObject;
        m_Auto = goBody.transform.Find("auto").gameObject;
        m_Check = m_Auto.transform.Find("check").gameObject;
        m_CheckBtn = m_Auto.transform.Find("btn").GetComponent<Button>();
        m_Hand = goBody.transform.Find("hand").gameObject;
        // Saved once here because guideShow moves the hand and needs the start point to reset it.
        m_HandVect = m_Hand.transform.localPosition;

        txtLogin = ((RectTransform)uiSprite).Find("txtLogin").gameObject.GetComponent<Text>();
        btnBattleAll = ((RectTransform)uiSprite).Find("goBody").Find("fightBtn").GetComponent<Button>();
        btnBattleAll.onClick.AddListener
        (
            () =>
            {
                OnFightAllClick();
            }
        );

        btnBattleTeam = ((RectTransform)uiSprite).Find("goBody").Find("teamBtn").GetComponent<Button>();
        btnBattleTeam.onClick.AddListener
        (
            () =>
            {
                OnFightTeamClick();
            }
        );
        btnRandomName = ((RectTransform)uiSprite).Find("goBody").Find("random").GetComponent<Button>();
        btnRandomName.onClick.AddListener
        (
            () =>
            {
                OnRandNameClick();
            }
        );
        txtInput = ((RectTransform)uiSprite).Find("goBody").Find("InputField").GetComponent<InputField>();
        txtInput.onValueChanged.AddListener((string value) =>
        {
        });

        m_Role = goBody.transform.Find("role").GetComponent<Image>();
        m_Skill1 = goBody.transform.Find("skill1/icon").GetComponent<Image>();
        m_Skill2 = goBody.transform.Find("skill2/icon").GetComponent<Image>();
        m_Btn = goBody.transform.Find("btn").GetComponent<Button>();
        m_Logo = ((RectTransform)uiSprite).Find("imgLogo").GetComponent<Image>();

        SpriteManager.Instance.SetCachedImage(m_Logo, "logo");
        m_Help = m_Info.transform.Find("help").GetComponent<Button>();
        SpriteManager.GetInstance().SetCachedImage(m_Help.transform.GetComponent<Image>(), "Phone");
        m_Info.transform.Find("help/label").GetComponent<Text>().text = "绑定手机";

        m_Btn.onClick.AddListener
        (
            () =>
            {
                RoleSelectPanel.Instance.load();
            }
        );

        // Clicking the head area opens KongjianPanel for the current role's RoleId.
        m_Info.transform.Find("leftTop/click").GetComponent<Button>().onClick.AddListener
        (
            () =>
            {
                KongjianPanel.Instance.load(DataEntry.roleModel.RoleId);
            }
        );

        m_Kongjian = m_Info.transform.Find("kongjian").GetComponent<Button>();
        SpriteManager.GetInstance().SetCachedImage(m_Kongjian.transform.GetComponent<Image>(), "paihang");

        //帮助
        m_Wenhao = uiSprite.transform.Find("wenhao").GetComponent<Image>();
        SpriteManager.GetInstance().SetCachedImage(m_Wenhao, "wenhao");

        m_Kongjian.onClick.AddListener(
            () =>
            {
                RankPanel.Instance.load();
            }
            );

        m_Guanxi = m_Info.transform.Find("guanxi").GetComponent<Button>();
        SpriteManager.GetInstance().SetCachedImage(m_Guanxi.transform.GetComponent<Image>(), "guanxi");

        m_Guanxi.onClick.AddListener(
            () =>
            {
                FriendPanel.Instance.load();
            }
            );

        m_Store = m_Info.transform.Find("store").GetComponent<Button>();
        SpriteManager.GetInstance().SetCachedImage(m_Store.transform.GetComponent<Image>(), "shop");

        m_Store.onClick.AddListener(
            () =>
            {
                StorePanel.Instance.load();
            }
            );

        m_Help.onClick.AddListener(
            () =>
            {
                // The network connection is closed first, then the plugin's BuildPhone is called.
                NetManager.Instance.Close();
                Engine.PluginTool.GetInstance().BuildPhone();
            }
            );

        m_QQ = uiSprite.transform.Find("label").gameObject;

        m_Name = m_Info.transform.Find("leftTop/name").GetComponent<Text>();
        m_Name.text = DataEntry.roleModel.NickName;
        m_DanGrid = m_Info.transform.Find("leftTop/danList/grid").gameObject;
        m_DanItem = m_DanGrid.transform.Find("item").gameObject;
        m_Head = m_Info.transform.Find("leftTop/icon").GetComponent<RawImage>();
        m_DanIcon = m_Info.transform.Find("leftTop/danIcon").GetComponent<Image>();
        m_CupIcon = m_Info.transform.Find("leftTop/cupIcon").GetComponent<Image>();
        SpriteManager.GetInstance().SetCachedImage(m_CupIcon, "cup");
        m_DanName = m_Info.transform.Find("leftTop/danName").GetComponent<Text>();
        m_Cup = m_Info.transform.Find("leftTop/cup").GetComponent<Text>();

        m_Head.material = MaterialMgr.GetInstance().GetMaterialByName("uiShader");
        m_Version = uiSprite.transform.Find("goBody/version").GetComponent<Text>();

        m_Zz = uiSprite.transform.Find("goBody/zz").GetComponent<Button>();
        m_Gg = uiSprite.transform.Find("goBody/gonggao").GetComponent<Button>();

        SpriteManager.GetInstance().SetCachedImage(m_Zz.transform.GetComponent<Image>(), "shezhi2");
        SpriteManager.GetInstance().SetCachedImage(m_Gg.transform.GetComponent<Image>(), "gonggao");

        m_Zz.onClick.AddListener(
            () =>
            {
                SetPanel.Instance.load();
            }
            );

        m_Gg.onClick.AddListener(
            () =>
            {
                GongGaoPanel.Instance.load();
                ClickGonggaoTimes++;
                // Compared with == rather than >=, so only the fourth click sets activeDebug;
                // later clicks leave it true.
                if (ClickGonggaoTimes == 4)
                {
                    activeDebug = true;
                }
            }
        );

        m_Mail = uiSprite.transform.Find("goBody/mail").GetComponent<Button>();
        m_Mail.gameObject.SetActiveExt(false);

        SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");
        m_Mail.onClick.AddListener(
            () =>
            {
                // Pops one message per click; the C2C_MESSAGE_LOGIN dispatch runs onMail, which
                // hides the button again once the stack is empty.
                if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
                {
                    UIChatpanel.Instance.load(DataEntry.newChatmodel.m_ChatStack.Pop());
                    GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_LOGIN);
                    GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_FRIEND);
                    GameDispatcher.Dispatch(CSharpGameEvent.C2C_MESSAGE_KONGJIAN);
                }
                else
                {
                    UIChatpanel.Instance.load();
                }
            }
        );

        door1 = uiSprite.transform.Find("door1").GetComponent<Button>();
        door2 = uiSprite.transform.Find("door2").GetComponent<Button>();
        // The door sequence starts over whenever InitPanel runs.
        flag = 0;
        // Earlier listeners are dropped so each door click runs only the handler added here.
        door1.onClick.RemoveAllListeners();
        door1.onClick.AddListener(() =>
        {
            if (!isDoor)
            {
                return;
            }
            // Trace: door1 (0 to 1), door1 (1 to 2), door2 (2 to 4), then door1 at 4 connects to
            // entry 1; an extra door2 (4 to 6) before door1 connects to entry 2 instead. flag is
            // not changed after connecting, so each further door1 click connects again.
            if (flag == 0 || flag == 1)
            {
                flag++;
            }
            else if (flag == 4)//主 备
            {
                string ip = string.Empty;
                int port = 0;
                //备
                string ip2 = string.Empty;
                int port2 = 0;
                string state = "1";
                string new1 = "0";
                ShowLogining();

                // On Android and iOS the primary and secondary addresses come from server config
                // entry 1. Elsewhere loginModel supplies only the primary, so ip2 stays empty and
                // port2 stays 0.
                if (   Application.platform == RuntimePlatform.Android ||  Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    ip = Game.Global.serverConfig[(uint)1].ip;
                    port = (int)Game.Global.serverConfig[(uint)1].port;

                    ip2 = Game.Global.serverConfig[(uint)1].ip2;
                    port2 = (int)Game.Global.serverConfig[(uint)1].port2;

                    state = Game.Global.serverConfig[(uint)1].state;
                    new1 = Game.Global.serverConfig[(uint)1].news;
                }
                else
                {
                    ip = DataEntry.loginModel.serverIP;
                    // serverPort must be a decimal integer string, or int.Parse throws before any
                    // connection is attempted.
                    port = int.Parse(DataEntry.loginModel.serverPort);
                    state = DataEntry.loginModel.state;
                    new1 = DataEntry.loginModel.news;
                }


                QuickTips.ShowRedQuickTips("ip = " + Game.Global.serverConfig[1].ip);
                txtLogin.text = "正在登录服务器。。。";
                NetManager.Instance.SetBGP(ip2, port2);
                // The secondary address is handed to NetManager before Connect starts on the
                // primary.
                NetManager.Instance.Connect(ip, port);
                AccountConfig.Instance.SetSelectServer("1");
            }
            else if (flag == 6)
            {
                string ip = string.Empty;
                int port = 0;
                //备
                string ip2 = string.Empty;
                int port2 = 0;
                string state = "1";
                string new1 = "0";
                ShowLogining();

                if (   Application.platform == RuntimePlatform.Android ||  Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    ip = Game.Global.serverConfig[(uint)2].ip;
                    port = (int)Game.Global.serverConfig[(uint)2].port;

                    ip2 = Game.Global.serverConfig[(uint)2].ip2;
                    port2 = (int)Game.Global.serverConfig[(uint)2].port2;

                    state = Game.Global.serverConfig[(uint)2].state;
                    new1 = Game.Global.serverConfig[(uint)2].news;
                }
                else
                {
                    ip = DataEntry.loginModel.serverIP;
                    port = int.Parse(DataEntry.loginModel.serverPort);
                    state = DataEntry.loginModel.state;
                    new1 = DataEntry.loginModel.news;
                }

                QuickTips.ShowRedQuickTips("ip = " + Game.Global.serverConfig[2].ip);
                txtLogin.text = "正在登录服务器。。。";
                NetManager.Instance.SetBGP(ip2, port2);
                NetManager.Instance.Connect(ip, port);
                AccountConfig.Instance.SetSelectServer("1");
            }
        });
        door2.onClick.RemoveAllListeners();
        door2.onClick.AddListener(() =>
        {
            if (!isDoor)
            {
                return;
            }
            // door2 only advances the sequence; it never connects by itself.
            if (flag == 2 || flag == 4)
            {
                flag = flag + 2;
            }
        });
        // Reads conf.txt from the local resource path, and the callback switches between two
        // layouts. When the parsed value is 0, the m_QQ label is hidden, the help button is shown
        // and punish is 0, and then ShowQQ and ShowBuild apply the FNChannel flags. Any other
        // value shows the label, hides help and sets punish to 1.
        GameTools.simpleLoader.Load(URL.GetFileSymbol() + URL.localResPath + "conf.txt", (WWW www) =>
        {
            StringReader strReader = new StringReader(www.text);
            // The first line must contain '=', and the text after it is parsed, e.g. "x=1" gives
            // 1. A failed parse leaves 0 and so takes the first branch.
            string[] conf01 = strReader.ReadLine().Split('=');
            string conf01value = conf01[1];
            int is4399value = 0;
            int.TryParse(conf01value, out is4399value);
            if (is4399value == 0)
            {
                ((RectTransform)uiSprite).transform.Find("label").gameObject.SetActiveExt(false);
                m_Help.gameObject.SetActiveExt(true);
                GameConfig.punish = 0;

                // Each helper hides its widget when passed true and shows it when passed false.
                ShowQQ(FNChannel.屏蔽QQ群);
                ShowBuild(FNChannel.屏蔽手机绑定);
            }
            else
            {
                ((RectTransform)uiSprite).transform.Find("label").gameObject.SetActiveExt(true);
                m_Help.gameObject.SetActiveExt(false);
                GameConfig.punish = 1;
            }

        }, null, null);
        // The auto-aim toggle stays hidden until onFirstBack runs on C2C_FIRSTDAY_BACK.
        m_Auto.SetActiveExt(false);

        m_CheckBtn.onClick.AddListener(() =>
        {
            // GetInt returns 0 for a missing key, so the first click on a fresh install turns
            // auto-aim on.
            if (PlayerPrefs.GetInt("IsAutoShoot") == 1)
            {
                PlayerPrefs.SetInt("IsAutoShoot", 0);
                m_Check.transform.Find("down").gameObject.SetActiveExt(false);
                DataEntry.roleModel.SetAutoAimMode(false);
            }
            else
            {
                PlayerPrefs.SetInt("IsAutoShoot", 1);
                m_Check.transform.Find("down").gameObject.SetActiveExt(true);
                DataEntry.roleModel.SetAutoAimMode(true);
            }
            // Dispatched after both PlayerPrefs and roleModel are updated, so listeners read the
            // new mode.
            GameDispatcher.Dispatch(CSharpGameEvent.C2C_FIGHT_THUMB);

        });
    }








    /// <summary>
    /// 加载中
    /// </summary>
    public void ShowLogining()
    {
        // Shows only the status text while a connection is in progress; ShowLogined reverses both
        // lines.
        txtLogin.gameObject.SetActive(true);
        goBody.SetActive(false);
    }

    /// <summary>
    /// 加载完成后
    /// </summary>
    public void ShowLogined()
    {
        // The panel moves to last. If a result panel exists, the two swap indices so the result
        // panel stays drawn on top. Trace with children [Result, X, Login]: a = 2, b = 0, Result
        // moves to 2 giving [X, Login, Result], then Login moves to 0 giving [Login, X, Result].
        base_self.transform.SetAsLastSibling();
        if (root.transform.Find(PanelConst.RESULT_PANEL) != null)
        {
            int a = base_self.transform.GetSiblingIndex();
            int b = root.transform.Find(PanelConst.RESULT_PANEL).transform.GetSiblingIndex();
            root.transform.Find(PanelConst.RESULT_PANEL).transform.SetSiblingIndex(a);
            base_self.transform.transform.SetSiblingIndex(b);
        }

        txtLogin.gameObject.SetActive(false);
        goBody.SetActive(true);
        m_Info.SetActiveExt(true);
        // Dan data is requested here; ShowDan redraws the stars when C2C_DAN_INFO_MAIN is
        // dispatched.
        ProtoRequest.ReqDan(DataEntry.roleModel.RoleId);
        addGuide();
        DataEntry.newChatmodel.isWarning = true;
    }

    /// <summary>
    /// 随机名字
    /// </summary>
    void OnRandNameClick()
    {
        // Also writes the name to roleModel, so the random name is kept even if no match is
        // entered.
        txtInput.text = DataEntry.namePoolModel.GetRandomName();

        DataEntry.roleModel.Name = txtInput.text;
    }

    /// <summary>
    /// 组队
    /// </summary>
    void OnFightTeamClick()
    {
        string strMsg = StringFilterUtil.GetMsgByMessageID(1064);
        QuickTips.ShowRedQuickTips( strMsg );
    }

    /// <summary>
    /// 登陆
    /// </summary>
    void OnFightAllClick()
    {
        // Checks run in order and stop at the first failure: empty (1053), too long (1054),
        // filtered word (1005). Only a name passing all three is saved to roleModel.
        if (txtInput.text == string.Empty)
        {
            string strMsg = StringFilterUtil.GetMsgByMessageID(1053);
           
            QuickTips.ShowRedQuickTips(strMsg);


            return;
        }
        // A name of 10 or more characters is rejected, so at most 9 are allowed; e.g. "abcdefghij"
        // fails here.
        if (txtInput.text.Length >= 10)
        {
            string strMsg = StringFilterUtil.GetMsgByMessageID(1054);
            QuickTips.ShowRedQuickTips( strMsg );

            return;
        }
        if (StringFilterUtil.IsFilter(txtInput.text))
        {
            string strMsg = StringFilterUtil.GetMsgByMessageID(1005);
            QuickTips.ShowRedQuickTips(strMsg);
            return;
        }

        DataEntry.roleModel.Name = txtInput.text;

        // Every branch enters the match. Only the first click with m_IsFirst set opens the
        // newbie guide instead, which enters it when skipped or after its ten seconds, and
        // m_IsFirst is cleared so it fires once.
        if (hasClickFightAll)
        {
            DataEntry.loginModel.TryEnterFFA(txtInput.text);
        }
        else
        {
            hasClickFightAll = true;
            if (m_IsFirst)
            {
                m_IsFirst = false;
                GuidePanel.is_first = true; //开始新手引导
                GuidePanel.Instance.load();

            }
            else
            {
                DataEntry.loginModel.TryEnterFFA(txtInput.text);
            }
        }
    }


    /// <summary>
    /// 重写打开函数
    /// </summary>
    /// <param name="obj"></param>
    public override void startUp(object obj = null)   //打开panel
    {
        // Defaults used if no branch below replaces them.
        string ip = string.Empty;
        int port = 0;
        string ip2 = string.Empty;
        int port2 = 0;
        string state = "1";
        string new1 = "0";
        string Version = "0.0.0.1";
        ShowLogining();

        if (  Application.platform == RuntimePlatform.Android ||  Application.platform == RuntimePlatform.IPhonePlayer)
        {

            // On phones, config entry 2 is used when platformName is "demo" or empty or
            // URL.ProbeCFGFile is set; otherwise entry 1 is used.
            if (GameConfig.platformName == "demo" || string.IsNullOrEmpty(GameConfig.platformName) || URL.ProbeCFGFile)
            {
                ip = Game.Global.serverConfig[(uint)2].ip;
                port = (int)Game.Global.serverConfig[(uint)2].port;

                ip2 = Game.Global.serverConfig[(uint)2].ip2;
                port2 = (int)Game.Global.serverConfig[(uint)2].port2;

                state = Game.Global.serverConfig[(uint)2].state;
                new1 = Game.Global.serverConfig[(uint)2].news;
                Version = Game.Global.serverConfig[(uint)2].version;
            }
            else
            {
                ip = Game.Global.serverConfig[(uint)1].ip;
                port = (int)Game.Global.serverConfig[(uint)1].port;

                ip2 = Game.Global.serverConfig[(uint)1].ip2;
                port2 = (int)Game.Global.serverConfig[(uint)1].port2;

                state = Game.Global.serverConfig[(uint)1].state;
                new1 = Game.Global.serverConfig[(uint)1].news;
                Version = Game.Global.serverConfig[(uint)1].version;
            }
        }
        else
        {
            ip = DataEntry.loginModel.serverIP;
            // Same precondition as the door handlers: serverPort must parse as an int.
            port = int.Parse(DataEntry.loginModel.serverPort);
            state = DataEntry.loginModel.state;
            new1 = DataEntry.loginModel.news;
            Version = DataEntry.loginModel.version;
        }

        
        // State "4" skips connecting: the news text is shown and the door sequence is enabled. Any
        // other state connects immediately.
        if (state == "4")
        {
            txtLogin.text = new1;
            isDoor = true;
        }
        else
        {
            isDoor = false;
            string strMsg = StringFilterUtil.GetMsgByMessageID(1063);
            txtLogin.text = strMsg;
            Debug.LogError("服务器ip"+ip);
            NetManager.Instance.SetBGP(ip2, port2);
            NetManager.Instance.Connect(ip, port);
            AccountConfig.Instance.SetSelectServer("1");
        }
        // Called after the connection attempt has started, once the panel state is set.
        base.startUp(null);
    }

    /// <summary>
    /// 界面打开后刷新信息
    /// </summary>
    public override void OnShow()
    {
        // The door sequence is disabled every time the panel is shown.
        isDoor = false;

        txtInput.text = DataEntry.roleModel.Name;
      
        // The length check guards Substring(0, 5). Names of five or fewer characters skip the
        // block entirely, so m_IsFirst keeps its previous value even on a first day.
        if (txtInput.text.Length > 5 )
        {
           
            if ( txtInput.text.Substring(0, 5) == "4399_"|| (DataEntry.roleModel.isFirstDay))
            {
                m_IsFirst = true;
                GuidePanel.is_first = true;
                // Replaces the prefixed or first-day name with a random one from the name pool.
                OnRandNameClick();
            }
            else{
                m_IsFirst = false;
            }
        }
        


        // 增加一个判断,防止取不到值
        if (!DataEntry.roleModel.IsCharOpen(3))
        {
            DataEntry.roleModel.ShowBulletNextDay(3);
        }

        int skillId = DataEntry.roleModel.SkillID;

        int currentRoleId = DataEntry.roleModel.ProtoId;
        int weaponSkillId = AppConst.WEAPONSKILL1;

        SpriteManager.Instance.SetCachedImage(m_Role, ("head_" + DataEntry.roleModel.ProtoId));
        SpriteManager.Instance.SetCachedImage(m_Skill1, DataEntry.roleModel.GetIconById(weaponSkillId).ToString());


        // A SkillID of 0 means none chosen: the initial skill is stored on roleModel and its icon
        // shown.
        if (skillId == 0)
        {
            DataEntry.roleModel.SkillID = DataEntry.skillRoleModel.GetInitSkillID();
            SpriteManager.Instance.SetCachedImage(m_Skill2, DataEntry.roleModel.GetIconById(DataEntry.skillRoleModel.GetInitSkillID()).ToString());

        }
        else
        {

            SpriteManager.Instance.SetCachedImage(m_Skill2, DataEntry.roleModel.GetIconById(skillId).ToString());

        }
        showInfo();
        // The call does nothing, since InitHelpButton has an empty body.
        InitHelpButton();
    }

    void showInfo()
    {

        m_Head.material = MaterialMgr.GetInstance().GetMaterialByName("uiShader");
        if (DataEntry.roleModel.PhotoID == 0)
        {
            // Next(1, 6) returns 1 to 5, so an unset photo becomes 10001 to 10005, and the choice
            // is sent to the server.
            DataEntry.roleModel.PhotoID = new System.Random().Next(1, 6) + 10000;

            ProtoRequest.ReqChangePhoto(DataEntry.roleModel.PhotoID);
        }
        SpriteManager.GetInstance().SetHeadRawImage(m_Head, DataEntry.roleModel.PhotoID.ToString());

        string msgMaster = StringFilterUtil.GetMsgByMessageID(1105);
        string msgChild = StringFilterUtil.GetMsgByMessageID(1106);

      
        // The version label is set twice: now from the current URL values, and again when
        // GetVersionPath calls back. Whenever resVersion differs from the stored value, the new
        // value is saved and the gonggao panel opens.
        URL.GetVersionPath(() =>
        {
            m_Version.text = msgMaster + ":" + URL.subVersion + "  " + msgChild + ":" + URL.resVersion;

            if (!URL.resVersion.Equals(AccountConfig.GetInstance().GetResVersion()))
            {
                Debug.LogError("读取文件版本号：" + AccountConfig.GetInstance().GetResVersion());
                Debug.LogError("读取版本号" + URL.resVersion);
                AccountConfig.GetInstance().SetResVersion(URL.resVersion);
                GongGaoPanel.Instance.load();
            }
        }
        );
        
        m_Version.text = msgMaster + ":" + URL.subVersion+ "  "+ msgChild + ":" + URL.resVersion;
        // Unlike the callback, this check skips an empty resVersion.
        if (!string.IsNullOrEmpty(URL.resVersion) && !URL.resVersion.Equals(AccountConfig.GetInstance().GetResVersion()))
        {
            AccountConfig.GetInstance().SetResVersion(URL.resVersion);
            GongGaoPanel.Instance.load();
        }
    }

    void ShowDan()
    {
        m_Name.text = DataEntry.roleModel.NickName;

        // Name, dan icon, dan name with star count and cup count all come from roleModel and
        // danModel.
        SpriteManager.GetInstance().SetCachedImage(m_DanIcon, DataEntry.danModel.getDanIcon(DataEntry.roleModel.Dan));
        m_DanName.text = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).san + DataEntry.roleModel.Star + "星";
        m_Cup.text = DataEntry.roleModel.Cup.ToString();
        int count = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).starNum;
        // Every child is hidden first, including the "item" template, so only the count items
        // enabled below stay visible.
        for (int i = 0, max = m_DanGrid.transform.childCount; i < max; i++)
        {
            m_DanGrid.transform.GetChild(i).gameObject.SetActiveExt(false);
        }
        // Items are looked up by name "0", "1", …, so they are reused on later calls; only missing
        // ones are cloned from m_DanItem and given that name.
        for (int i = 0; i < count; i++)
        {
            GameObject go = null;
            if (m_DanGrid.transform.Find(i.ToString()) != null)
            {
                go = m_DanGrid.transform.Find(i.ToString()).gameObject;
            }
            if (go == null)
            {
                go = GameObjectExt.Instantiate(m_DanItem, false) as GameObject;
                go.transform.SetParent(m_DanGrid.transform, false);
                go.name = i.ToString();
            }
            // Stars below Star show "up", the rest "down"; e.g. starNum 5 and Star 3 light items
            // 0–2 and dim items 3–4.
            if (DataEntry.roleModel.Star > i)
            {
                go.transform.Find("up").gameObject.SetActiveExt(true);
                go.transform.Find("down").gameObject.SetActiveExt(false);
            }
            else
            {
                go.transform.Find("down").gameObject.SetActiveExt(true);
                go.transform.Find("up").gameObject.SetActiveExt(false);
            }
            go.SetActiveExt(true);

        }

    }

    void OnPlatformLogin()
    {
        DataEntry.loginModel.LoginSwitchPlatform();
    }

    void onRoleInfoChanged()
    {
        m_Name.text = DataEntry.roleModel.NickName;
    }

    void onMail()
    {
        // The mail button uses the "mail1" sprite and is shown only while messages wait on the
        // chat stack; otherwise it is hidden with "mail2".
        if (DataEntry.newChatmodel.m_ChatStack.Count > 0)
        {
            SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail1");
            m_Mail.gameObject.SetActiveExt(true);
            m_IsPerson = true;
        }
        else
        {
            SpriteManager.GetInstance().SetCachedImage(m_Mail.transform.GetComponent<Image>(), "mail2");
            m_Mail.gameObject.SetActiveExt(false);
            m_IsPerson = false;
        }
    }

    /// <summary>
    /// 注册网络事件
    /// </summary>
    public override void StartListeners()
    {
        // Each event added here must be removed in RemoveListeners with the same handler, or it
        // would keep firing after the panel closes.
        base.StartListeners();
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_SELECT, OnSelectFinish);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_DAN_INFO_MAIN, ShowDan);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_ROLEINFO_CHANGED_LOGIN, onRoleInfoChanged);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MESSAGE_LOGIN, onMail);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_PHOTO_CHANGE_LOGIN, onPhotoChange);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_FIRSTDAY_BACK, onFirstBack);
    }

    /// <summary>
    /// 销毁网络事件
    /// </summary>
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_SELECT, OnSelectFinish);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_DAN_INFO_MAIN, ShowDan);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_ROLEINFO_CHANGED_LOGIN, onRoleInfoChanged);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MESSAGE_LOGIN, onMail);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_PHOTO_CHANGE_LOGIN, onPhotoChange);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_FIRSTDAY_BACK, onFirstBack);
    }

    void onFirstBack()
    {
        m_Auto.SetActiveExt(true);
        // A missing IsAutoShoot key is written as 0, so auto-aim defaults to off and later reads
        // find the key.
        if (PlayerPrefs.HasKey("IsAutoShoot"))
        {
            if (PlayerPrefs.GetInt("IsAutoShoot") == 1)
            {
                m_Check.transform.Find("down").gameObject.SetActiveExt(true);
                DataEntry.roleModel.SetAutoAimMode(true);
            }
            else
            {
                m_Check.transform.Find("down").gameObject.SetActiveExt(false);
                DataEntry.roleModel.SetAutoAimMode(false);
            }

        }
        else
        {
            PlayerPrefs.SetInt("IsAutoShoot", 0);
            m_Check.transform.Find("down").gameObject.SetActiveExt(false);
            DataEntry.roleModel.SetAutoAimMode(false);
        }
    }

    void onPhotoChange()
    {
        // The head image is reloaded from PhotoID, and the uiShader material is applied again.
        SpriteManager.GetInstance().SetHeadRawImage(m_Head, DataEntry.roleModel.PhotoID.ToString());
        m_Head.material = MaterialMgr.GetInstance().GetMaterialByName("uiShader");
    }

    void OnSelectFinish()
    {
        // Refreshes the icons after role selection finishes (C2C_SELECT).
        SpriteManager.Instance.SetCachedImage(m_Role, ("head_" + DataEntry.roleModel.ProtoId));
        SpriteManager.Instance.SetCachedImage(m_Skill1, AppConst.WEAPONSKILL1.ToString());
        SpriteManager.Instance.SetCachedImage(m_Skill2, DataEntry.roleModel.GetIconById(DataEntry.roleModel.SkillID).ToString());
    }

    void addGuide()
    {
        SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_HandTimer);
        // Any earlier timer is cleared first. The hand shows only on a first day with fewer than 3
        // recorded fights, after newbie has been entered; otherwise it is hidden.
        if (DataEntry.roleModel.isFirstDay && AccountConfig.GetInstance().GetNumFight() < 3 && SceneController.Instance.hasEnterNewbie)
        {
            guideShow();

            // After the immediate run, guideShow runs again when the 1400u timer fires.
            m_HandTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(1400u, () =>
            {
                guideShow();
            });
        }
        else
        {
            m_Hand.SetActiveExt(false);
        }
    }

    void guideShow()
    {
        m_Hand.SetActiveExt(true);

        // Restores the saved start point so each run slides from the same spot.
        m_Hand.transform.localPosition = m_HandVect;

        RectTransform rect = m_Hand.transform.GetComponent<RectTransform>();
        // Image and text start fully transparent and fade to opaque over 1 second, while the hand
        // slides 60 units left.
        m_Hand.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        m_Hand.transform.Find("text").GetComponent<Text>().color = new Color(1, 1, 1, 0);

        DoTweenForLua.DOLocalMoveX(rect, rect.localPosition.x - 60, 1, () =>
         {

         }, Ease.Linear);
        DoTweenForLua.DOColor(m_Hand.transform.GetComponent<Image>(), new Color(1, 1, 1, 1), 1, null);
        DoTweenForLua.DOColor(m_Hand.transform.Find("text").GetComponent<Text>(), new Color(1, 1, 1, 1), 1);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override void OnClose()
    {
        // Clears the guide timer before the base close logic runs.
        SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_HandTimer);
        base.OnClose();
    }

    void ShowQQ(bool flag)
    {
        // true hides the m_QQ label; false shows it.
        if (flag)
        {
            m_QQ.SetActiveExt(false);
        }
        else
        {
            m_QQ.SetActiveExt(true);
        }
    }

    void ShowBuild(bool flag)
    {
        // true hides the help button; false shows it.
        if (flag)
        {
            m_Help.gameObject.SetActiveExt(false);
        }
        else
        {
            m_Help.gameObject.SetActiveExt(true);
        }
    }
}
