/*
 * Checks the battle scene of a match: Match gives the other clients in the room as Foe objects,
 * whose Got lists what the server sent them, and each test compares the local entities with those
 * messages. Positions and directions travel as integers in thousandths, turned into units by At,
 * and screen directions come from the main camera through ScreenUp. Input is driven through the
 * test Input's keys and mouse a few frames at a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LuaFramework;
using SprotoType;
using UnityEngine;
using Xunit;

public class SceneTests : MatchTest
{
    /// <summary>
    /// Thousandths to units: x 1500 becomes 1.5.
    /// </summary>
    static Vector3 At(Position p) => new Vector3(p.x / 1000f, p.y / 1000f, p.z / 1000f);

    static int Me => AppConst.USERINDEX;

    /// <summary>Up the screen: forward as the main camera looks, along the ground.</summary>
    static Vector3 ScreenUp
    {
        get
        {
            Vector3 look = Engine.GameTools.mainCamera.transform.forward;
            // Drops the camera's vertical part and normalizes: looking along (0, -0.6, 0.8) gives
            // (0, 0, 1).
            return new Vector3(look.x, 0, look.z).normalized;
        }
    }

    [Fact]
    public void EnteringAMatchBuildsTheRoomsSceneWithBothPlayersWhereTheServerPutsThem()
    {
        Foe other = Match(1)[0];
        Assert.IsType<ScenePVPMelee>(SceneController.Instance.CurrentScene);   // the room's scene 6301 is a melee
        Assert.NotNull(GameObject.Find("Scene6301/born"));
        // The server's list, as the other client got it.
        List<PObject> both = other.Got<sc_object_info.request>().Last().info.Where(o => o.otype == 1).ToList();
        Assert.Equal(new long[] { Me, other.index }, both.Select(o => o.index).OrderBy(i => i));
        Assert.Equal(At(both.Single(o => o.index == Me).pos), EntityMainRole.Instance.position);
        var its = Assert.IsType<EntityPlayer>(EntityManager.Instance.GetEntity((int)other.index));
        Assert.Equal(At(both.Single(o => o.index == other.index).pos), its.position);
    }

    [Fact]
    public void WMovesTheRoleForwardAndTheOtherClientGetsTheMoveAndTheStop()
    {
        Foe other = Match(1)[0];
        Vector3 from = EntityMainRole.Instance.position;
        // Only this role's moves, as the other client heard them.
        List<sc_obj_move.request> Mine() => other.Got<sc_obj_move.request>().Where(m => m.index == Me).ToList();
        Input.SetKey(KeyCode.W, true);
        Assert.True(Play.Until(() => Mine().Count > 0));
        Play.Frames(20);
        Input.SetKey(KeyCode.W, false);
        // The stop sent on release is a move with zero direction.
        Assert.True(Play.Until(() => Mine().Last().moveDircX == 0 && Mine().Last().moveDircZ == 0));
        // W is the stick pushed up: up the screen.
        Vector3 forward = ScreenUp;
        // Directions are in thousandths: up the screen along (0, 0, 1) expects moveDircZ near
        // 1000, within 2 for rounding.
        Assert.InRange(Mine()[0].moveDircX - forward.x * 1000, -2, 2);
        Assert.InRange(Mine()[0].moveDircZ - forward.z * 1000, -2, 2);
        Vector3 moved = EntityMainRole.Instance.position - from;
        // At least 0.1 units moved, within 5 degrees of up the screen.
        Assert.True(moved.magnitude > 0.1f && Vector3.Angle(moved, forward) < 5, "moved " + moved);
    }

    [Fact]
    public void ADragUpOnTheRightStickShootsUpTheScreen()
    {
        Foe other = Match(1)[0];
        // Press at y 200, drag to 300, release: an upward drag at x 1000, the right side.
        foreach (var (y, held) in new[] { (200, true), (300, true), (300, false) })
        {
            Input.SetMouse(new Vector2(1000, y), held);
            Play.Frames(1);
        }
        Assert.True(Play.Until(() => other.Got<sc_obj_skill_use.request>().Any(s => s.index == Me)));
        sc_obj_skill_use.request shot = other.Got<sc_obj_skill_use.request>().First(s => s.index == Me);
        Assert.True(Vector3.Angle(new Vector3(shot.forwardX, 0, shot.forwardZ), ScreenUp) < 1, "shot " + shot.forwardX + ", " + shot.forwardZ);
    }

    [Fact]
    public void ARightDragReleasedInTheLeftThirdLeavesTheWalkOfWGoing()
    {
        Foe other = Match(1)[0];
        List<sc_obj_move.request> Mine() => other.Got<sc_obj_move.request>().Where(m => m.index == Me).ToList();
        Input.SetKey(KeyCode.W, true);
        Assert.True(Play.Until(() => Mine().Count > 0));
        // The drag starts at x 1000 and is released at x 100; the walk from W must still move the
        // role afterward.
        foreach (var (x, held) in new[] { (1000, true), (100, true), (100, false) })
        {
            Input.SetMouse(new Vector2(x, 200), held);
            Play.Frames(1);
        }
        Vector3 from = EntityMainRole.Instance.position;
        Play.Frames(20);
        Input.SetKey(KeyCode.W, false);
        Assert.True((EntityMainRole.Instance.position - from).magnitude > 0.1f);
    }

    [Fact]
    public void TheOtherPlayersMoveMovesItsEntityAndItsLeavingRemovesIt()
    {
        Foe other = Match(1)[0];
        EntityBase its = EntityManager.Instance.GetEntity((int)other.index);
        Vector3 from = its.position;
        var move = new cs_player_move.request
        {
            userindex = other.index, moveDircX = 0, moveDircZ = -1000, rotation = 180000, tick = TimeManager.Instance.ServerTick,
            pos = new Position { x = (long)(from.x * 1000), y = 0, z = (long)(from.z * 1000) },
        };
        // Send is private on Foe, so it is called by reflection; the last argument is passed as
        // null.
        typeof(Foe).GetMethod("Send", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(other, new object[] { Protocol.cs_player_move.Tag, move, null });
        Assert.True(Play.Until(() => its.position.z < from.z - 0.1f, 3), "at " + its.position);
        Assert.Equal(180f, its.transform.localEulerAngles.y, 1);
        // Disposing the client makes it leave, which must remove its entity.
        other.Dispose();
        Assert.True(Play.Until(() => EntityManager.Instance.GetEntity((int)other.index) == null));
    }

    [Fact]
    public void LeavingTheRoomDestroysTheSceneAndTheOtherClientDropsTheRole()
    {
        Foe other = Match(1)[0];
        GameObject scene = GameObject.Find("Scene6301");
        // Taken before leaving, so the check below uses the index the role had in the room.
        int me = Me;
        LuaHelper.GetNetManager().RoomLoginOut();
        Assert.True(Play.Until(() => SceneController.Instance.CurrentScene == null));
        // Unity destroys objects at the end of a frame; after one frame the destroyed scene
        // compares equal to null.
        Play.Frames(1);
        Assert.True(scene == null);
        Assert.Null(EntityManager.Instance.GetEntity((int)other.index));
        Assert.True(Play.Until(() => other.Got<sc_del_object.request>().Any(d => d.index == me)));
    }

    [Fact]
    public void AnUnknownSceneIdKeepsTheSceneThePlayerIsIn()
    {
        Play.Start();
        SceneController.Instance.EnterMap(1, 6201, false, false, false);
        Assert.True(Play.Until(() => AppConst.SCENELOADED));
        SceneBase scene = SceneController.Instance.CurrentScene;
        Assert.IsType<ScenePVP3V3>(scene);
        // Scene 4242 is unknown, so this call must leave the current scene as it is.
        SceneController.Instance.EnterMap(1, 4242, true, false, false);
        Play.Frames(3);
        Assert.Same(scene, SceneController.Instance.CurrentScene);
        Assert.Equal((6201, 52), (SceneController.Instance.CurrSceneId, SceneController.Instance.SceneType));
        Assert.NotNull(GameObject.Find("Scene6201/ground"));
        // Removes the scene so later tests start without it.
        SceneController.Instance.DestroyCurrentScene(true);
    }

    [Fact]
    public void OfTwoOpposingKeysTheLaterPressedWinsAndLettingItGoTurnsBack()
    {
        Play.Start();
        var stick = new List<(TouchPhase, Vector2)>();
        // Records each touch the keys feed to the left stick, as phase and position.
        KeyManager.Instance.leftTouchCallBack = (touch, go) => stick.Add((touch.phase, touch.position));
        KeyManager.Instance.Run(true);
        foreach (var (key, down) in new[] { (KeyCode.D, true), (KeyCode.A, true), (KeyCode.A, false), (KeyCode.D, false) })
        {
            Input.SetKey(key, down);
            Play.Frames(2);
        }
        // c is where the stick began; D offsets it 20 right, A 20 left.
        Vector2 c = stick[0].Item2, right = c + new Vector2(20, 0), left = c - new Vector2(20, 0);
        // The later key wins, A over D; letting A go turns back to D, and letting D go ends the
        // touch.
        Assert.Equal(new[] { (TouchPhase.Began, c), (TouchPhase.Moved, right), (TouchPhase.Moved, left), (TouchPhase.Moved, right), (TouchPhase.Ended, right) }, stick);
    }
}
