/*
 * Binds the DoTweenForLua class to a tolua LuaState so Lua code can call its static methods and
 * read or write its static fields. Register declares each name between BeginClass and EndClass;
 * every bound function then reads its arguments from the Lua stack by 1-based index, checks their
 * count and types, calls the matching DoTweenForLua method, pushes any result and returns how many
 * values it pushed. Exceptions thrown on the way become Lua errors through toluaL_exception.
 * Callback arguments may be a Lua function, turned into a delegate by DelegateFactory, or a
 * delegate object Lua already holds.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DoTweenForLuaWrap
{
    /// <summary>
    /// Must run on a LuaState before Lua uses DoTweenForLua; each RegFunction maps a Lua name to a
    /// static function below and each RegVar pairs a getter with a setter.
    /// </summary>
    public static void Register(LuaState L)
    {
        L.BeginClass(typeof(DoTweenForLua), typeof(object), null);
        L.RegFunction("SetEase", SetEase);
        L.RegFunction("ShowForTween", ShowForTween);
        L.RegFunction("DOLocalRotate", DOLocalRotate);
        L.RegFunction("ShowStarTween", ShowStarTween);
        L.RegFunction("DOMoveX", DOMoveX);
        L.RegFunction("Completate", Completate);
        L.RegFunction("DoJumpPos", DoJumpPos);
        L.RegFunction("DOLocalMoveX", DOLocalMoveX);
        L.RegFunction("DOLocalMoveXOutBounce", DOLocalMoveXOutBounce);
        L.RegFunction("DOPause", DOPause);
        L.RegFunction("DORestart", DORestart);
        L.RegFunction("DOScaleByType", DOScaleByType);
        L.RegFunction("DOLocalMoveY", DOLocalMoveY);
        L.RegFunction("DOLocalMoveYNew", DOLocalMoveYNew);
        L.RegFunction("DOLocalMove", DOLocalMove);
        L.RegFunction("DOLocalMoveLoop", DOLocalMoveLoop);
        L.RegFunction("DOLocalMoveYLoop", DOLocalMoveYLoop);
        L.RegFunction("ClearTween", ClearTween);
        L.RegFunction("DOKill", DOKill);
        L.RegFunction("Restart", Restart);
        L.RegFunction("DOScale", DOScale);
        L.RegFunction("DoScaleNew", DoScaleNew);
        L.RegFunction("DOColor", DOColor);
        L.RegFunction("DOValue", DOValue);
        L.RegFunction("DOScaleY", DOScaleY);
        L.RegFunction("DOScaleX", DOScaleX);
        L.RegFunction("SetUpdate", SetUpdate);
        L.RegFunction("Reset", Reset);
        // New is the constructor name seen from Lua and maps to _CreateDoTweenForLua; __tostring
        // lets Lua print an instance.
        L.RegFunction("New", _CreateDoTweenForLua);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // Static fields appear as variables: reading one calls its get_ function and assigning
        // calls its set_ function.
        L.RegVar("tmpConfirmCallback", get_tmpConfirmCallback, set_tmpConfirmCallback);
        L.RegVar("LuaCallBackFunc", get_LuaCallBackFunc, set_LuaCallBackFunc);
        L.RegVar("LuaScaleCallBackFunc", get_LuaScaleCallBackFunc, set_LuaScaleCallBackFunc);
        L.RegVar("m_tween", get_m_tween, set_m_tween);
        // CALL_BACK is exposed as a function that builds a CALL_BACK delegate from a Lua function,
        // so Lua can make values for the three callback fields.
        L.RegFunction("CALL_BACK", DoTweenForLua_CALL_BACK);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateDoTweenForLua(IntPtr L)
    {
        try
        {
            // lua_gettop gives the argument count; only a call with none builds an instance, any
            // other count raises a Lua error.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                DoTweenForLua obj = new DoTweenForLua();
                ToLua.PushObject(L, obj);
                // Returning 1 tells Lua that one value, the new object, was left on the stack.
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DoTweenForLua.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetEase(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // Lua numbers are read as doubles, so the int cast truncates toward zero: 3.7 becomes
            // 3.
            int easeIndex = (int)LuaDLL.luaL_checknumber(L, 1);
            DoTweenForLua.SetEase(easeIndex);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ShowForTween(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 5);
            // CheckUnityObject raises a Lua error when argument 1 is not a Transform.
            Transform target = (Transform)ToLua.CheckUnityObject(L, 1, typeof(Transform));
            // The ease must arrive as an Ease object here, not as the plain number SetEase takes.
            Ease ease = (Ease)ToLua.CheckObject(L, 2, typeof(Ease));
            Vector3 fromStart = ToLua.ToVector3(L, 3);
            float time = (float)LuaDLL.luaL_checknumber(L, 4);
            TweenCallback callback = null;

            // A non-function value is checked as an existing TweenCallback; a Lua function is
            // wrapped by DelegateFactory into a TweenCallback that calls back into Lua when the
            // tween completes. The other callback arguments below use the same two paths.
            if (LuaDLL.lua_type(L, 5) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (TweenCallback)ToLua.CheckObject(L, 5, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 5);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            Tween result = DoTweenForLua.ShowForTween(target, ease, fromStart, time, callback);
            // The tween is pushed back so Lua can hold it and later pass it to Restart.
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalRotate(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            Transform target = (Transform)ToLua.CheckUnityObject(L, 1, typeof(Transform));
            Vector3 angle = ToLua.ToVector3(L, 2);
            float durationTime = (float)LuaDLL.luaL_checknumber(L, 3);
            // No callback here; the returned tween loops forever, so Lua must keep it or call
            // DOKill on the target to stop it.
            Tween result = DoTweenForLua.DOLocalRotate(target, angle, durationTime);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ShowStarTween(IntPtr L)
    {
        try
        {
            // Four arguments are required; the C# method uses the x of argument 2 and the callback.
            ToLua.CheckArgsCount(L, 4);
            Transform target = (Transform)ToLua.CheckUnityObject(L, 1, typeof(Transform));
            Vector3 timeVec = ToLua.ToVector3(L, 2);
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            TweenCallback callback = null;

            if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
            {
                // A callback built from argument 4 is passed through and runs when the tween
                // completes.
                callback = (TweenCallback)ToLua.CheckObject(L, 4, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 4);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            Tween result = DoTweenForLua.ShowStarTween(target, timeVec, time, callback);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOMoveX(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            // Only a RectTransform passes this check, since DOMoveX moves the anchored position.
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            float to = (float)LuaDLL.luaL_checknumber(L, 2);
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            Tween result = DoTweenForLua.DOMoveX(target, to, time);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Completate(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Tween tween = (Tween)ToLua.CheckObject(L, 1, typeof(Tween));
            DoTweenForLua.Completate(tween);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DoJumpPos(IntPtr L)
    {
        try
        {
            // Seven arguments in DoJumpPos's order: target, toPosition, numJumps, jumpPower,
            // duration, callback, ease.
            ToLua.CheckArgsCount(L, 7);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            Vector3 toPosition = ToLua.ToVector3(L, 2);
            // numJumps is truncated toward zero, so 2.9 gives 2 jumps.
            int numJumps = (int)LuaDLL.luaL_checknumber(L, 3);
            float jumpPower = (float)LuaDLL.luaL_checknumber(L, 4);
            float duration = (float)LuaDLL.luaL_checknumber(L, 5);
            TweenCallback callback = null;

            if (LuaDLL.lua_type(L, 6) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (TweenCallback)ToLua.CheckObject(L, 6, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 6);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            // The ease comes last here, after the callback, while ShowForTween takes it as
            // argument 2.
            Ease ease = (Ease)ToLua.CheckObject(L, 7, typeof(Ease));
            Tween result = DoTweenForLua.DoJumpPos(target, toPosition, numJumps, jumpPower, duration, callback, ease);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMoveX(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 5);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            // Argument 2 is an offset added to the current local x, not an absolute target.
            float offsetX = (float)LuaDLL.luaL_checknumber(L, 2);
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            TweenCallback callback = null;

            if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (TweenCallback)ToLua.CheckObject(L, 4, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 4);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            Ease ease = (Ease)ToLua.CheckObject(L, 5, typeof(Ease));
            Tween result = DoTweenForLua.DOLocalMoveX(target, offsetX, time, callback, ease);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMoveXOutBounce(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            // Absolute target x; the tween runs with DOTween's default ease.
            float toX = (float)LuaDLL.luaL_checknumber(L, 2);
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            Tween result = DoTweenForLua.DOLocalMoveXOutBounce(target, toX, time);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOPause(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // Any Component is accepted; every tween whose target is that component is paused.
            Component target = (Component)ToLua.CheckUnityObject(L, 1, typeof(Component));
            DoTweenForLua.DOPause(target);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DORestart(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // DoTweenForLua.DORestart resumes through DOPlay, so paused tweens continue instead of
            // starting over; Restart with a Tween rewinds one.
            Component target = (Component)ToLua.CheckUnityObject(L, 1, typeof(Component));
            DoTweenForLua.DORestart(target);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOScaleByType(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            // type is read so the four-part layout holds, but DOScaleByType ignores it; nothing is
            // returned to Lua.
            Vector3 type = ToLua.ToVector3(L, 2);
            float toScale = (float)LuaDLL.luaL_checknumber(L, 3);
            DoTweenForLua.DOScaleByType(target, type, toScale);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMoveY(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            float endY = (float)LuaDLL.luaL_checknumber(L, 2);
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            // Returns the tween to Lua, unlike DOScaleY and DOScaleX, which return nothing.
            Tween result = DoTweenForLua.DOLocalMoveY(target, endY, time);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMoveYNew(IntPtr L)
    {
        try
        {
            // Same layout as DOLocalMoveY plus a completion callback as argument 4; the C# side
            // checks that callback for null before calling it.
            ToLua.CheckArgsCount(L, 4);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            float endY = (float)LuaDLL.luaL_checknumber(L, 2);
            float time = (float)LuaDLL.luaL_checknumber(L, 3);
            TweenCallback callback = null;

            if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (TweenCallback)ToLua.CheckObject(L, 4, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 4);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            Tween result = DoTweenForLua.DOLocalMoveYNew(target, endY, time, callback);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMove(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            // Time is argument 2 and the position argument 3, the reverse of DOLocalMoveY's
            // value-then-time order.
            float time = (float)LuaDLL.luaL_checknumber(L, 2);
            Vector3 toPosition = ToLua.ToVector3(L, 3);
            Tweener result = DoTweenForLua.DOLocalMove(target, time, toPosition);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMoveLoop(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            float time = (float)LuaDLL.luaL_checknumber(L, 2);
            Vector3 toPosition = ToLua.ToVector3(L, 3);
            // The returned Tweener yoyos forever; Lua must keep it or call DOKill on the target to
            // stop it.
            Tweener result = DoTweenForLua.DOLocalMoveLoop(target, time, toPosition);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOLocalMoveYLoop(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            // time is argument 2 and endY argument 3, the reverse of DOLocalMoveY.
            float time = (float)LuaDLL.luaL_checknumber(L, 2);
            float endY = (float)LuaDLL.luaL_checknumber(L, 3);
            Tweener result = DoTweenForLua.DOLocalMoveYLoop(target, time, endY);
            ToLua.PushObject(L, result);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ClearTween(IntPtr L)
    {
        try
        {
            // CheckArgsCount with 0 turns any passed argument into an error.
            ToLua.CheckArgsCount(L, 0);
            DoTweenForLua.ClearTween();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOKill(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // Kills every tween on this RectTransform, including loops started on it by
            // DOLocalMoveLoop or DOLocalMoveYLoop.
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            DoTweenForLua.DOKill(target);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Restart(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // The tween must still be alive for Restart to replay it; Reset turns auto-kill off
            // for tweens created after it.
            Tween tween = (Tween)ToLua.CheckObject(L, 1, typeof(Tween));
            DoTweenForLua.Restart(tween);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOScale(IntPtr L)
    {
        try
        {
            // DOScale has two overloads, so the wrapper picks one by argument count and
            // TypeChecker instead of CheckArgsCount; e.g. (rect, vec, 1.2) takes the first branch
            // and (rect, vec, 1.2, fn) the second.
            int count = LuaDLL.lua_gettop(L);

            if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(RectTransform), typeof(Vector3), typeof(float)))
            {
                // Types were already matched by CheckTypes, so the unchecked ToObject and
                // lua_tonumber reads follow.
                RectTransform target = (RectTransform)ToLua.ToObject(L, 1);
                Vector3 type = ToLua.ToVector3(L, 2);
                float toScale = (float)LuaDLL.lua_tonumber(L, 3);
                DoTweenForLua.DOScale(target, type, toScale);
                return 0;
            }
            else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(RectTransform), typeof(Vector3), typeof(float), typeof(TweenCallback)))
            {
                RectTransform target = (RectTransform)ToLua.ToObject(L, 1);
                Vector3 type = ToLua.ToVector3(L, 2);
                float toScale = (float)LuaDLL.lua_tonumber(L, 3);
                TweenCallback callback = null;

                if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
                {
                    // Read without a further check, since CheckTypes already matched argument 4
                    // against TweenCallback.
                    callback = (TweenCallback)ToLua.ToObject(L, 4);
                }
                else
                {
                    LuaFunction func = ToLua.ToLuaFunction(L, 4);
                    callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
                }

                // With a null callback the C# overload falls back to the three-argument form; both
                // paths set m_tween.
                DoTweenForLua.DOScale(target, type, toScale, callback);
                return 0;
            }
            else
            {
                // Any other count or mix of types raises a Lua error naming the method.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: DoTweenForLua.DOScale");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DoScaleNew(IntPtr L)
    {
        try
        {
            // Same stack layout as the four-argument DOScale, but with CheckArgsCount and checked
            // reads, so a wrong type fails at the argument itself.
            ToLua.CheckArgsCount(L, 4);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            Vector3 type = ToLua.ToVector3(L, 2);
            float toScale = (float)LuaDLL.luaL_checknumber(L, 3);
            TweenCallback callback = null;

            if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (TweenCallback)ToLua.CheckObject(L, 4, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 4);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            // The type and toScale values read above are passed on; DoScaleNew ignores type.
            DoTweenForLua.DoScaleNew(target, type, toScale, callback);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOColor(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Three arguments select the Text overload without a callback; four select the Image
            // overload with a completion callback. A Text with four arguments or an Image with
            // three matches neither branch and raises an error.
            if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(Text), typeof(Color), typeof(float)))
            {
                Text text = (Text)ToLua.ToObject(L, 1);
                Color toColor = ToLua.ToColor(L, 2);
                float toTime = (float)LuaDLL.lua_tonumber(L, 3);
                DoTweenForLua.DOColor(text, toColor, toTime);
                return 0;
            }
            else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(Image), typeof(Color), typeof(float), typeof(TweenCallback)))
            {
                Image image = (Image)ToLua.ToObject(L, 1);
                Color toColor = ToLua.ToColor(L, 2);
                float toTime = (float)LuaDLL.lua_tonumber(L, 3);
                TweenCallback callback = null;

                if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
                {
                    callback = (TweenCallback)ToLua.ToObject(L, 4);
                }
                else
                {
                    LuaFunction func = ToLua.ToLuaFunction(L, 4);
                    callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
                }

                DoTweenForLua.DOColor(image, toColor, toTime, callback);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: DoTweenForLua.DOColor");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOValue(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 4);
            Slider slider = (Slider)ToLua.CheckUnityObject(L, 1, typeof(Slider));
            // Argument 2 is the slider value to reach and argument 3 the duration in seconds.
            float toValue = (float)LuaDLL.luaL_checknumber(L, 2);
            float toTime = (float)LuaDLL.luaL_checknumber(L, 3);
            TweenCallback callback = null;

            if (LuaDLL.lua_type(L, 4) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (TweenCallback)ToLua.CheckObject(L, 4, typeof(TweenCallback));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 4);
                callback = DelegateFactory.CreateDelegate(typeof(TweenCallback), func) as TweenCallback;
            }

            DoTweenForLua.DOValue(slider, toValue, toTime, callback);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOScaleY(IntPtr L)
    {
        try
        {
            // Returns nothing to Lua, so this tween can be stopped only through DOKill or DOPause
            // on the target.
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            float toScale = (float)LuaDLL.luaL_checknumber(L, 2);
            float toTime = (float)LuaDLL.luaL_checknumber(L, 3);
            DoTweenForLua.DOScaleY(target, toScale, toTime);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DOScaleX(IntPtr L)
    {
        try
        {
            // Same layout as DOScaleY but changes only the x scale.
            ToLua.CheckArgsCount(L, 3);
            RectTransform target = (RectTransform)ToLua.CheckUnityObject(L, 1, typeof(RectTransform));
            float toScale = (float)LuaDLL.luaL_checknumber(L, 2);
            float toTime = (float)LuaDLL.luaL_checknumber(L, 3);
            DoTweenForLua.DOScaleX(target, toScale, toTime);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetUpdate(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // true selects the Late update type for tweens created afterwards, false the Normal
            // one.
            bool isUnScaleTime = LuaDLL.luaL_checkboolean(L, 1);
            DoTweenForLua.SetUpdate(isUnScaleTime);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Reset(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 0);
            // Reset changes DOTween's global defaults for every later tween, not only those made
            // through this class.
            DoTweenForLua.Reset();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_tmpConfirmCallback(IntPtr L)
    {
        try
        {
            // Getters take no arguments, push the current field value and return 1.
            ToLua.Push(L, DoTweenForLua.tmpConfirmCallback);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LuaCallBackFunc(IntPtr L)
    {
        try
        {
            ToLua.Push(L, DoTweenForLua.LuaCallBackFunc);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_LuaScaleCallBackFunc(IntPtr L)
    {
        try
        {
            ToLua.Push(L, DoTweenForLua.LuaScaleCallBackFunc);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_m_tween(IntPtr L)
    {
        try
        {
            // Hands Lua the tween last stored by a DOScale call or by set_m_tween.
            ToLua.PushObject(L, DoTweenForLua.m_tween);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_tmpConfirmCallback(IntPtr L)
    {
        try
        {
            // Setters read the assigned value at stack index 2; a Lua function is wrapped into a
            // CALL_BACK delegate, anything else must already be a CALL_BACK object.
            DoTweenForLua.CALL_BACK callback = null;

            if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (DoTweenForLua.CALL_BACK)ToLua.CheckObject(L, 2, typeof(DoTweenForLua.CALL_BACK));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                callback = DelegateFactory.CreateDelegate(typeof(DoTweenForLua.CALL_BACK), func) as DoTweenForLua.CALL_BACK;
            }

            DoTweenForLua.tmpConfirmCallback = callback;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LuaCallBackFunc(IntPtr L)
    {
        try
        {
            DoTweenForLua.CALL_BACK callback = null;

            if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (DoTweenForLua.CALL_BACK)ToLua.CheckObject(L, 2, typeof(DoTweenForLua.CALL_BACK));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                callback = DelegateFactory.CreateDelegate(typeof(DoTweenForLua.CALL_BACK), func) as DoTweenForLua.CALL_BACK;
            }

            // Replaces the previous delegate; ClearTween and Reset set this slot back to null.
            DoTweenForLua.LuaCallBackFunc = callback;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_LuaScaleCallBackFunc(IntPtr L)
    {
        try
        {
            DoTweenForLua.CALL_BACK callback = null;

            if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
            {
                callback = (DoTweenForLua.CALL_BACK)ToLua.CheckObject(L, 2, typeof(DoTweenForLua.CALL_BACK));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                callback = DelegateFactory.CreateDelegate(typeof(DoTweenForLua.CALL_BACK), func) as DoTweenForLua.CALL_BACK;
            }

            // Same conversion as the other callback setters, stored in its own slot.
            DoTweenForLua.LuaScaleCallBackFunc = callback;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_m_tween(IntPtr L)
    {
        try
        {
            // The value must be a Tween object; assigning replaces what the DOScale methods
            // stored.
            Tween tween = (Tween)ToLua.CheckObject(L, 2, typeof(Tween));
            DoTweenForLua.m_tween = tween;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DoTweenForLua_CALL_BACK(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);
            // Argument 1 must be a Lua function; if a second argument is given it must be a table,
            // and the delegate is bound to it as self.
            LuaFunction func = ToLua.CheckLuaFunction(L, 1);

            if (count == 1)
            {
                Delegate callback = DelegateFactory.CreateDelegate(typeof(DoTweenForLua.CALL_BACK), func);
                // The new delegate is pushed as one return value, ready to assign to one of the
                // callback fields.
                ToLua.Push(L, callback);
            }
            else
            {
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate callback = DelegateFactory.CreateDelegate(typeof(DoTweenForLua.CALL_BACK), func, self);
                ToLua.Push(L, callback);
            }

            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
