// Stand-in for Unity's coroutine types (UnityEngine): Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class YieldInstruction { }

/// <summary>
/// Unlike Unity's Coroutine, which holds only a native handle, this stub stores its own run state
/// here.
/// </summary>
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal string methodName;
    internal readonly Stack<IEnumerator> stack = new();
    internal object wait;
    internal float resumeAt;
    internal bool done;
    internal int stepFrame;
    internal Coroutine() { }
}

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public abstract class CustomYieldInstruction : IEnumerator
{
    public abstract bool keepWaiting { get; }
    public object Current => null;
    public bool MoveNext() => keepWaiting;
    public void Reset() { }
}
