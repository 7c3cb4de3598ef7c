// Stand-in for DOTween's Tween, Tweener and Sequence (DG.Tweening): time, loops, eases, callbacks, nesting in sequences.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;      // duration of one loop; elapsed over all loops
        internal int loops = 1, curLoop;       // loops -1 = infinite
        internal LoopType loopType;
        internal Ease ease = DOTween.defaultEaseType;
        internal bool autoKill = DOTween.defaultAutoKill, independent, isPlaying = true, isComplete, killed, startedUp;
        internal UpdateType updateType = DOTween.defaultUpdateType;
        internal TweenCallback onComplete, onKill;
        internal Sequence parent;

        internal Tween() => DOTween.Register(this);

        internal bool TargetGone => target is UnityEngine.Object o && o == null;

        // Infinite loops count once inside a sequence.
        internal float FullDuration => loops >= 0 ? duration * loops
            : parent != null || duration <= 0 ? duration : float.PositiveInfinity;

        internal virtual void Startup() { }
        internal abstract void Render(float eased, int loop, bool callbacks);

        // Moves the play head to 'to' (seconds over all loops), applies the value, fires callbacks if asked.
        internal void Goto(float to, bool callbacks)
        {
            float full = FullDuration;
            to = Math.Clamp(to, 0, full);
            if (!startedUp) { startedUp = true; Startup(); }
            bool end = to >= full;
            int loop = end ? Math.Max(1, loops) - 1 : duration > 0 ? (int)(to / duration) : 0;
            float pos = end ? duration : to - loop * duration;
            if (callbacks && loop > curLoop) RenderAt(curLoop, duration, true); // finish the loop left behind
            elapsed = to;
            RenderAt(loop, pos, callbacks);
            if (!end) { isComplete = false; return; }
            if (isComplete || killed) return;
            isComplete = true;
            isPlaying = false;
            if (callbacks) onComplete?.Invoke();
            if (parent == null && autoKill) Kill(false);
        }

        void RenderAt(int loop, float pos, bool callbacks)
        {
            float t = duration > 0 ? pos / duration : 1;
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) t = 1 - t;
            curLoop = loop;
            Render(Eases.Eval(ease, t), loop, callbacks);
        }

        internal void Kill(bool complete)
        {
            if (killed) return;
            if (complete && !isComplete && loops >= 0) Goto(FullDuration, true);
            if (killed) return;
            Drop();
            onKill?.Invoke();
        }

        // Removes the tween (and what it nests) without callbacks.
        internal void Drop()
        {
            killed = true;
            isPlaying = false;
            DOTween.live.Remove(this);
            if (this is Sequence s) foreach (var e in s.entries) e.tween?.Drop();
        }

        internal void Rewind(bool play)
        {
            if (killed) return;
            if (startedUp) Goto(0, false);
            elapsed = 0;
            curLoop = 0;
            isComplete = false;
            isPlaying = play;
            (this as Sequence)?.ResetPlayhead();
        }

        internal void Resume()
        {
            if (!killed && !isComplete) isPlaying = true;
        }
    }

    public abstract class Tweener : Tween { }

    sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> get;
        readonly DOSetter<T> set;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T> endFromStart;
        T start, end;

        internal ValueTweener(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T> endFromStart)
        {
            this.target = target; this.get = get; this.set = set; this.end = end;
            this.duration = duration; this.lerp = lerp; this.endFromStart = endFromStart;
        }

        internal override void Startup()
        {
            if (TargetGone) return;
            start = get();
            if (endFromStart != null) end = endFromStart(start);
        }

        internal override void Render(float eased, int loop, bool callbacks)
        {
            if (!TargetGone) set(lerp(start, end, loopType == LoopType.Incremental ? loop + eased : eased));
        }
    }

    public sealed class Sequence : Tween
    {
        internal sealed class Entry { internal float time, dur; internal Tween tween; internal TweenCallback callback; }

        internal readonly List<Entry> entries = new List<Entry>();
        float lastPos = -1;   // last rendered position in the loop; -1 = before the start
        int seqLoop;

        internal Sequence() => ease = Ease.Linear;

        internal void Add(Tween tween, TweenCallback callback, float length)
        {
            if (tween != null)
            {
                // A killed or already nested tween is left out without a message. DOTween also
                // leaves it out, but it logs an error.
                if (tween.killed || tween.parent != null) return;
                tween.parent = this;
                length = tween.FullDuration;
            }
            entries.Add(new Entry { time = duration, dur = length, tween = tween, callback = callback });
            duration += length;
        }

        internal void ResetPlayhead() { lastPos = -1; seqLoop = 0; }

        internal override void Render(float eased, int loop, bool callbacks)
        {
            float p = Math.Clamp(eased * duration, 0, duration);
            if (loop != seqLoop && loopType != LoopType.Yoyo)
            {
                for (int i = entries.Count - 1; i >= 0; i--)
                {
                    var t = entries[i].tween;
                    if (t != null && t.startedUp && !t.killed) t.Goto(0, false);
                }
                lastPos = -1;
            }
            seqLoop = loop;
            if (p > lastPos)
            {
                for (int i = 0; i < entries.Count && !killed; i++)
                {
                    var e = entries[i];
                    if (e.tween == null)
                    {
                        if (callbacks && e.callback != null && e.time > lastPos && e.time <= p) e.callback();
                    }
                    else if (!e.tween.killed && e.time <= p && (e.time + e.dur > lastPos || !e.tween.isComplete))
                        e.tween.Goto(p - e.time, callbacks);
                }
            }
            else if (p < lastPos)
            {
                for (int i = entries.Count - 1; i >= 0; i--)
                {
                    var e = entries[i];
                    if (e.tween != null && !e.tween.killed && e.tween.startedUp && e.time <= lastPos && e.time + e.dur >= p)
                        e.tween.Goto(p - e.time, false);
                }
            }
            lastPos = p;
        }
    }
}
