// Stand-in for DOTween's extension methods (DG.Tweening): tween settings and control, and the shortcuts the game calls.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.updateType = DOTween.defaultUpdateType;
            t.independent = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(t, null, 0); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(null, callback, 0); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.Add(null, null, interval); return s; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { t?.Resume(); return t; }
        public static void Kill(this Tween t, bool complete = false) => t?.Kill(complete);
        /// <summary>
        /// includeDelay is not used, and the stub keeps no delay for it to act on, so Restart
        /// always rewinds to the start and plays again.
        /// </summary>
        public static void Restart(this Tween t, bool includeDelay = true) => t?.Rewind(true);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerps.V3);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleX(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, () => target.localScale.x, x => { var v = target.localScale; v.x = x; target.localScale = v; }, endValue, duration, Lerps.Float);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, () => target.localScale.y, y => { var v = target.localScale; v.y = y; target.localScale = v; }, endValue, duration, Lerps.Float);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Lerps.V3);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, () => target.localPosition.x, x => { var v = target.localPosition; v.x = x; target.localPosition = v; }, endValue, duration, Lerps.Float);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Make(target, () => target.localPosition.y, y => { var v = target.localPosition; v.y = y; target.localPosition = v; }, endValue, duration, Lerps.Float);

        /// <summary>
        /// mode is not used: every rotation goes through Lerps.Angles, where DOTween makes
        /// FastBeyond360 and the two axis-add modes take other paths than Fast.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTween.Make(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Lerps.Angles);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Make(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Lerps.Angles);

        // Turns to face 'towards' (as seen when the tween starts).
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint) =>
            DOTween.Make(target, () => target.eulerAngles, v => target.eulerAngles = v, Vector3.zero, duration, Lerps.Angles, start =>
            {
                // axisConstraint is not used, so the full look rotation is taken on every axis,
                // where DOTween keeps the turn to the given axis.
                Vector3 dir = towards - target.position;
                return dir == Vector3.zero ? start : Quaternion.LookRotation(dir).eulerAngles;
            });

        // Moves to endValue (world position) while hopping numJumps times jumpPower high; the sequence's ease runs over the whole.
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            int n = Math.Max(1, numJumps);
            var hop = DOTween.Make(target, () => target.position, v => target.position = v, endValue, duration, (a, b, t) =>
            {
                float f = t * n % 1;
                return a + (b - a) * t + Vector3.up * (jumpPower * 4 * f * (1 - f));
            }).SetEase(Ease.Linear);
            var s = DOTween.Sequence().Append(hop);
            s.target = target;
            return s;
        }

        // Plain deterministic shake: a decaying oscillation around the start scale, back at the start at the end.
        public static Tweener DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness) =>
            DOTween.Make(target, () => target.localScale, v => target.localScale = v, new Vector3(strength, strength, strength), duration,
                (a, b, t) => a + b * ((1 - t) * MathF.Sin(t * Math.Max(1, vibrato) * 2 * MathF.PI))).SetEase(Ease.Linear);

        public static Tweener DOColor(this Material target, Color endValue, float duration) =>
            DOTween.Make(target, () => target.color, c => target.color = c, endValue, duration, Lerps.Color);

        public static Tweener DOFade(this Material target, float endValue, float duration) =>
            DOTween.Make(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerps.Float);

        public static int DOKill(this Component target, bool complete = false) => DOTween.ForTarget(target, t => t.Kill(complete));
        public static int DOPause(this Component target) => DOTween.ForTarget(target, t => t.isPlaying = false);
        public static int DOPlay(this Component target) => DOTween.ForTarget(target, t => t.Resume());
        public static int DORewind(this Component target, bool includeDelay = true) => DOTween.ForTarget(target, t => t.Rewind(false));
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Lerps.V2);

        public static Tweener DOColor(this Image target, Color endValue, float duration) =>
            DOTween.Make(target, () => target.color, c => target.color = c, endValue, duration, Lerps.Color);

        public static Tweener DOColor(this Text target, Color endValue, float duration) =>
            DOTween.Make(target, () => target.color, c => target.color = c, endValue, duration, Lerps.Color);

        public static Tweener DOValue(this Slider target, float endValue, float duration) =>
            DOTween.Make(target, () => target.value, v => target.value = v, endValue, duration, Lerps.Float);
    }
}
