/*
 * Static helpers let Lua scripts start DOTween animations on transforms, UI images, texts and
 * sliders. Most of them return the Tween so the caller can pause, restart or kill it later.
 * SetEase, SetUpdate and Reset change DOTween's global defaults, which then apply to every later
 * tween that does not set its own value. The DOScale overloads share m_tween, which holds the most
 * recent scale tween they started. The CALL_BACK fields are plain static slots that Lua reads and
 * writes through the wrapper.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class DoTweenForLua
{
    /// <summary>
    /// Delegate type of the three static callback slots below; each call receives a Lua table.
    /// </summary>
    public delegate void CALL_BACK(LuaTable obj);

    public static CALL_BACK tmpConfirmCallback;
    public static CALL_BACK LuaCallBackFunc;
    public static CALL_BACK LuaScaleCallBackFunc;

    /// <summary>
    /// Overwritten by every DOScale call, so it holds only the latest scale tween started there, or
    /// whatever Lua last assigned.
    /// </summary>
    public static Tween m_tween;

    public static void SetEase(int easeIndex)
    {
        // The int is cast straight to Ease with no range check; Lua passes the numeric value of an
        // Ease member.
        Ease ease = (Ease)easeIndex;
        DOTween.defaultEaseType = ease;
    }



    public static Tween ShowForTween(Transform objTransform, Ease ease, Vector3 fromStart, float time, TweenCallback func)
    {
        // Snapping to fromStart first makes the tween always start there; e.g. fromStart (0,0,0)
        // and time 0.3 grow the object to uniform scale 1 in 0.3 s, then func runs.
        objTransform.transform.localScale = fromStart;
        return objTransform.DOScale(1, time).SetEase(ease).OnComplete(func);
    }


    /// <summary>
    /// 局部旋转
    /// </summary>
    public static Tween DOLocalRotate(Transform roundObj, Vector3 angle, float durationTime)
    {
        // Loops of -1 repeat forever and Incremental adds angle again on each cycle, so angle
        // (0,0,360) with durationTime 2 keeps turning once every 2 s until the tween is killed.
        return roundObj.DOLocalRotate(angle, durationTime).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
    }


    //星星 Tween动画
    public static Tween ShowStarTween(Transform m_Obj, Vector3 time_vec, float time_3, TweenCallback fun)
    {
        // Only time_vec.x is used as the duration; time_vec.y, time_vec.z and time_3 are
        // ignored. fun runs on completion.
        return m_Obj.DOScale(1, time_vec.x)
            .OnComplete(fun)
            .SetEase(Ease.OutElastic);
    }



    public static Tween DOMoveX(RectTransform objTransform, float to, float time)
    {
        // The y is read once at call time and kept; anchoredPosition (10,50) with to 200 tweens to
        // (200,50).
        return objTransform.DOAnchorPos(new Vector2( to, objTransform.anchoredPosition.y), time);
    }

    public static void Completate(Tween obj)
    {
    }

    public static Tween DoJumpPos(RectTransform objTransform, Vector3 toPosition, int numJumps, float jumpPower, float duration, TweenCallback action, Ease ease)
    {
        // DOTween's DOJump takes jump power before jump count, the reverse of this method's
        // parameter order.
        return objTransform.DOJump(toPosition, jumpPower, numJumps, duration).OnComplete(action)
            .SetEase(ease);
    }

    public static Tween DOLocalMoveX(RectTransform objTransform, float toLoaclOffectX, float time, TweenCallback action, Ease ease)
    {
        // The target is relative to the local x at call time: local x 100 with offset -50 ends at
        // 50.
        float x = objTransform.localPosition.x + toLoaclOffectX;
        return objTransform.DOLocalMoveX(x, time).OnComplete(action)
            .SetEase(ease);
    }

    public static Tween DOLocalMoveXOutBounce(RectTransform objTransform, float toLoaclX, float time)
    {
        // No ease is set here, so DOTween.defaultEaseType applies.
        return objTransform.DOLocalMoveX(toLoaclX, time);
    }

    public static void DOPause(Component objTransform)
    {
        // Pauses every tween whose target is this component, not one particular tween.
        objTransform.DOPause();
    }

    public static void DORestart(Component objTransform)
    {
        // DOPlay resumes the component's paused tweens from where they stopped; it does not rewind
        // them.
        objTransform.DOPlay();
    }

    public static void DOScaleByType(RectTransform objTransform, Vector3 type, float toScale)
    {
        // type is ignored and the duration is fixed at 1 second; the tween is neither returned nor
        // stored.
        objTransform.DOScale(toScale, 1);
    }

    public static Tween DOLocalMoveY(RectTransform objTransform, float onYEnd, float time)
    {
        return objTransform.DOLocalMoveY(onYEnd, time);

    }

    public static Tween DOLocalMoveYNew(RectTransform objTransform, float onYEnd, float time, TweenCallback func)
    {
        // The wrapping delegate checks func only when the tween completes, so a null func is
        // allowed.
        return objTransform.DOLocalMoveY(onYEnd, time).OnComplete(delegate ()
        {
            if (func != null)
            {
                func();
            }
        });
    }

    public static Tweener DOLocalMove(RectTransform objTransform, float time, Vector3 toPosition)
    {
        return objTransform.DOLocalMove(toPosition, time);
    }


    public static Tweener DOLocalMoveLoop(RectTransform objTransform, float time, Vector3 toPosition)
    {
        // Yoyo with -1 loops moves to toPosition and back forever; here time comes before the
        // position.
        return objTransform.DOLocalMove(toPosition, time).SetLoops(-1, LoopType.Yoyo);
    }

    public static Tweener DOLocalMoveYLoop(RectTransform objTransform, float time, float endY)
    {
        return objTransform.DOLocalMoveY(endY, time).SetLoops(-1, LoopType.Yoyo);
    }

    public static void ClearTween()
    {
        // Clears only this slot; running tweens are not touched.
        LuaCallBackFunc = null;
    }


    public static void DOKill(RectTransform objTransform)
    {
        objTransform.DOKill();
    }

    public static void Restart(Tween obj)
    {
        // Restart rewinds and replays a tween that is still alive; with defaultAutoKill off, as
        // Reset sets it, completed tweens stay alive for this.
        obj.Restart();
    }

    public static void DOScale(RectTransform objTransform, Vector3 type, float toScale)
    {
        // Uniform scale to toScale over a fixed 1 second; type is ignored.
        m_tween = objTransform.DOScale(toScale, 1);

    }


    public static void DOScale(RectTransform objTransform, Vector3 type, float toScale, TweenCallback func)
    {
        if (func != null)
        {
            m_tween = objTransform.DOScale(toScale, 1).OnComplete(delegate ()
            {
                func();
            });
            return;
        }
        // With no callback this falls back to the three-argument overload, so m_tween is set on
        // both paths.
        DOScale(objTransform, type, toScale);
    }

    public static void DoScaleNew(RectTransform objTransform, Vector3 type, float toScale, TweenCallback func)
    {
        // The type argument is ignored, as in DOScale, and the target scales to toScale.
        DoTweenForLua.DOScale(objTransform, type, toScale, func);
    }

    public static void DOColor(Text objTransform, Color toColor, float toTime)
    {
        // No completion callback in this overload, and the tween is not returned.
        objTransform.DOColor(toColor, toTime);
    }

    public static void DOColor(Image objTransform, Color toColor, float toTime, TweenCallback func)
    {
        objTransform.DOColor(toColor, toTime).OnComplete(func);
    }

    public static void DOValue(Slider objTransform, float toperent, float toTime, TweenCallback func)
    {
        objTransform.DOValue(toperent, toTime).OnComplete(func);
    }



    public static void DOScaleY(RectTransform objTransform, float toScale, float toTime)
    {
        // Only the y scale changes; x and z keep their current values.
        objTransform.DOScaleY(toScale, toTime);
    }

    public static void DOScaleX(RectTransform objTransform, float toScale, float toTime)
    {
        objTransform.DOScaleX(toScale, toTime);
    }

    public static void SetUpdate(bool isUnScaleTime)
    {
        // true selects UpdateType.Late and false UpdateType.Normal; only tweens created afterwards
        // use it.
        DOTween.defaultUpdateType = isUnScaleTime ? UpdateType.Late : UpdateType.Normal;
    }

    public static void Reset()
    {

        LuaCallBackFunc = null;
        // With auto-kill off, finished tweens stay in memory until DOKill, which is what lets
        // Restart replay them.
        DOTween.defaultAutoKill = false;
        DOTween.defaultEaseType = Ease.OutBack;
        // Later tweens default to the OutBack ease and the Late update type unless SetEase or
        // SetUpdate changes them again.
        DOTween.defaultUpdateType = UpdateType.Late;

    }



}
