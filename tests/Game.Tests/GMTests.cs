/*
 * Drives the GM console the way a scene does: a TestClientExeCmd is given Cmd, RunNow is switched
 * on, and one frame runs it. As the tests show, the ## commands act on the client (extra players,
 * debug and music switches). The $$ commands reach the lobby server (money, items, scene) and
 * change state the client reads back, or draw a server error code. Most tests first start into the
 * lobby and wait for a role id, so server-side commands have a player to act on.
 */
using System.Linq;
using Command;
using Engine;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The GM console as a scene attaches it: a TestClientExeCmd whose Cmd is set and RunNow switched on.</summary>
public class GMTests
{
    static TestClientExeCmd NewConsole()
    {
        var console = new GameObject("GM").AddComponent<TestClientExeCmd>();
        // One frame sets up the new component before commands are given.
        Play.Frames(1);
        return console;
    }

    static void Run(TestClientExeCmd console, string cmd)
    {
        console.Cmd = cmd;
        console.RunNow = true;
        Play.Frames(1);
        // RunNow being cleared shows that the console took the command.
        Assert.False(console.RunNow);
    }

    static void StartInLobby()
    {
        // Cleared first so the wait below sees this start's lobby entry, not one left from a
        // previous test.
        GameTools.hasEnterGame = false;
        Play.Start();
        Assert.True(Play.Until(() => GameTools.hasEnterGame && DataEntry.roleModel.RoleId != 0));
    }

    [Fact]
    public void AddPlayerPutsWanderingPlayersAroundTheMainRoleUntilTheSceneGoes()
    {
        StartInLobby();
        DataEntry.loginModel.TryEnterFFA("hero");
        Assert.True(Play.Until(() => AppConst.SCENELOADED && SceneController.Instance.CurrentScene is ScenePVPMelee, 15));
        // The ids of the added players count up from player_id plus 9000001.
        int first = Singleton<GMCommand>.Instance.player_id + 9000001;
        Run(NewConsole(), "##addplayer 3");
        var players = Enumerable.Range(first, 3).Select(id => EntityManager.Instance.GetEntity(id) as EntityPlayer).ToList();
        Assert.All(players, p => Assert.True(p != null && p.gameObject.activeInHierarchy));
        Vector3 me = EntityMainRole.Instance.transform.position;
        // Each added player stands within 5 units of the main role on x and on z.
        Assert.All(players, p => Assert.True(Mathf.Abs(p.transform.position.x - me.x) <= 5 && Mathf.Abs(p.transform.position.z - me.z) <= 5));
        var before = players.Select(p => p.transform.position).ToList();
        Play.Frames(100);
        // After 100 frames at least one of them has moved.
        Assert.Contains(players, p => p.transform.position != before[players.IndexOf(p)]);
        // A new start releases the scene's entities; the wander tick must not stop the ticks after it.
        Play.Start();
        var after = new Counter();
        Singleton<TickManager>.Instance.AddTick(after);
        Play.Frames(61);
        Singleton<TickManager>.Instance.RemoveTick(after);
        Assert.Equal(61, after.ticks);
    }

    /// <summary>
    /// Counts how often the tick manager calls it.
    /// </summary>
    class Counter : ITick
    {
        public int ticks;
        public void OnTick(float dt) { ticks++; }
    }

    [Fact]
    public void AddMoneyGoesToTheServerAndRaisesTheCoinsTheStoreShows()
    {
        StartInLobby();
        Button store = null;
        // Each step may be null while the lobby is still loading, so the chain stops there; the
        // button found is kept for the click below.
        Assert.True(Play.Until(() => (store = GameObject.Find("UGUIRootCanvas")?.transform.Find("UGUILoginPanel/info/store")?.GetComponent<Button>()) != null && store.gameObject.activeInHierarchy));
        store.onClick.Invoke();
        Text shown = null;
        Assert.True(Play.Until(() => (shown = GameObject.Find("UGUIRootCanvas").transform.Find("UGUIStorePanel/panel/righTop/num")?.GetComponent<Text>()) != null));
        int coins = DataEntry.roleModel.Coin;
        Assert.Equal(coins.ToString(), shown.text);
        Run(NewConsole(), "$$add_money 1 100");
        Assert.True(Play.Until(() => shown.text == (coins + 100).ToString()));
        // The lobby server's GM record for this role holds the new gold.
        Assert.Equal(coins + 100, Servers.Lobby.gm.Keys.First(p => p.roleId == DataEntry.roleModel.RoleId).gold);
    }

    [Fact]
    public void TheSceneCommandPutsTheRoleAloneIntoTheTrainingGroundAsTheJudgeThatAddsItsRows()
    {
        StartInLobby();
        Run(NewConsole(), "$$scene 6101");
        Assert.True(Play.Until(() => SceneController.Instance.CurrentScene is SceneClientCtrl && EntityMainRole.Instance.IsLoaded, 15));
        Assert.True(EntityMainRole.Instance.IsJudge);
        // Only the judge adds a client-run scene's rows: the six monsters, the timer's one coming later.
        var monsters = EntityManager.Instance.GetEntityListByType(EntityType.Monster).Select(m => m.ProtoId).OrderBy(p => p);
        // Proto ids are sorted, so the check does not depend on spawn order.
        Assert.Equal(new[] { 3001, 3001, 3001, 3002, 3003, 3004 }, monsters);
    }

    [Fact]
    public void AddItemPutsTheItemInTheOwnedList()
    {
        StartInLobby();
        Run(NewConsole(), "$$add_item 3 1");
        Assert.True(Play.Until(() => DataEntry.storeModel.IsHave(3)));
    }

    [Fact]
    public void UnknownOrMalformedCommandsChangeNothingAndTheServerSaysWhy()
    {
        StartInLobby();
        int code = 0;
        // Keeps the code of the last server error message.
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_ServError, m => code = (m as Proto_S2C_Login_ServError).code);
        var console = NewConsole();
        int coins = DataEntry.roleModel.Coin;
        // An unknown $$ command draws code 110 from the server.
        Run(console, "$$fly 100");
        Assert.True(Play.Until(() => code == 110));
        // A non-numeric amount draws code 2053.
        Run(console, "$$add_money 1 lots");
        Assert.True(Play.Until(() => code == 2053));
        Run(console, "##fly 100");
        // An unknown ## command and a line with no prefix both go unanswered, and half a second
        // later the coins are unchanged.
        Run(console, "add_money 1 100");
        Play.Until(() => false, 0.5);
        Assert.Equal(coins, DataEntry.roleModel.Coin);
    }

    [Fact]
    public void DebugAndMusicCommandsFlipTheirSwitches()
    {
        Play.Start();
        var console = NewConsole();
        Run(console, "##debug");
        // The console's logger flag and the Lua debugger's log switch change together.
        Assert.True(console.LoggerFlag && LuaInterface.Debugger.useLog);
        Run(console, "##!debug");
        Assert.False(console.LoggerFlag || LuaInterface.Debugger.useLog);
        bool music = SoundManager.Instance.isPlayMusic;
        Run(console, "##Music");
        // The music command toggles whatever the music state was.
        Assert.Equal(!music, SoundManager.Instance.isPlayMusic);
    }
}
