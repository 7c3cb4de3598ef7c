using System.Linq;
using Engine;
using LuaFramework;
using SprotoType;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The battle panel, its buttons and the result screen in a match against the battle server stand-in.</summary>
public class BattleHudTests : MatchTest
{
    static EntityMainRole Me => EntityMainRole.Instance;

    static Transform Canvas => GameObject.Find("UGUIRootCanvas").transform;

    static Transform Hud(string path) => Canvas.Find("UGUIBattlePanel(Clone)/" + path);

    static string Text(string path) => Hud(path).GetComponent<Text>().text;

    /// <summary>Sends the skill until the victim dies (the server refuses hits on the dead).</summary>
    static void Kill(Foe by, long victim)
    {
        EntityBase entity = EntityManager.Instance.GetEntity((int)victim);
        Assert.True(Play.Until(() =>
        {
            if (!entity.isDead) by.Skill(20201, victim);
            return entity.isDead;
        }));
    }

    [Fact]
    public void TheCountersPingTimeRankAndHpBarsFollowTheServersMessages()
    {
        Servers.Battle.MatchSeconds = 50;
        Match(2);
        Foe enemy = foes[0], ally = foes[1];
        EntityBase target = EntityManager.Instance.GetEntity((int)enemy.index);
        Assert.True(Play.Until(() => Text("Time/Txt_Time").StartsWith("00:4")));
        Assert.Matches("^[0-9]+ms$", Text("Count/Txt_Ping"));

        // My shot takes the enemy's bar down; my ally's kill of him is my assist.
        GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, 1);
        Assert.True(Play.Until(() => target.GetRealFinalAttr(RoleConst.ATTR_HP) < target.GetRealFinalAttr(RoleConst.ATTR_MAXHP)));
        Assert.Equal(target.HpRate, target.m_kHud.Value);
        Assert.True(target.m_kHud.Value < 1);
        Kill(ally, enemy.index);
        Assert.True(Play.Until(() => Text("Count/Assist/Txt_Score") == "1"));
        Assert.True(Play.Until(() => Text("Mode/Melee/Rank/ScrollView/Grid/1/Text_Name") == "ally1" && Text("Mode/Melee/Rank/ScrollView/Grid/1/Text_Score") == "1"));

