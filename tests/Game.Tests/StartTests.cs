/*
 * Tests that a tick added to the TickManager singleton is called once per frame until it is
 * removed, and that a delayed call fires exactly once, on the first frame past its delay. Both
 * tests share that singleton and the Play state, so the tests run one at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    class Counter : ITick
    {
        public int ticks;
        public void OnTick(float dt) { ticks++; }
    }

    [Fact]
    public void FramesFromTheStartTickARegisteredTick()
    {
        Play.Start();
        var counter = new Counter();
        Singleton<TickManager>.Instance.AddTick(counter);
        Play.Frames(5);
        Singleton<TickManager>.Instance.RemoveTick(counter);
        // The frame after removal must not count, so ticks stays at 5.
        Play.Frames(1);
        Assert.Equal(5, counter.ticks);
    }

    [Fact]
    public void DelayCallFiresOnceOnTheFirstFrameAfterTheDelay()
    {
        Play.Start();
        var fired = new List<int>();
        int frame = 0;
        // At 40 frames a second a delay of 0.11 s ends between the 4th (0.100 s) and 5th (0.125 s) frame.
        Utils.DelayCall(0.11f, param => fired.Add(frame), "x");
        for (frame = 1; frame <= 10; frame++)
        {
            EngineLoop.RunFrame();
        }
        Assert.Equal(new[] { 5 }, fired);
    }
}
