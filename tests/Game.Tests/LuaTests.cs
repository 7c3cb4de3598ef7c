/*
 * Checks the Lua bridge in a started program. A chunk run in the program's VM reaches C# objects
 * through the wraps, and C# calls its functions through Util.CallMethod. A tween helper is run
 * directly, and the tests check the errors and results Lua gives for bad calls.
 */
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LuaTests
{
    [Fact]
    public void AChunkInTheStartedVmUsesTheWrapsAndCSharpCallsItsFunctions()
    {
        // Every test starts the program again, so the VM and DataEntry are made fresh for it.
        Play.Start();
        LuaState lua = LuaHelper.GetLuaManager().lua;
        DataEntry.roleModel.isPlayingStory = false;
        // Fill flips isPlayingStory and returns the new value. With the flag set to false just
        // before, it returns true. Filled only turns true once the tween's completion callback has
        // run.
        lua.DoString(@"
            Probe = {}
            function Probe.Fill(slider, to)
                local role = DataEntry.roleModel
                role.isPlayingStory = not role.isPlayingStory
                DoTweenForLua.DOValue(slider, to, 0.2, function() Probe.filled = true end)
                return role.isPlayingStory
            end
            function Probe.Filled() return Probe.filled == true end");
        var slider = new GameObject("Slider").AddComponent<Slider>();

        object[] got = Util.CallMethod("Probe", "Fill", slider, 0.5f);

        Assert.Equal(new object[] { true }, got);
        Assert.True(DataEntry.roleModel.isPlayingStory);
        // Right after the call the tween has not finished, so the callback has not set
        // Probe.filled yet.
        Assert.Equal(new object[] { false }, Util.CallMethod("Probe", "Filled"));
        Play.Frames(10);
        Assert.Equal(0.5f, slider.value, 3);
        Assert.Equal(new object[] { true }, Util.CallMethod("Probe", "Filled"));
        // Puts the flag back to the value set before the chunk ran.
        DataEntry.roleModel.isPlayingStory = false;
    }

    [Fact]
    public void DoScaleNewTweensToTheGivenScaleAndThenCallsBack()
    {
        Play.Start();
        RectTransform star = new GameObject("Star").AddComponent<RectTransform>();
        bool done = false;

        DoTweenForLua.DoScaleNew(star, Vector3.zero, 2f, () => done = true);

        // Runs one second's worth of frames at the game frame rate, plus two, before checking the
        // callback and the scale.
        Play.Frames(AppConst.GameFrameRate + 2);
        Assert.True(done);
        Assert.Equal(new Vector3(2f, 2f, 2f), star.localScale);
    }

    [Fact]
    public void AWrongArgumentTypeRaisesTheBadArgumentErrorInLua()
    {
        Play.Start();
        // SetEase takes a number. A string fails the wrap's argument check, which comes back to C#
        // as a LuaException.
        var e = Assert.Throws<LuaException>(() => LuaHelper.GetLuaManager().lua.DoString("DoTweenForLua.SetEase('fast')"));
        Assert.Contains("bad argument #1 (number expected, got string)", e.Message);
    }

    [Fact]
    public void CallingAFunctionNoScriptDefinesGivesNull()
    {
        Play.Start();
        // Calling a function that no script defines gives null rather than an exception.
        Assert.Null(Util.CallMethod("Network", "NoSuchFunction", 1));
    }
}
