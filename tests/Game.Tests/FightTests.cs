using System.Linq;
using System.Reflection;
using Engine;
using SprotoType;
using UnityEngine;
using Xunit;

/// <summary>Skills, damage, death and buffs in a match against the battle server stand-in.</summary>
public class FightTests : MatchTest
{
    static EntityMainRole Me => EntityMainRole.Instance;

    static void FireSkillButton()
    {
        // What the battle panel's skill buttons raise (MoveController.SkillBtnUp).
        GameDispatcher.Dispatch<int>(CSharpGameEvent.C2C_BATTLE_SKILL_INDEX, 1);
    }

    [Fact]
    public void ASkillButtonFiresTheSkillAndTheServerSettlesTheTableDamageOnBothClients()
    {
        var foe = Match(1)[0];
        EntityBase target = EntityManager.Instance.GetEntity((int)foe.index);
        float maxHp = target.GetRealFinalAttr(RoleConst.ATTR_HP);
        FireSkillButton();
        Assert.True(Play.Until(() => foe.Got<sc_object_attr_change.request>().Count > 0 && target.GetRealFinalAttr(RoleConst.ATTR_HP) < maxHp));

        // The others see the skill; the damage is the skill level's "main" entry through DamSettle's formula and factors.
        Assert.Contains(foe.Got<sc_obj_skill_use.request>(), s => s.index == Me.gid && s.skillId == 20201);
        SkillDamageData main;
        Assert.True(DataEntry.skillModel.GetSkillDamageData(20201, 1, "main", out main));
        int damage = Mathf.CeilToInt(DamSettle.Instance.GetBaseDamValue(Me.GetRealFinalAttr(RoleConst.ATTR_ATT), target.GetRealFinalAttr(RoleConst.ATTR_DEF), 0, 0, 0, 0, main.value, main.fix));
        Assert.Equal(70, damage);
        var change = foe.Got<sc_object_attr_change.request>().Single();
        Assert.Equal((foe.index, -damage, maxHp - damage), (change.index[0], change.diffHP[0], (float)change.attrVal[0]));
        Assert.Equal(maxHp - damage, target.GetRealFinalAttr(RoleConst.ATTR_HP));
    }

    [Fact]
    public void AHitTheClientSettlesInThePvpSceneTakesTheTableDamage()
    {
        var foe = Match(1)[0];
        EntityBase target = EntityManager.Instance.GetEntity((int)foe.index);
        Assert.True(DataEntry.sceneModel.IsPVPSceneById(SceneController.Instance.CurrentScene.Id()));
        float maxHp = target.GetRealFinalAttr(RoleConst.ATTR_HP);
        SkillDamageData main;
        Assert.True(DataEntry.skillModel.GetSkillDamageData(20201, 1, "main", out main));
        float[] attrs = new float[RoleConst.ATTR_BLOCK + 1];
        for (int i = 0; i < attrs.Length; ++i) attrs[i] = Me.GetRealFinalAttr(i);
        // As SkillProgress.OnHit settles a hit where the client owns the results: the same 70 the server takes.
        Singleton<SkillSettle>.Instance.Enter(Me, target, Me.camp, attrs, main.damageType, main.value, main.fix, null, Me.position, target.position, Vector3.forward, null);
        Assert.Equal(maxHp - 70, target.GetRealFinalAttr(RoleConst.ATTR_HP));
    }