        // The enemy relives and kills me: a death; I relive and kill him: a kill, my score.
        Assert.True(Play.Until(() => !target.isDead, 3));
        Kill(enemy, Me.gid);
        Assert.True(Play.Until(() => Text("Count/Die/Txt_Score") == "1"));
        Assert.True(Play.Until(() => !Me.isDead && !target.isDead, 3));
        Assert.True(Play.Until(() =>
        {
            if (!Me.isUsingSkill) GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, 1);
            return target.isDead;
        }, 15));
        Assert.True(Play.Until(() => Text("Count/Kill/Txt_Score") == "1" && Text("Mode/Melee/Rank/Self/Text_Score") == "1"));
        Assert.Equal("1", Text("Count/Assist/Txt_Score"));
    }

    [Fact]
    public void AMonsterAboveTheScreenGetsItsArrowOnTheTopEdgeOfTheInset()
    {
        Servers.Battle.SceneProto = 6101;
        Match(0);
        EntityMonster monster = null;
        Assert.True(Play.Until(() => (monster = EntityManager.Instance.GetEntityListByType(EntityType.Monster).OfType<EntityMonster>().FirstOrDefault()) != null && monster.IsLoaded && !monster.IsBorning));
        // The monster 10 ahead where the view sees it at (1, 2): the line from the centre leaves the
        // 0.1 to 0.9 inset through its top edge at x = 0.5 + 0.5 * 0.4 / 1.5, not through the right edge.
        Camera cam = UGUIHUDManager.MainCamera;
        float tanHalf = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)cam.pixelWidth / cam.pixelHeight;
        monster.position = cam.transform.position + cam.transform.forward * 10 + cam.transform.right * (10 * tanHalf * aspect) + cam.transform.up * (3 * 10 * tanHalf);
        Assert.True(Vector3.Distance(new Vector3(1, 2, 10), cam.WorldToViewportPoint(monster.position)) < 0.001f);
        UGUIHUDManager.GetInstance().HudMonsterTips();
        var arrows = UGUIHUDManager.GetInstance().hudRootRectTrans.Find("HudMonsterTips").Cast<Transform>().Where(t => t.localPosition.z == 0).ToList();   // shown: SetActiveZExt puts a hidden one far back
        Assert.Single(arrows);
        Assert.True(Vector2.Distance(new Vector2(0.4f / 3 * GameTools.DEFAULT_SCREEN_WIDTH, 0.4f * GameTools.DEFAULT_SCREEN_HEIGHT), arrows[0].localPosition) < 0.5f, "arrow at " + arrows[0].localPosition);
    }

    [Fact]
    public void TheRoomGoesFromPrepareThroughReadyToPlayOnThePanel()
    {
        var foe = Match(1, false)[0];
        Assert.True(Play.Until(() => Hud("Time/Txt_Time") != null && AppConst.ROOMSTATE == "prepare"));
        Play.Frames(5);
        Assert.Equal("--", Text("Time/Txt_Time"));
        foe.Enter();
        Assert.True(Play.Until(() => AppConst.ROOMSTATE == "ready"));
        Assert.True(Hud("Event/GameStart").gameObject.activeSelf);
        Assert.True(Play.Until(() => AppConst.ROOMSTATE == "play" && Text("Time/Txt_Time") != "--"));
        Assert.True(Hud("Btn_Skill_1").gameObject.activeSelf && Hud("RightFinger").gameObject.activeSelf);
    }

    [Fact]
    public void ThePauseButtonOpensSettingsAndTheCommandButtonsAnnounce()
    {
        var foe = Match(1)[0];
        Hud("Func_Right/Btn_Pause").GetComponent<Button>().onClick.Invoke();
        Assert.True(Play.Until(() => Canvas.Cast<Transform>().Any(t => t.name.StartsWith("ConfigPanel") && t.gameObject.activeSelf)));
        Hud("Mode/Multi/Func_Command/Btn_Defend").GetComponent<Button>().onClick.Invoke();
        Assert.True(Play.Until(() => foe.Got<sc_announce_action.request>().Any(a => a.userindex == Me.gid)));
    }

    [Fact]
    public void TheMatchEndsOnTheResultScreenWithTheServersNumbers()
    {
        Servers.Battle.ScoreLimit = 1;
        var foe = Match(1)[0];
        Kill(foe, Me.gid);
        Assert.True(Play.Until(() => foe.Got<sc_game_result.request>().Count == 1 && Canvas.Find("UICount/end").gameObject.activeInHierarchy));
        var ranks = foe.Got<sc_game_result.request>().Single().ranklist;
        Assert.Equal(new long[] { foe.index, 1, 1, Me.gid, 0, 2 }, ranks.SelectMany(r => new[] { r.userindex, r.killcount, r.rank }));
        Assert.True(Play.Until(() => Canvas.Find("UGUIBattleResultPanel(Clone)") != null, 5));
        Transform screen = Canvas.Find("UGUIBattleResultPanel(Clone)");
        string Row(string row) => string.Join(" ", new[] { "Text_Rank", "Text_Name", "Text_Score" }.Select(t => screen.Find(row + "/" + t).GetComponent<Text>().text));
        Assert.Equal("1 foe0 1", Row("Rank/1"));
        Assert.Equal("2 " + Me.Name + " 0", Row("Rank/2"));
        Assert.Equal("2 " + Me.Name + " 0", Row("Self"));
        Assert.False(screen.Find("Rank/3").gameObject.activeSelf);
    }

    [Fact]
    public void AWonMatchRaisesTheWinnersCupsOnTheRankBoardAndShowsTheRankUp()
    {
        Play.Start("--account", "winner");   // its own cups: the other tests' account stays at the first tier
        Assert.True(Play.Until(() => DataEntry.roleModel.Dan > 0));   // the tier the lobby answered
        int me = DataEntry.roleModel.RoleId, cups = DataEntry.roleModel.Cup;
        Servers.Battle.MatchSeconds = 2;
        Canvas.Find("UGUILoginPanel/goBody/InputField").GetComponent<InputField>().text = "winner";
        Canvas.Find("UGUILoginPanel/goBody/fightBtn").GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
        foes = new[] { new Foe("foe") };
        Assert.True(Play.Until(() => AppConst.USERINDEX != 0 && foes[0].Got<sc_room_match.request>().Count > 0));
        foes[0].Enter();   // after the program, and no kill: the program, first in the room, wins when the time is up
        Assert.True(Play.Until(() => DataEntry.roleModel.Cup == cups + LobbyServer.CupsPerWin));
        Transform rankUp = Canvas.Find("UIDanUp");
        Assert.True(rankUp.gameObject.activeSelf);
        string shown = DataEntry.roleModel.Cup + "/" + DataEntry.danModel.GetNextScore(DataEntry.roleModel.Dan, DataEntry.roleModel.Star);
        Assert.True(Play.Until(() => rankUp.Find("some/Slider/Text").GetComponent<Text>().text == shown, 5));   // the bar fills up to the new cups
        Canvas.Find("UGUILoginPanel/info/kongjian").GetComponent<Button>().onClick.Invoke();
        Assert.True(Play.Until(() => DataEntry.rankModel.m_list1 != null && DataEntry.rankModel.m_list1.Any(r => r.roleID == me && r.cup == cups + LobbyServer.CupsPerWin)));
    }

    /// <summary>
    /// The rank-up as a grade answer starts it (DanModel.ShowCupUp) from the six-star tier 6 (drawn on
    /// xin2) into the seven-star tier 7 (drawn on xin): the seven stars are built on xin and a tap closes it.
    /// </summary>
    [Fact]
    public void ARankUpFromTheSixStarTierShowsTheSevenStarsOfTheNext()
    {
        Play.Start();
        Assert.True(Play.Until(() => DataEntry.roleModel.Dan > 0));
        Transform rankUp = Canvas.Find("UIDanUp");
        void Shows(int star)
        {
            Play.Frames(6 * AppConst.GameFrameRate);   // the bar and the stars take under 6 s, the screen stays 10 s
            rankUp.Find("btn").GetComponent<Button>().onClick.Invoke();
            Assert.False(rankUp.gameObject.activeSelf);   // the tap closes the screen once the stars are done
            Assert.Equal("dan7100", rankUp.Find("panel/icon").GetComponent<Image>().sprite.name);
            Assert.True(rankUp.Find("panel/xin").gameObject.activeSelf && !rankUp.Find("panel/xin2").gameObject.activeSelf);
            for (int i = 1; i <= 7; i++)
            {
                Transform shown = rankUp.Find("panel/xin/" + DanUpManager.GetInstance().GetDic()[7][i]);
                Assert.True(shown.gameObject.activeSelf);
                Assert.Equal(i <= star, shown.Find("down").gameObject.activeSelf);
            }
        }

        // Two steps from tier 6's fifth star (1190): its sixth (1250) and tier 7's start (1310).
        DanUpManager.GetInstance().showCupUp(7, 0, 1320, 100, 1, 1220, true, 2, 6, 5);
        Assert.True(Play.Until(() => rankUp.Find("some/Slider/Text").GetComponent<Text>().text == "1320/1380", 5));
        // The bar is done: tier 6's sixth star lights on xin2 before the stars switch to tier 7.
        Assert.True(rankUp.Find("panel/xin2").gameObject.activeSelf && rankUp.Find("panel/xin2/6/down").gameObject.activeSelf);
        Shows(0);

        // Three steps from tier 6's fourth star (1130): two are animated, and tier 7's first star is lit.
        DanUpManager.GetInstance().showCupUp(7, 1, 1390, 255, 1, 1135, true, 2, 6, 4);
        Shows(1);

        // One step: the full tier 6 (1250 cups) to tier 7's start (1310).
        DanUpManager.GetInstance().showCupUp(7, 0, 1310, 60, 1, 1250, true, 1, 6, 6);
        Shows(0);

        // Three steps from the full tier 6: tier 7's start (1310), its first star (1380) and its second (1450).
        DanUpManager.GetInstance().showCupUp(7, 2, 1460, 200, 1, 1260, true, 2, 6, 6);
        Shows(2);
    }

    /// <summary>
    /// The rank-up's bar shows the progress through the tier the cups are in: it starts at the old
    /// cups in the old tier and stops at the new cups in the new one.
    /// </summary>
    [Fact]
    public void TheRankUpBarRunsFromTheOldCupsInTheirTierToTheNew()
    {
        Play.Start();
        Assert.True(Play.Until(() => DataEntry.roleModel.Dan > 0));
        Transform rankUp = Canvas.Find("UIDanUp");
        Slider bar = rankUp.Find("some/Slider").GetComponent<Slider>();
        void Ends(float value, string text)
        {
            Play.Frames(8 * AppConst.GameFrameRate);   // the bar and two stars take under 8 s, the screen stays 10 s
            Assert.Equal(value, bar.value, 3);
            Assert.Equal(text, bar.transform.Find("Text").GetComponent<Text>().text);
            rankUp.Find("btn").GetComponent<Button>().onClick.Invoke();
            Assert.False(rankUp.gameObject.activeSelf);
        }

        // One step, as the sixth won match gives: 50 cups, halfway through tier 2's 40..60, to its first star.
        DanUpManager.GetInstance().showCupUp(2, 1, 60, 10, 1, 50, true, 1, 2, 0);
        Assert.Equal(0.5f, bar.value, 3);
        Ends(0, "60/80");

        // Two steps: 12 cups, a fifth through tier 1's first star (10..20), to 35 (its third star, 30..40).
        DanUpManager.GetInstance().showCupUp(1, 3, 35, 23, 1, 12, true, 2, 1, 1);
        Assert.Equal(0.2f, bar.value, 3);
        Ends(0.5f, "35/40");

        // A step down: 65 cups, a quarter through tier 2's second star (60..80), to 55 in its start (40..60).
        DanUpManager.GetInstance().showCupUp(2, 0, 55, -10, 1, 65, false, 0, 2, 1);
        Assert.Equal(0.25f, bar.value, 3);
        Ends(0.75f, "55/60");
    }
}
