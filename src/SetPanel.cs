// 设置面板
using System;
using UnityEngine;
using UnityEngine.UI;
using Engine;
using LuaFramework;

public class SetPanel : BasePanel
{
    //单例
    private static SetPanel instance;

    public static SetPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SetPanel();
            }
            return instance;
        }
    }
    //构造方法
    public SetPanel()
    {
        base_name = PanelConst.SET_PANEL;
    }

    private Transform m_panel;
    private Transform m_Popup_Info;
    private Button m_Close;

    private Button m_Btn_QuitBattle;//退出战斗
    private Button m_Btn_QuitGame;//退出游戏
    private Button m_Btn_Logout;//退出登录

    private Button m_popup_Btn_Confirm;
    private Button m_popup_Btn_Cancel;

	private Slider m_Slider1;
	private Slider m_Slider2;
	private Text m_Num1;
	private Text m_Num2;
	private Toggle m_Check1;
	private Toggle m_Check2;
	private Toggle m_CheckBtn1;
	private Toggle m_CheckBtn2;
    /// <summary>
    /// Settings array from AccountConfig: index 0 holds the music flag and index 1 the sound flag,
    /// where "0" means muted and "1" means playing. It is read again in InitPanel and startUp, and
    /// the mute helpers write it back whole.
    /// </summary>
    private string[] m_setting = AccountConfig.Instance.GetGameSetting();
    /// <summary>
    /// 初始化面板（让子类去继承）
    /// </summary>
    public override void InitPanel(RectTransform uiSprite)
    {
        base.InitPanel(uiSprite);
        m_setting = AccountConfig.Instance.GetGameSetting();
        // All lookups below are by child path, so renaming a node in the prefab makes Find return
        // null and the following GetComponent call throw.
        m_panel = uiSprite.transform.Find("Content");
        m_Popup_Info = uiSprite.transform.Find("Popup_Info");

        m_Close = m_panel.Find("Btn_Close").GetComponent<Button>();

        m_Btn_QuitBattle = m_panel.Find("Btn_QuitBattle").GetComponent<Button>();
        m_Btn_Logout = m_panel.Find("Btn_Logout").GetComponent<Button>();
        m_Btn_QuitGame = m_panel.Find("Btn_QuitGame").GetComponent<Button>();

        m_popup_Btn_Cancel = uiSprite.transform.Find("Popup_Info/Btn_Cancel").GetComponent<Button>();
        m_popup_Btn_Confirm = uiSprite.transform.Find("Popup_Info/Btn_Confirm").GetComponent<Button>();
        
		m_Slider1=m_panel.Find("Bgm/Slider").GetComponent<Slider>();
		m_Slider2=m_panel.Find("Sound/Slider").GetComponent<Slider>();
		m_Num1=m_panel.Find("Bgm/Text_Bgm").GetComponent<Text>();
		m_Num2=m_panel.Find("Sound/Text_Bgm").GetComponent<Text>();

		m_Check1=m_panel.Find("Bgm/Toggle").GetComponent<Toggle>();
		m_Check2=m_panel.Find("Sound/Toggle").GetComponent<Toggle>();

		m_CheckBtn1=m_panel.Find("Talk/Toggle_On").GetComponent<Toggle>();
		m_CheckBtn2=m_panel.Find("Talk/Toggle_Off").GetComponent<Toggle>();
        // Listeners are attached only after every control above has been found, because the
        // handlers use the sliders, labels and toggles together.
        addClick();
    }
    private void addClick()
    {
        m_popup_Btn_Confirm.onClick.AddListener(() =>
        {
            ClickPopup_Btn_Confirm();
        });
        m_popup_Btn_Cancel.onClick.AddListener(() =>
        {
            ClickPopup_Btn_Cancel();
        });
        m_Btn_QuitGame.onClick.AddListener(() =>
        {
            ClickBtn_QuitGame();
        });
        m_Btn_Logout.onClick.AddListener(() =>
        {
            ClickBtn_Logout();
        });
        m_Btn_QuitBattle.onClick.AddListener(() =>
        {
            ClickBtn_QuitBattle();
        });
        m_Close.onClick.AddListener(() =>
        {
            ClosePanel();
        });

        // The label shows the volume as a truncated percent: 0.756 becomes 75 and 1.0 becomes 100.
        m_Slider1.onValueChanged.AddListener((float value) =>
		{
			Engine.SoundManager.GetInstance().MusicVol=value;
			m_Num1.text=((int)(value*100)).ToString();
		    // m_Check1 being on means muted. Moving the slider while not muted calls setMusicOn,
		    // which saves the settings and raises the music event again on each change; a muted
		    // channel is left alone.
		    if (!m_Check1.isOn)
		    {
                setMusicOn();
            }
        });
		m_Slider2.onValueChanged.AddListener((float value) =>
		{
			Engine.SoundManager.GetInstance().SoundVol=value;
			m_Num2.text=((int)(value*100)).ToString();
		    if (!m_Check2.isOn)
		    {
                setSoundOn();
            }
        });

		// In Unity's Toggle, setting isOn to the value it already has raises no event, so
		// setMusicOff and setMusicOn setting isOn again does not loop back here.
		m_Check1.onValueChanged.AddListener((bool v) =>
		{
			if(v)
            {
                   setMusicOff();
            }
            else
            {
                   setMusicOn();
            }
        });

		m_Check2.onValueChanged.AddListener((bool v) =>
		{
			if (v)
            {
                   setSoundOff();
            }
            else
            {
                   setSoundOn();
            }
        });
            // Each of these two handlers acts only when its toggle turns on. Turning off does
            // nothing, so AutoSound keeps its value until the other toggle is turned on.
            m_CheckBtn1.onValueChanged.AddListener((bool b) =>
		{
            if (b)
		    {
                Engine.SoundManager.GetInstance().AutoSound = 1;
            }
        });
        
        m_CheckBtn2.onValueChanged.AddListener((bool b) =>
		{
            if (b)
			{
                Engine.SoundManager.GetInstance().AutoSound = 0;
            }
        });
    }
    //点击确定退出游戏战斗按钮
    private void ClickPopup_Btn_Confirm()
    {
        // Sent from the battle exit popup with no argument, unlike the logout path, which passes
        // true.
        LuaHelper.GetNetManager().RoomLoginOut();
    }
    //取消按钮
    private void ClickPopup_Btn_Cancel()
    {
        m_Popup_Info.gameObject.SetActive(false);
    }
    //点击退出游戏按钮
    private void ClickBtn_QuitGame()
    {
        Debug.Log("ClickBtn_QuitGame");
        PluginTool.Instance.ShowExitDialog();
    }
    //登出
    private void ClickBtn_Logout()
    {
        Debug.Log("ClickPopup_Btn_Confirm");
        DataEntry.roleModel.ShowLoadingMask(true);
        // When the battle client is not connected, logout goes straight to OnHandleLoginOut.
        // Otherwise it leaves the room first with RoomLoginOut(true). In both cases the loading
        // mask is shown before.
        if (!LuaHelper.GetNetManager().NetBattleClient.IsConnected())
            LuaHelper.GetNetManager().OnHandleLoginOut();
        else
            LuaHelper.GetNetManager().RoomLoginOut(true);
    }

    public Boolean HidePanel()
    {
        // Hides the parent of Content, which is the root of the whole panel. It returns false and
        // does nothing if InitPanel has not yet set m_panel or the node has no parent.
        if (m_panel != null && m_panel.parent != null && m_panel.parent.gameObject != null)
        {
            m_panel.parent.gameObject.SetActive(false);
            return true;
        }
        return false;
    }
    //退出房间
    private void ClickBtn_QuitBattle()
    {
        m_Popup_Info.gameObject.SetActive(true);
    }
	private void set(){
	    ClosePanel();
	}
	private void reset(){
        // Restores the volumes kept in MRSome. Setting a slider value that differs from the
        // current one also runs the slider handler above, which writes the volume and label again.
        m_Slider1.value = MRSome.voice;
		SoundManager.Instance.MusicVol=MRSome.voice;
		m_Slider2.value=MRSome.sound;
		SoundManager.Instance.SoundVol=MRSome.sound;
		m_Num1.text=((int)(MRSome.voice*100)).ToString();
		m_Num2.text=((int)(MRSome.sound*100)).ToString();       
		// Unmutes both channels, which saves the settings twice and raises the music event for
		// each.
		setMusicOn();
		setSoundOn();
        // Turns auto talk back on and sets the matching Talk toggles, so the display agrees with
        // the stored value.
        SoundManager.GetInstance().AutoSound = 1;
        m_CheckBtn1.isOn = true;
        m_CheckBtn2.isOn = false;

    }

	private StartSome m_curSome;

	public override void startUp(object obj = null)
    {
        base.startUp(obj);
        if (GameConfig.punish == 0)
        {
            ShowLinkQ(FNChannel.屏蔽客服);
        }
        m_curSome = new StartSome();
        // The array is read twice: m_setting is the copy the mute helpers change, and
        // m_curSome.arr is read from AccountConfig on its own call.
        m_setting = AccountConfig.Instance.GetGameSetting();
        m_curSome.arr = AccountConfig.Instance.GetGameSetting();
        // The mute boxes show the saved flags first, so the slider handlers keep a muted channel muted.
        m_Check1.isOn = m_setting[0].Equals("0");
        m_Check2.isOn = m_setting[1].Equals("0");
		m_Slider1.value=SoundManager.Instance.MusicVol;
		m_Slider2.value=SoundManager.Instance.SoundVol;
		
       	// Labels are set directly, because assigning a slider the value it already has does not
       	// run the slider handler.
       	m_Num1.text=((int)(m_Slider1.value*100)).ToString();
		m_Num2.text=((int)(m_Slider2.value*100)).ToString();
        m_curSome.sound = SoundManager.Instance.SoundVol;
		m_curSome.voice = SoundManager.Instance.MusicVol;
		m_curSome.YG = MoveController.GetInstance().YG;

        // Any flag other than "0" counts as playing, so a missing or unexpected value there shows
        // the channel as on.
        if (m_setting[0].Equals("0"))
            m_curSome.IsVoice = false;
        else
            m_curSome.IsVoice = true;

        if (m_setting[1].Equals("0"))
            m_curSome.IsSound = false;
        else
            m_curSome.IsSound = true;

        // Only 0 counts as off; any other AutoSound value selects the On toggle.
        if (Engine.SoundManager.GetInstance().AutoSound == 0)
        {                          
            m_curSome.IsAutoTalk = false;
            m_CheckBtn2.isOn = true;
        }
        else
        {                      
            m_curSome.IsAutoTalk = true;
            m_CheckBtn1.isOn = true;
        }
		// Scene type 1 shows logout and quit and hides the battle exit. Other scenes hide logout
		// and quit and show the battle exit.
		if (SceneController.Instance.SceneType == 1) {
			m_Btn_QuitBattle.gameObject.SetActive (false);
			m_Btn_Logout.gameObject.SetActive (true);
			m_Btn_QuitGame.gameObject.SetActive (true);
		} else {
			m_Btn_QuitBattle.gameObject.SetActive (true);
			m_Btn_Logout.gameObject.SetActive (false);
			m_Btn_QuitGame.gameObject.SetActive (false);
		}
		
    }

    /// <summary>
    /// 监听
    /// </summary>
    public override void StartListeners()
    {
        base.StartListeners();
		
		
    }
    public override void RemoveListeners()
    {
        base.RemoveListeners();
    }
	/// <summary>
	/// These write MusicVolume and SoundVolume, while the slider handlers and startUp use MusicVol
	/// and SoundVol.
	/// </summary>
	private void setVoice(float value){
		SoundManager.Instance.MusicVolume = value;
	}
	private void setSound(float value){
        SoundManager.Instance.SoundVolume = value;
    }
	//buff。特效
	private void setYG(float value){
	}
	/// <summary>
	/// Each of these four helpers sets one flag, moves its checkbox to match (on means muted),
	/// saves the full settings array and raises the same music update event whether the flag is for
	/// music or sound.
	/// </summary>
	private void setMusicOff()
	{
		m_setting [0] = "0";
		m_Check1.isOn = true;
		AccountConfig.Instance.SaveGameSetting (m_setting);
		GameDispatcher.Dispatch(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC);
	}
	private void setMusicOn()
	{
		m_setting [0] = "1";
		m_Check1.isOn = false;
		AccountConfig.Instance.SaveGameSetting (m_setting);
		GameDispatcher.Dispatch(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC);
	}
	private void setSoundOff()
	{
		m_setting [1] = "0";
		m_Check2.isOn = true;
		AccountConfig.Instance.SaveGameSetting (m_setting);
		GameDispatcher.Dispatch(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC);
	}
	private void setSoundOn()
	{
		m_setting [1] = "1";
		m_Check2.isOn = false;
		AccountConfig.Instance.SaveGameSetting (m_setting);
		GameDispatcher.Dispatch(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC);
	}
    void ShowLinkQ(bool flag)
    {
    }
}
