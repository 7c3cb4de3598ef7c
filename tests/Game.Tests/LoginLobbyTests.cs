/*
 * Drives the lobby screens end to end: each test starts the player under its own account, waits
 * through login, then presses buttons by their hierarchy paths and checks the panels, the static
 * state (AppConst, the DataEntry models, PlayerPrefs) and what the server sends back. Find, Click,
 * Tip and Name all work on the live UI under UGUIRootCanvas, so they are usable only after Lobby
 * or Play.Start has built it. Statics that outlive a test, such as the guide flag or the login
 * state, are set back by the test that changed them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Engine;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The login lobby and its screens, each through its real panel and view from the Player's start,
/// with the server stand-in answering.
/// </summary>
public class LoginLobbyTests
{
    /// <summary>The start up to the logged-in lobby.</summary>
    static void Lobby(string account)
    {
        // Each test passes a different account name, so each logs in as a role of its own.
        Play.Start("--account", account);
        // Waits for both the finished login and the shown lobby body, so clicks after this reach
        // active buttons.
        Assert.True(Play.Until(() => GameTools.hasEnterGame && Find("UGUILoginPanel/goBody").activeSelf));
    }

    /// <summary>
    /// Transform.Find, unlike GameObject.Find, also returns inactive children, so activeSelf checks
    /// on hidden panels work; a missing path gives null here instead of throwing.
    /// </summary>
    static GameObject Find(string path) => GameObject.Find("UGUIRootCanvas").transform.Find(path)?.gameObject;

    static void Click(string path)
    {
        GameObject go = Find(path);
        // Of all components found, only those on the object itself are clicked, never its
        // children's, and any click handler counts (a Button, a Toggle or a script); a missing
        // path throws on go.
        foreach (var c in go.GetComponentsInChildren<Component>(true))
        {
            if (c.gameObject == go && c is IPointerClickHandler handler) handler.OnPointerClick(new PointerEventData(EventSystem.current));
        }
    }

    /// <summary>
    /// The tip line's text, which the asserts compare with Red of a message id.
    /// </summary>
    static string Tip => Find("UITipCanvas/tip/info").GetComponent<Text>().text;

    /// <summary>
    /// A tip is the message text wrapped in red by HtmlUtil, so Tip has to equal this string
    /// exactly.
    /// </summary>
    static string Red(int id) => HtmlUtil.StringDebugColor(StringFilterUtil.GetMsgByMessageID(id), Color.red);

    static InputField Name => Find("UGUILoginPanel/goBody/InputField").GetComponent<InputField>();

    [Fact]
    public void TheFightButtonRefusesAnEmptyALongAndABannedNameWithTheirTips()
    {
        Lobby("names");
        // Cleared so the last check can tell whether any refused name started a fight.
        AppConst.USERNAME = "";
        // Each name is paired with the message id of the tip it must raise; with the
        // nine-character name accepted in the fight test, ten characters is the first length
        // refused.
        foreach (var (name, tip) in new[] { ("", 1053), ("一二三四五六七八九十", 1054), ("客服小王", 1005) })
        {
            Name.text = name;
            Click("UGUILoginPanel/goBody/fightBtn");
            Assert.Equal(Red(tip), Tip);
        }
        // The wait is expected to run out: a refused name never sets USERNAME.
        Assert.False(Play.Until(() => AppConst.USERNAME != "", 0.5));
    }

    [Fact]
    public void TheRandomButtonFillsTheNameFieldAndTheRole()
    {
        Lobby("random");
        Name.text = "";
        Click("UGUILoginPanel/goBody/random");
        // The click both fills the field and stores the same name in the role model.
        Assert.NotEqual("", Name.text);
        Assert.Equal(Name.text, DataEntry.roleModel.Name);
    }

    [Fact]
    public void ANewPlayerWhoseRandomNameIsTakenTakesAnotherOnTheSameLogin()
    {
        Lobby("namesake");
        // The name the first account got, which the server now holds as taken.
        string taken = DataEntry.roleModel.Name;
        // A second start under a new account; the pool below is changed before this login creates
        // its role.
        Play.Start("--account", "newcomer");
        // The name pool draws the taken name until the server has refused it once.
        var pool = new[] { "m_firstNameList", "m_secondNameList", "m_threeNameList" }
            .Select(f => (List<string>)typeof(NamePoolModel).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DataEntry.namePoolModel)).ToList();
        pool.ForEach(names => names.Clear());
        pool[0].Add(taken);
        int logins = 0;
        // Counts login replies; exactly one proves the retry happened inside the same login.
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_Login, _ => logins++);
        // When the server answers the role creation, the pool's only name becomes 又 plus the taken
        // name, so the next draw differs.
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_RetCreateRole, _ => pool[0][0] = "又" + taken);
        Assert.True(Play.Until(() => GameTools.hasEnterGame));
        Assert.Equal(("又" + taken, 1), (DataEntry.roleModel.Name, logins));
    }

    [Fact]
    public void TheFightButtonEntersTheFightUnderTheNameAndMatches()
    {
        Lobby("fighter");
        // Reset so the wait below sees the room id the match gives.
        AppConst.ROOMID = 0;
        // Nine characters, one under the length refused above.
        Name.text = "九个字的名字也行啊";
        Click("UGUILoginPanel/goBody/fightBtn");
        Assert.True(Play.Until(() => AppConst.ROOMID != 0));
        Assert.Equal("九个字的名字也行啊", AppConst.USERNAME);
    }

    [Fact]
    public void AfterLoginTheClientsServerTickIsTheServersTickWithinARoundTrip()
    {
        Play.Start("--account", "clock");
        // Both stay null until the tick reply is heard.
        int? gap = null, roundTrip = null;
        // Heard after TimeManager's own listener, which the start added first.
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Scene_Tick_check, msg =>
        {
            // The client's estimate minus the server's current tick: positive means the client
            // runs ahead.
            gap = TimeManager.Instance.ServerTick - LobbyServer.Tick;
            // csend is the client's send time in milliseconds echoed back, so this is the full
            // round trip; sent at 5000 ms and heard at 5040 ms gives 40.
            roundTrip = (int)(Time.realtimeSinceStartup * 1000) - ((Proto_S2C_Scene_Tick_check)msg).csend;
        });
        Assert.True(Play.Until(() => gap != null));
        // With a 40 ms round trip the gap must lie within -40..40.
        Assert.InRange(gap.Value, -roundTrip.Value, roundTrip.Value);
    }

    [Fact]
    public void RoleSelectCyclesTheRolesAndConfirmsOnlyAnOpenOne()
    {
        Lobby("roles");
        int selected = 0;
        // Counts C2C_SELECT dispatches, which must come only from a confirmed choice.
        System.Action onSelect = () => selected++;
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_SELECT, onSelect);
        Click("UGUILoginPanel/goBody/btn");
        Assert.True(Play.Until(() => Find("UGUIRoleSelectPanel") != null));
        Text roleName = Find("UGUIRoleSelectPanel/des/roleName/Text").GetComponent<Text>();
        // The screen opens on role 101.
        Assert.Equal(DataEntry.roleModel.GetRoleProtoVo(101).name, roleName.text);
        Click("UGUIRoleSelectPanel/roleSelect/right");
        Assert.Equal(DataEntry.roleModel.GetRoleProtoVo(102).name, roleName.text);
        Click("UGUIRoleSelectPanel/btnOk");
        // Role 102 can't be confirmed: the tip is refused with message 1068 and no select event
        // goes out.
        Assert.Equal(Red(1068), Tip);
        Assert.Equal(0, selected);
        // The next move waits for the head's scale tween (DoTweenForLua.DOScale: 1 s).
        Click("UGUIRoleSelectPanel/roleSelect/left");
        // This click lands during the tween and is ignored, so 102 stays shown.
        Assert.Equal(DataEntry.roleModel.GetRoleProtoVo(102).name, roleName.text);
        // GameFrameRate frames make one second, the tween's length, plus two to spare.
        Play.Frames(AppConst.GameFrameRate + 2);
        Click("UGUIRoleSelectPanel/roleSelect/left");
        Click("UGUIRoleSelectPanel/btnOk");
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_SELECT, onSelect);
        Assert.Equal(1, selected);
        // Confirming sets the role and gives it the server's start skill.
        Assert.Equal((101, LobbyServer.StartSkill), (DataEntry.roleModel.ProtoId, DataEntry.roleModel.SkillID));
        Assert.Equal("head_101", Find("UGUILoginPanel/goBody/role").GetComponent<Image>().sprite.name);
        Assert.False(Find("UGUIRoleSelectPanel").activeSelf);
    }

    [Fact]
    public void ASkillPickedFromTheRolesListReachesTheRoleModelAndTheLobby()
    {
        Lobby("skills");
        Click("UGUILoginPanel/goBody/btn");
        Assert.True(Play.Until(() => Find("UGUIRoleSelectPanel") != null));
        Click("UGUIRoleSelectPanel/skillChange/btnSkill");
        // Grid items are named by skill id, so this picks skill 6103.
        Click("UGUIRoleSelectPanel/skillSelect/list/grid/6103");
        Assert.Equal(DataEntry.skillModel.GetSkillConfig(6103, 1).name, Find("UGUIRoleSelectPanel/skillChange/Text").GetComponent<Text>().text);
        Assert.False(Find("UGUIRoleSelectPanel/skillSelect").activeSelf);
        Click("UGUIRoleSelectPanel/btnOk");
        Assert.Equal(6103, DataEntry.roleModel.SkillID);
        // The lobby's second skill slot shows the chosen skill's icon, whose sprite is named by
        // the id.
        Assert.Equal("6103", Find("UGUILoginPanel/goBody/skill2/icon").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheHeadScreenChangesThePortraitThroughTheServer()
    {
        Lobby("heads");
        // Waits for the profile's photo so the choice below is a real change.
        Assert.True(Play.Until(() => DataEntry.roleModel.PhotoID != 0));
        // Takes whichever of 10003 and 10004 isn't current: 10003 gives 10004, anything else
        // 10003.
        int photo = DataEntry.roleModel.PhotoID == 10003 ? 10004 : 10003;
        HeadPanel.Instance.load();
        Assert.True(Play.Until(() => Find("UGUIHead") != null));
        Click("UGUIHead/panel/list/grid/" + photo);
        // The down marker shows the picked item.
        Assert.True(Find("UGUIHead/panel/list/grid/" + photo + "/down").activeSelf);
        Click("UGUIHead/panel/btnConfirm");
        // The role model changes only once the server confirms.
        Assert.True(Play.Until(() => DataEntry.roleModel.PhotoID == photo));
        Assert.Equal(photo.ToString(), Find("UGUILoginPanel/info/leftTop/icon").GetComponent<RawImage>().texture.name);
    }

    [Fact]
    public void TheSettingsSliderSetsTheMusicVolume()
    {
        Lobby("settings");
        Click("UGUILoginPanel/goBody/zz");
        Assert.True(Play.Until(() => Find("ConfigPanel") != null));
        // Setting value raises the slider's onValueChanged, as a drag would.
        Find("ConfigPanel/Content/Bgm/Slider").GetComponent<Slider>().value = 0.35f;
        Assert.Equal(0.35f, SoundManager.GetInstance().MusicVol);
        // The label shows the value as a percentage: 0.35 gives "35".
        Assert.Equal("35", Find("ConfigPanel/Content/Bgm/Text_Bgm").GetComponent<Text>().text);
        Click("ConfigPanel/Content/Bgm/Toggle");
        // The first click turns the music setting off, saved as "0" at index 0; the second turns
        // it back to "1".
        Assert.Equal("0", AccountConfig.Instance.GetGameSetting()[0]);
        Click("ConfigPanel/Content/Bgm/Toggle");
        Assert.Equal("1", AccountConfig.Instance.GetGameSetting()[0]);
    }

    [Fact]
    public void LoggingOutEndsTheSessionAndLogsInAnew()
    {
        Lobby("logout");
        string connect = null;
        // Registered before the log-out so the new connection's message is heard.
        ProtocolMediator.Instance.AddCmdListener(Proto_C2C_Msg.ID_Proto_C2C_Connected, msg => connect = ((Proto_C2C_Msg)msg).msg);
        // Cleared so the wait below needs the new login to set it again.
        GameTools.hasEnterGame = false;
        // What the settings' log-out does with no battle connection (its button shows in the city scene).
        LuaHelper.GetNetManager().OnHandleLoginOut();
        // The log-out hides the lobby body at once, before any reconnection.
        Assert.False(Find("UGUILoginPanel/goBody").activeSelf);
        Assert.True(Play.Until(() => GameTools.hasEnterGame && Find("UGUILoginPanel/goBody").activeSelf));
        Assert.Equal("CONNECTED", connect);
    }

    [Fact]
    public void TheNoticeBoardShowsTheNoticesAndClosesOnTheBackground()
    {
        Lobby("notices");
        Click("UGUILoginPanel/goBody/gonggao");
        // The board may exist but be hidden, so both are checked.
        Assert.True(Play.Until(() => Find("UGUIGongGao") != null && Find("UGUIGongGao").activeSelf));
        Assert.Contains(DataEntry.systemDes.GetSysInfo(1001), Find("UGUIGongGao/panel/list/text").GetComponent<Text>().text);
        Click("UGUIGongGao/bg");
        Assert.False(Find("UGUIGongGao").activeSelf);
    }

    [Fact]
    public void ANewAccountsFirstFightOpensTheGuideWhichEntersItWhenSkippedAndOnlyClosesAfterTenSeconds()
    {
        Lobby("guide");
        // Cleared so the last wait sees the name the fight sets.
        AppConst.USERNAME = "";
        GuidePanel.is_first = false;
        GuidePanel.Instance.load();
        Assert.True(Play.Until(() => Find("UGUIGuidePanel") != null));
        // Ten seconds of frames plus two: the guide closes by itself only after ten seconds.
        Play.Frames(AppConst.GameFrameRate * 10 + 2);
        Assert.False(Find("UGUIGuidePanel").activeSelf);
        // With the guide flag false, the fight button opens the guide instead of the fight.
        Click("UGUILoginPanel/goBody/fightBtn");
        Assert.True(Find("UGUIGuidePanel").activeSelf);
        Click("UGUIGuidePanel/btnJump");
        Assert.False(Find("UGUIGuidePanel").activeSelf);
        // Skipping still starts the fight, under the role's name.
        Assert.True(Play.Until(() => AppConst.USERNAME == DataEntry.roleModel.Name));
        // The static outlives this test, so it is set back.
        GuidePanel.is_first = false;
    }

    [Fact]
    public void TheAutoShootToggleShowsWithTheRoleInfoAndFlipsTheSavedMode()
    {
        Lobby("autoshoot");
        Assert.True(Play.Until(() => Find("UGUILoginPanel/goBody/auto").activeSelf));
        // The saved mode is read first, so the test holds whichever way it starts.
        bool was = PlayerPrefs.GetInt("IsAutoShoot") == 1;
        Click("UGUILoginPanel/goBody/auto/btn");
        Assert.Equal(!was, PlayerPrefs.GetInt("IsAutoShoot") == 1);
        Assert.Equal(!was, DataEntry.roleModel.autoAimMode);
        Assert.Equal(!was, Find("UGUILoginPanel/goBody/auto/check/down").activeSelf);
    }

    [Fact]
    public void UnderMaintenanceTheDoorSequenceConnectsInstead()
    {
        Play.Start("--account", "door");
        // Set before the login screen's start reads them: the server state, and the server list the
        // door taps read (Game.Global.serverConfig), loaded as the start would.
        DataEntry.loginModel.state = "4";
        DataEntry.loginModel.news = "维护中";
        UtilsForLua.UpdateServerXML();
        try
        {
            Assert.True(Play.Until(() => Find("UGUILoginPanel") != null));
            // With state "4" the login doesn't go on by itself.
            Assert.False(Play.Until(() => GameTools.hasEnterGame, 0.5));
            Assert.Equal("维护中", Find("UGUILoginPanel/txtLogin").GetComponent<Text>().text);
            // This order of taps on the two doors makes the screen connect despite the state.
            foreach (var door in new[] { "door1", "door1", "door2", "door1" }) Click("UGUILoginPanel/" + door);
            Assert.True(Play.Until(() => GameTools.hasEnterGame));
        }
        finally
        {
            // Restored because loginModel outlives this test.
            DataEntry.loginModel.state = "1";
        }
    }
}
