/*
 * Exposes the Avatar MonoBehaviour to Lua scripts through the ToLua binding layer. Register builds
 * a Lua class table for Avatar that maps each method name to a static callback and each field name
 * to a getter and setter pair, so it must run while the Lua state is being set up, before any
 * script touches Avatar. Each callback receives the raw Lua state pointer and reads its arguments
 * from stack slots numbered from 1, where the Avatar instance normally sits in slot 1. It then
 * forwards the call to the matching Avatar member, pushes any result and returns the number of
 * values pushed. Callbacks that wrap their work in try turn C# exceptions into Lua errors instead
 * of letting them escape into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds no state of its own: every member is static and works only on the Lua stack and the Avatar
/// instance passed in.
/// </summary>
public class AvatarWrap
{
    /// <summary>
    /// Registers every binding between BeginClass and EndClass; a RegFunction or RegVar call placed
    /// outside that pair would not land in Avatar's class table.
    /// </summary>
    public static void Register(LuaState L)
    {
        // Passes MonoBehaviour as the base type, so members not found here are looked up on the
        // already-registered base class; the third argument is null because Avatar is registered
        // without a separate Lua name.
        L.BeginClass(typeof(Avatar), typeof(MonoBehaviour), null);
        L.RegFunction("SetWin", SetWin);
        L.RegFunction("GetResultActionID", GetResultActionID);
        L.RegFunction("SetData", SetData);
        L.RegFunction("Show", Show);
        L.RegFunction("GetPlayer", GetPlayer);
        L.RegFunction("PlayIdle", PlayIdle);
        L.RegFunction("PlayAction", PlayAction);
        L.RegFunction("PlayResultAciton", PlayResultAciton);
        L.RegFunction("Combine", Combine);
        L.RegFunction("Disintegration", Disintegration);
        L.RegFunction("ChangeItem", ChangeItem);
        L.RegFunction("RemoveAvatar", RemoveAvatar);
        L.RegFunction("ChangeSkin", ChangeSkin);
        L.RegFunction("AttachItem", AttachItem);
        L.RegFunction("RestoreAttachItem", RestoreAttachItem);
        L.RegFunction("RemoveAttachItem", RemoveAttachItem);
        L.RegFunction("RestoreOriginalSkin", RestoreOriginalSkin);
        L.RegFunction("GetEquipedItemID", GetEquipedItemID);
        L.RegFunction("GetAllEquipedItems", GetAllEquipedItems);
        L.RegFunction("IsItemEquiped", IsItemEquiped);
        L.RegFunction("RestoreOriginalItem", RestoreOriginalItem);
        L.RegFunction("BatchLoadAvatars", BatchLoadAvatars);
        L.RegFunction("RestoreOriginalItems", RestoreOriginalItems);
        // Lua's == on two Avatar userdata goes through op_Equality, so the comparison follows
        // UnityEngine.Object equality rather than raw reference identity.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("transPart", get_transPart, set_transPart);
        L.RegVar("transYPos", get_transYPos, set_transYPos);
        L.RegVar("transWings", get_transWings, set_transWings);
        L.RegVar("bonesRoot", get_bonesRoot, set_bonesRoot);
        L.RegVar("beAssembled", get_beAssembled, set_beAssembled);
        L.RegVar("shoesType", get_shoesType, set_shoesType);
        L.RegVar("win", get_win, set_win);
        // Height and emote get a null setter, which makes them read-only from Lua; assigning to
        // them from a script raises an error instead of reaching Avatar.
        L.RegVar("Height", get_Height, null);
        L.RegVar("CanCombine", get_CanCombine, set_CanCombine);
        L.RegVar("emote", get_emote, null);
        // OnAssembled is registered as a variable because it is a C# event: reading it yields an
        // EventObject, and writing it is how Lua performs += and -=.
        L.RegVar("OnAssembled", get_OnAssembled, set_OnAssembled);
        L.EndClass();
    }

    /// <summary>
    /// The attribute lets this static method be handed to the native Lua runtime as a callback,
    /// which AOT platforms such as IL2CPP require.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetWin(IntPtr L)
    {
        try
        {
            // The count includes the Avatar itself, so a colon call avatar:SetWin(n) supplies
            // exactly 2 values; avatar.SetWin(n) with a dot supplies only 1 and fails here.
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            // The Lua number is cast to int, which truncates toward zero, so 3.7 becomes 3 and
            // -2.5 becomes -2; values outside the int range give an unspecified result in this
            // unchecked cast.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.SetWin(arg0);
            // Returning 0 tells Lua that nothing was pushed, so the call yields no values to the
            // script.
            return 0;
        }
        catch (Exception e)
        {
            // toluaL_exception raises the C# exception as a Lua error, and its return value is
            // returned so the callback still exits through the normal Lua protocol.
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetResultActionID(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int o = obj.GetResultActionID();
            // Pushes the result as a Lua integer, and the return of 1 tells Lua to take that
            // single value from the top of the stack.
            LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetData(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            // CheckObject verifies that slot 2 holds an AvatarInfo userdata and raises a Lua
            // argument error otherwise, so the cast that follows does not receive a mismatched
            // type.
            AvatarInfo arg0 = (AvatarInfo)ToLua.CheckObject(L, 2, typeof(AvatarInfo));
            obj.SetData(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Show(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            // Reads slot 2 as a boolean and raises a Lua argument error when the value there is
            // not one.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.Show(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetPlayer(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            AvatarInfo o = obj.GetPlayer();
            // The AvatarInfo is pushed as a userdata reference to the C# object, so Lua changes
            // made through it act on the same instance the Avatar holds.
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayIdle(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            obj.PlayIdle();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayAction(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.PlayAction(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int PlayResultAciton(IntPtr L)
    {
        try
        {
            // Three slots are required: the Avatar plus two numbers, both truncated to int in the
            // same way as the single-number methods.
            ToLua.CheckArgsCount(L, 3);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
            obj.PlayResultAciton(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Combine(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            obj.Combine();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Disintegration(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            obj.Disintegration();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ChangeItem(IntPtr L)
    {
        try
        {
            // ChangeItem has two C# overloads, so the callback picks one by counting the arguments
            // instead of calling CheckArgsCount.
            int count = LuaDLL.lua_gettop(L);

            // Two values on the stack means avatar:ChangeItem(item) with a DB_Item. Because
            // CheckTypes has already confirmed the types, the unchecked ToObject reads below
            // cannot see a mismatched type.
            if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Avatar), typeof(DB_Item)))
            {
                Avatar obj = (Avatar)ToLua.ToObject(L, 1);
                DB_Item arg0 = (DB_Item)ToLua.ToObject(L, 2);
                obj.ChangeItem(arg0);
                return 0;
            }
            else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(Avatar), typeof(int), typeof(int), typeof(int)))
            {
                Avatar obj = (Avatar)ToLua.ToObject(L, 1);
                int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
                int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
                int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
                obj.ChangeItem(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                // Any other count or type mix, such as three values or a string in slot 2, matches
                // neither overload and is reported as a Lua error naming the method.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: Avatar.ChangeItem");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveAvatar(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.RemoveAvatar(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ChangeSkin(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            DB_Item arg0 = (DB_Item)ToLua.CheckObject(L, 2, typeof(DB_Item));
            obj.ChangeSkin(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int AttachItem(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            DB_Item arg0 = (DB_Item)ToLua.CheckObject(L, 2, typeof(DB_Item));
            obj.AttachItem(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreAttachItem(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.RestoreAttachItem(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveAttachItem(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.RemoveAttachItem(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreOriginalSkin(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.RestoreOriginalSkin(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetEquipedItemID(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            int o = obj.GetEquipedItemID(arg0);
            LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetAllEquipedItems(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            // The returned list is handed to Lua as a userdata wrapping the C# List<int> and not
            // copied into a Lua table, so scripts index it through the list's bound members.
            List<int> o = obj.GetAllEquipedItems();
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IsItemEquiped(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            bool o = obj.IsItemEquiped(arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreOriginalItem(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.RestoreOriginalItem(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int BatchLoadAvatars(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            // CheckNumberArray reads the value in slot 2 into a new int[] and raises a Lua error
            // when it cannot be read as a number array.
            int[] arg0 = ToLua.CheckNumberArray<int>(L, 2);
            obj.BatchLoadAvatars(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreOriginalItems(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            obj.RestoreOriginalItems();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // Both operands are cast to UnityEngine.Object, so comparing an Avatar with a
            // non-Unity value throws an invalid cast, which the catch below turns into a Lua
            // error.
            Object arg0 = (Object)ToLua.ToObject(L, 1);
            Object arg1 = (Object)ToLua.ToObject(L, 2);
            // Unity's overloaded == applies, so an Avatar whose native object was destroyed
            // compares equal to a null operand.
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_transPart(IntPtr L)
    {
        // o is declared outside the try so the catch can tell whether slot 1 was nil: a nil there
        // leaves o null, the field read throws, and the error message below names the field.
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform ret = obj.transPart;
            // The cast to UnityEngine.Object selects the Push overload for Unity objects, so the
            // Transform reaches Lua as a Unity object userdata.
            ToLua.Push(L, (Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            // A null o means the script indexed transPart on nil, so a readable Lua-style message
            // replaces the NullReferenceException text; otherwise the exception's own message,
            // such as an invalid cast, is passed on.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transPart on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_transYPos(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform ret = obj.transYPos;
            ToLua.Push(L, (Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transYPos on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_transWings(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform ret = obj.transWings;
            ToLua.Push(L, (Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transWings on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_bonesRoot(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform ret = obj.bonesRoot;
            ToLua.Push(L, (Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bonesRoot on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_beAssembled(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            // Booleans are pushed as native Lua booleans, so scripts can test the field directly
            // in an if statement.
            bool ret = obj.beAssembled;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index beAssembled on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_shoesType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            int ret = obj.shoesType;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shoesType on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_win(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            int ret = obj.win;
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index win on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Height(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            float ret = obj.Height;
            // The float is widened to a Lua number (a double), so a Height of 1.8f reaches Lua as
            // 1.7999999523162842 and not exactly 1.8.
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Height on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_CanCombine(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            bool ret = obj.CanCombine;
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanCombine on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_emote(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            // emote is a Material and goes out through the same Unity object push as the Transform
            // fields.
            Material ret = obj.emote;
            ToLua.Push(L, (Object)ret);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index emote on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_OnAssembled(IntPtr L)
    {
        // Returns a new EventObject carrying only the event's name and not the Avatar's handlers;
        // the script combines it with + or - and a function, and the result is written back
        // through set_OnAssembled.
        ToLua.Push(L, new EventObject("Avatar.OnAssembled"));
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_transPart(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            // CheckUnityObject verifies that slot 2 is a Transform userdata and raises a Lua
            // argument error for other values before the field is assigned.
            Transform arg0 = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
            obj.transPart = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transPart on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_transYPos(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform arg0 = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
            obj.transYPos = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transYPos on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_transWings(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform arg0 = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
            obj.transWings = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index transWings on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_bonesRoot(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            Transform arg0 = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
            obj.bonesRoot = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bonesRoot on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_beAssembled(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            // Setting beAssembled from Lua only stores the value; nothing else in this class
            // reacts to the change.
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.beAssembled = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index beAssembled on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_shoesType(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            // Truncated to int before storing, so assigning 2.9 from Lua stores 2.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.shoesType = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shoesType on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_win(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            // Writes the win field directly, without going through the SetWin method that is also
            // exposed to Lua.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            obj.win = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index win on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_CanCombine(IntPtr L)
    {
        object o = null;

        try
        {
            o = ToLua.ToObject(L, 1);
            Avatar obj = (Avatar)o;
            bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
            obj.CanCombine = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanCombine on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_OnAssembled(IntPtr L)
    {
        try
        {
            // The event setter checks slot 1 strictly with CheckObject, unlike the field setters,
            // so a wrong or nil receiver fails before any handler is touched.
            Avatar obj = (Avatar)ToLua.CheckObject(L, 1, typeof(Avatar));
            EventObject arg0 = null;

            // Only userdata is accepted, because avatar.OnAssembled = avatar.OnAssembled + f
            // yields an EventObject userdata, while assigning a plain function yields a Lua
            // function.
            if (LuaDLL.lua_isuserdata(L, 2) != 0)
            {
                arg0 = (EventObject)ToLua.ToObject(L, 2);
            }
            else
            {
                // Direct assignment such as avatar.OnAssembled = f is rejected, so Lua code can
                // only add handlers to the event or remove them, never replace the whole handler
                // list.
                return LuaDLL.luaL_throw(L, "The event 'Avatar.OnAssembled' can only appear on the left hand side of += or -= when used outside of the type 'Avatar'");
            }

            // op records whether the script used + or -; an EventObject with any other op falls
            // through both branches and leaves the event unchanged.
            if (arg0.op == EventOp.Add)
            {
                // DelegateFactory wraps the Lua function in an Action<Avatar>, so each += adds one
                // more C# handler; adding the same function twice makes it run twice per
                // invocation.
                Action<Avatar> ev = (Action<Avatar>)DelegateFactory.CreateDelegate(typeof(Action<Avatar>), arg0.func);
                obj.OnAssembled += ev;
            }
            else if (arg0.op == EventOp.Sub)
            {
                // The event's current delegate is read by its field name through LuaMisc, since a
                // C# event cannot be read directly from outside its declaring type.
                Action<Avatar> ev = (Action<Avatar>)LuaMisc.GetEventHandler(obj, typeof(Avatar), "OnAssembled");
                // Walks the individual handlers in the order they were added to find the one
                // wrapping this Lua function.
                Delegate[] ds = ev.GetInvocationList();
                LuaState state = LuaState.Get(L);

                for (int i = 0; i < ds.Length; i++)
                {
                    ev = (Action<Avatar>)ds[i];
                    LuaDelegate ld = ev.Target as LuaDelegate;

                    // A handler matches only when its target is a LuaDelegate holding the same
                    // LuaFunction reference; handlers added from C# have other targets and are
                    // skipped.
                    if (ld != null && ld.func == arg0.func)
                    {
                        // Only the first match is removed because of the break, so a function
                        // added twice needs two -= operations before it stops being called.
                        obj.OnAssembled -= ev;
                        // The matched handler's function is released through DelayDispose instead
                        // of immediately, so it can be freed later once the current Lua call has
                        // finished.
                        state.DelayDispose(ld.func);
                        break;
                    }
                }

                // The function reference that came with the - operation is disposed in every
                // subtraction, whether or not a matching handler was found.
                arg0.func.Dispose();
            }

            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
