// Stand-in for DOTween's DOTween class, enums, delegates and eases (DG.Tweening): a tween list advanced by a hidden runner.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Ordinals as in DOTween, so Lua's DoTweenForLua.SetEase(int) picks the same curve; unnamed ordinals 2..31 work too.
    public enum Ease { Linear = 1, OutQuad = 6, InCubic = 8, OutElastic = 24, OutBack = 27, InOutBack = 28, InOutBounce = 31 }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum UpdateType { Normal, Late }
    public enum RotateMode { Fast }
    public enum AxisConstraint { None = 0 }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static UpdateType defaultUpdateType = UpdateType.Normal;

        internal static readonly List<Tween> live = new List<Tween>();
        static Runner runner;
        static bool hadRunner;

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Make(null, getter, setter, endValue, duration, Lerps.Color);

        internal static Tweener Make<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T> endFromStart = null) =>
            new ValueTweener<T>(target, get, set, end, duration, lerp, endFromStart);

        internal static void Register(Tween t)
        {
            if (runner == null) // never made, or destroyed (EngineLoop.Reset): tweens of the old scene go with it
            {
                if (hadRunner) foreach (var old in live.ToArray()) old.Drop();
                var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave };
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
                hadRunner = true;
            }
            live.Add(t);
        }

        internal static void Tick(UpdateType type)
        {
            foreach (var t in live.ToArray())
            {
                if (t.killed || t.parent != null || !t.isPlaying || t.isComplete || t.updateType != type) continue;
                if (t.TargetGone) { t.Drop(); continue; }
                t.Goto(t.elapsed + (t.independent ? Time.unscaledDeltaTime : Time.deltaTime), true);
            }
        }

        internal static int ForTarget(object target, Action<Tween> op)
        {
            int n = 0;
            foreach (var t in live.ToArray())
                if (!t.killed && ReferenceEquals(t.target, target)) { op(t); n++; }
            return n;
        }

        sealed class Runner : MonoBehaviour
        {
            void Update() => Tick(UpdateType.Normal);
            void LateUpdate() => Tick(UpdateType.Late);
        }
    }

    static class Eases
    {
        // Ease ordinals 2..31 are In/Out/InOut triples of ten curves; Out and InOut are built from In.
        internal static float Eval(Ease ease, float t)
        {
            int n = (int)ease;
            if (n < 2 || n > 31) return t;
            int curve = (n - 2) / 3;
            switch ((n - 2) % 3)
            {
                case 0: return In(curve, t);
                case 1: return 1 - In(curve, 1 - t);
                default: return t < 0.5f ? In(curve, 2 * t) / 2 : 1 - In(curve, 2 - 2 * t) / 2;
            }
        }

        static float In(int curve, float t)
        {
            switch (curve)
            {
                case 0: return 1 - MathF.Cos(t * MathF.PI / 2);                 // Sine
                case 1: return t * t;                                           // Quad
                case 2: return t * t * t;                                       // Cubic
                case 3: return t * t * t * t;                                   // Quart
                case 4: return t * t * t * t * t;                               // Quint
                case 5: return t <= 0 ? 0 : MathF.Pow(2, 10 * (t - 1));         // Expo
                case 6: return 1 - MathF.Sqrt(MathF.Max(0, 1 - t * t));         // Circ
                case 7: return t <= 0 || t >= 1 ? t : -MathF.Pow(2, 10 * (t - 1)) * MathF.Sin((t - 1.075f) * 2 * MathF.PI / 0.3f); // Elastic
                case 8: return t * t * (2.70158f * t - 1.70158f);               // Back
                default: return 1 - OutBounce(1 - t);                           // Bounce
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
    }

    static class Lerps
    {
        internal static readonly Func<float, float, float, float> Float = (a, b, t) => a + (b - a) * t;
        internal static readonly Func<Vector2, Vector2, float, Vector2> V2 = (a, b, t) => a + (b - a) * t;
        internal static readonly Func<Vector3, Vector3, float, Vector3> V3 = (a, b, t) => a + (b - a) * t;
        internal static readonly Func<Color, Color, float, Color> Color = (a, b, t) => a + (b - a) * t;
        // Euler angles along the shortest way on each axis (RotateMode.Fast).
        internal static readonly Func<Vector3, Vector3, float, Vector3> Angles = (a, b, t) =>
            a + new Vector3(Delta(a.x, b.x), Delta(a.y, b.y), Delta(a.z, b.z)) * t;

        static float Delta(float a, float b)
        {
            float d = (b - a) % 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