    [Fact]
    public void ATapOnTheChargedBigSkillButtonCastsItsCircleAtTheFoeInRange()
    {
        var foe = Match(1)[0];
        EntityBase target = EntityManager.Instance.GetEntity((int)foe.index);
        // Full energy (what kills and the frenzy add) charges Btn_Skill_1, whose stick casts 20202, a circle reaching 12.
        Me.AddCurrentEnergy(Me.maxEnergy);
        var stick = GameObject.Find("UGUIRootCanvas/UGUIBattlePanel(Clone)/Btn_Skill_1").GetComponent<SkillJoystick>();
        Assert.True(Play.Until(() => stick.enabled));
        // A tap on the button, as the EventSystem gives it: a press and a release where it was pressed, no drag.
        // (The role faces +Z; the foe stands 2 away on +X.)
        var tap = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current) { position = new Vector2(1050, 160) };
        stick.OnPointerDown(tap);
        Play.Frames(1);
        stick.OnPointerUp(tap);
        Assert.True(Play.Until(() => foe.Got<sc_obj_skill_use.request>().Any(s => s.index == Me.gid && s.skillId == 20202)));
        var cast = foe.Got<sc_obj_skill_use.request>().First(s => s.index == Me.gid && s.skillId == 20202);
        Vector3 toFoe = target.position - Me.position;
        Assert.True(Vector3.Angle(new Vector3(cast.forwardX, 0, cast.forwardZ), new Vector3(toFoe.x, 0, toFoe.z)) < 1, "cast " + cast.forwardX + ", " + cast.forwardZ);
    }

    [Fact]
    public void ADamageNumberThatHasFlownLeavesNothingOfItInTheHud()
    {
        Match(1);
        FireSkillButton();
        // The number's sideways speed is kept while it flies; its time and hit position go when it has flown, and so must it.
        UGUIHUDManager hud = UGUIHUDManager.GetInstance();
        System.Collections.ICollection flying = (System.Collections.ICollection)typeof(UGUIHUDManager).GetField("m_kFlyingNumbers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hud);
        System.Collections.ICollection sides = (System.Collections.ICollection)typeof(UGUIHUDManager).GetField("m_kHudPosX", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(hud);
        Assert.True(Play.Until(() => sides.Count > 0));
        Assert.True(Play.Until(() => flying.Count == 0, 5));
        Assert.Empty(sides);
    }

    [Fact]
    public void ASkillStillCoolingDownIsRefused()
    {
        var foe = Match(1)[0];
        Assert.True(Me.UseSkill(20201, 1, Me.camp, null, null, null, null));
        Assert.False(Me.UseSkill(20201, 1, Me.camp, null, null, null, null));
        Assert.False(Me.SkillCtrl.IsSkillCDCoolDown(20201));
        Play.Until(() => false, DataEntry.skillModel.GetSkillCD(20201, 1) + 0.05);
        Assert.True(Me.UseSkill(20201, 1, Me.camp, null, null, null, null));
        Assert.True(Play.Until(() => foe.Got<sc_obj_skill_use.request>().Count == 2));
        Play.Until(() => false, 0.2);
        Assert.Equal(2, foe.Got<sc_obj_skill_use.request>().Count);
    }

    [Fact]
    public void ZeroHpIsDeathAndTheServerRelivesTheRole()
    {
        var foe = Match(1)[0];
        float maxHp = Me.GetRealFinalAttr(RoleConst.ATTR_HP);
        Assert.True(Play.Until(() =>
        {
            if (!Me.isDead) foe.Skill(20201, Me.gid);
            return Me.isDead;
        }));
        Assert.Equal(0, Me.GetRealFinalAttr(RoleConst.ATTR_HP));
        Assert.True(GameObject.Find("UGUIRootCanvas").transform.Find("UGUIBattlePanel(Clone)/Dead").gameObject.activeSelf);
        Assert.True(Play.Until(() => !Me.isDead, 3));
        Assert.True(Play.Until(() => Me.GetRealFinalAttr(RoleConst.ATTR_HP) == maxHp));
        Assert.Equal(foe.index, foe.Got<sc_object_die.request>().Single().killer);
    }

    [Fact]
    public void TheSkillsBuffFromTheServerRunsItsTreeOnTheRoleUntilItGoesOff()
    {
        var foe = Match(1)[0];
        // 20202's "main" buff: 1003 for 2 s, always; a sight buff, whose tree sets the sight status.
        foe.Skill(20202, Me.gid);
        Assert.True(Play.Until(() => Buff.BuffMgr.Instance.HasBuff(Me, 1003)));
        Assert.Equal(2, foe.Got<sc_obj_buff_on.request>().Single().buff.t);
        Assert.Equal(ETBStatus.ETBS_SIGHT, Me.GetETBStatus());
        Assert.True(Play.Until(() => Me.transform.Find("1403(Clone)") != null));
        Assert.True(Play.Until(() => !Buff.BuffMgr.Instance.HasBuff(Me, 1003), 4));
        Assert.Equal(ETBStatus.ETBS_NULL, Me.GetETBStatus());
        Assert.True(Play.Until(() => foe.Got<sc_obj_buff_off.request>().Any(b => b.index == Me.gid && b.buffId == 1003)));
    }

    [Fact]
    public void ABuffTakenOffWhileItsModelLoadsLeavesNoModelOnTheRole()
    {
        Match(1);
        // What the buff on and buff off handlers do when the off comes in the same frame.
        Buff.BuffMgr.Instance.SyncBuffOn(Me.gid, Me.gid, 1003, 2, "");
        Buff.BuffMgr.Instance.SyncBuffOff(Me.gid, 1003);
        Play.Until(() => false, 1);
        Assert.Null(Me.transform.Find("1403(Clone)"));
    }

    [Fact]
    public void ABuffOnAFoeFartherThan15FromTheRoleTakesItsEventButLoadsNoModel()
    {
        var foe = Match(1)[0];
        EntityBase target = EntityManager.Instance.GetEntity((int)foe.index);
        Assert.True(Play.Until(() => target.IsLoaded));
        target.position = Me.position + new Vector3(20, 0, 0);
        Assert.NotEqual(1, target.Intype);
        // 1005 has no model and event 3, the hide: on another player it plays the appear (Intype 1).
        Buff.BuffMgr.Instance.SyncBuffOn(target.gid, target.gid, 1005, 2, "");
        Assert.Equal(1, target.Intype);
        // 1003's model (1403) is not loaded so far away.
        Buff.BuffMgr.Instance.SyncBuffOn(target.gid, target.gid, 1003, 2, "");
        Play.Until(() => false, 1);
        Assert.Null(target.transform.Find("1403(Clone)"));
    }

    [Fact]
    public void TheRunReplyPutsTheRunBuffOnAndTheStopTakesItOff()
    {
        Match(1);
        // What a blink or a robot's rush sends; the server answers everyone with sc_player_run_reply.
        ProtoRequest.ReqPlayerRunStart(Me.gid);
        Assert.True(Play.Until(() => Buff.BuffMgr.Instance.HasBuff(Me, 17)));
        ProtoRequest.ReqPlayerRunStop(Me.gid);
        Assert.True(Play.Until(() => !Buff.BuffMgr.Instance.HasBuff(Me, 17)));
    }
}
