using System;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using SprotoType;
using UnityEngine;
using Xunit;

public class AITests : MatchTest
{
    static float Apart(EntityBase a, EntityBase b) => Vector3.Distance(a.position, b.position);

    /// <summary>The training ground's monster 3001 once it and the role are loaded.</summary>
    EntityMonster TrainingGroundMonster()
    {
        Servers.Battle.SceneProto = 6101;
        Match(0);
        Assert.True(Play.Until(() => EntityMainRole.Instance.IsLoaded));
        // The scene's timed trigger adds monster 3001 (the code-built test tree: view 12, skill 7101 of range 10) 11 away.
        EntityMonster monster = null;
        Assert.True(Play.Until(() => (monster = EntityManager.Instance.GetEntityListByType(EntityType.Monster).OfType<EntityMonster>().FirstOrDefault(m => m.ProtoId == 3001)) != null && monster.IsLoaded));
        return monster;
    }

    [Fact]
    public void AMonsterOfTheTrainingGroundWatchesThenChasesAndShootsTheRoleThatHitIt()
    {
        EntityMonster monster = TrainingGroundMonster();
        EntityMainRole role = EntityMainRole.Instance;
        Play.Frames(40);
        AIMemory mem = monster.GetAIMemory();
        // It sees the role, but a monster goes for the one that hurt it most: nobody yet, so it stays and holds fire.
        Assert.Contains(role, mem.viewListEnemys);
        Assert.Null(mem.curTrg);
        Assert.Empty(mem.skillTimeDic);
        float start = Apart(monster, role);

        monster.Damage(RoleAttr.ATTR_HP, -50, 0, role);
        Assert.True(Play.Until(() => mem.skillTimeDic.ContainsKey(7101), 10));
        Assert.Same(role, mem.curTrg);
        Assert.True(Apart(monster, role) < start);
    }

    [Fact]
    public void TheRoleOutOfItsSkillRangeOfAMonsterPursuesToAPointNearerItFromEverySide()
    {
        EntityMonster monster = TrainingGroundMonster();
        EntityMainRole role = EntityMainRole.Instance;
        // Hit, the monster takes up its skill 7101, which reaches 10; the role reaches its default 2 (as when it fights on its own).
        AIMemory mem = monster.GetAIMemory();
        monster.Damage(RoleAttr.ATTR_HP, -50, 0, role);
        Assert.True(Play.Until(() => mem.curSkillRange == 10, 10));
        float apart = role.GetAIMemory().curSkillRange + 1;
        Assert.True(apart < mem.curSkillRange);
        for (int degree = 0; degree < 360; degree++)
        {
            role.position = monster.position + Quaternion.Euler(0, degree, 0) * Vector3.forward * apart;
            Vector3 to = role.GetPursuitPos(monster);
            Assert.True(Vector3.Distance(to, monster.position) < apart, "from " + degree + " degrees the pursuit goes to " + to + ", " + Vector3.Distance(to, monster.position) + " from the monster");
        }
    }

    [Fact]
    public void TheArenasRobotsTakeTheNearestEnemyAndShootIt()
    {
        Servers.Battle.SceneProto = 6307;
        Match(0);
        // The 5v5 scene adds two robots a side, run by this client's code-built tree.
        Assert.True(Play.Until(() => EntityManager.Instance.GetEntityListByType(EntityType.EntityType_Robot).Count == 4));
        var robot = EntityManager.Instance.GetEntityListByType(EntityType.EntityType_Robot).First(r => r.camp != EntityMainRole.Instance.camp);
        AIMemory mem = robot.GetAIMemory();
        Assert.True(Play.Until(() => mem.skillTimeDic.Count > 0 && mem.curTrg != null, 10));
        Assert.NotEqual(robot.camp, mem.curTrg.camp);
        Assert.Contains(DataEntry.weaponModel.GetWeaponConfig(robot.ProtoId).skillId, mem.skillTimeDic.Keys);   // its weapon's shot
    }

    /// <summary>
    /// A match with one foe, then a robot the server asks this client to run, handed to RobotManager as NetCore
    /// hands on sc_make_robot's list: it enters the room, and its object comes as the server announces a member.
    /// </summary>
    EntityPlayer Robot(int degree, Vector3 offset)
    {
        Match(1);
        Assert.True(Play.Until(() => EntityMainRole.Instance.IsLoaded));
        string userid = "robot_t" + Environment.TickCount;
        RobotManager.Instance.SetRobots(new List<sc_make_robot.request.Robot> { new sc_make_robot.request.Robot { userid = userid, proto = 9001, ai_degree = degree } });
        RobotInfo info = RobotManager.Instance.GetRobotInfo(userid);
        Assert.True(Play.Until(() => info.userIndex != 0));
        // Its weapon proto, the foe's team (the role is its only enemy), hp and speed.
        Vector3 at = EntityMainRole.Instance.position + offset;
        var obj = new PObject
        {
            index = info.userIndex, team = 1 - AppConst.USERTEAM, sex = 0, icon = "10001", nickname = "铁拳", protoId = 201, otype = 1,
            pos = new Position { x = (long)(at.x * 1000), y = 0, z = (long)(at.z * 1000) }, user_skin = new List<PRole_skin>(),
            attrs = new List<Attr> { new Attr { id = RoleAttr.ATTR_HP_MAX, val = 900 }, new Attr { id = RoleAttr.ATTR_HP, val = 900 }, new Attr { id = RoleAttr.ATTR_SPEED, val = 5 } },
        };
        ((SceneServerCtrl)SceneController.Instance.CurrentScene).SyncServerObjNew(new List<PObject> { obj }, 0);
        var robot = (EntityPlayer)EntityManager.Instance.GetEntity(info.userIndex);
        Assert.True(robot.isLocalAi);
        return robot;
    }

    [Fact]
    public void ARobotsTreeTakesTheNearestEnemyAndItsSkillsGoToTheServer()
    {
        EntityPlayer robot = Robot(60, new Vector3(4, 0, 0));
        AIMemory mem = robot.GetAIMemory();
        Assert.True(Play.Until(() => foes[0].Got<sc_obj_skill_use.request>().Any(m => m.index == robot.gid), 10));
        Assert.Same(EntityMainRole.Instance, mem.curTrg);
        Assert.Contains(foes[0].Got<sc_obj_skill_use.request>().First(m => m.index == robot.gid).skillId, new long[] { 20101, 20102 });
    }

    [Fact]
    public void ARobotWhoseTargetIsOutOfSkillRangeMovesTowardItInsteadOfShooting()
    {
        // Degree 100: view 20; the robot's shots reach 12, so the tree's first branch fails and the second one moves it.
        EntityPlayer robot = Robot(100, new Vector3(16, 0, 0));
        AIMemory mem = robot.GetAIMemory();
        float start = Apart(robot, EntityMainRole.Instance);
        Assert.True(Play.Until(() => foes[0].Got<sc_obj_move.request>().Any(m => m.index == robot.gid), 10));
        Assert.Same(EntityMainRole.Instance, mem.curTrg);
        Assert.Empty(mem.skillTimeDic);
        Assert.True(Play.Until(() => Apart(robot, EntityMainRole.Instance) < start - 1, 5));
        // What the others get is the way toward the role, not the point it steers to.
        sc_obj_move.request move = foes[0].Got<sc_obj_move.request>().First(m => m.index == robot.gid && (m.moveDircX != 0 || m.moveDircZ != 0));
        Assert.True(move.moveDircX < -900, "move " + move.moveDircX + ", " + move.moveDircZ);
    }
}
