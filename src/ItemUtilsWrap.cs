/*
 * Exposes ItemUtils's static methods to Lua as functions on an ItemUtils class table, plus a
 * zero-argument New. Each callback checks the argument count and reads arguments by stack
 * position, with the avatar in slot 1. It then calls the matching ItemUtils method and returns how
 * many values it pushed, and toluaL_exception turns any exception into a Lua error. Numeric
 * arguments arrive as Lua numbers and are truncated to int, so 7.9 becomes 7.
 */
using System;
using LuaInterface;

public class ItemUtilsWrap
{
    public static void Register(LuaState L)
    {
        // Bindings registered after BeginClass and before EndClass become fields of the ItemUtils
        // table.
        L.BeginClass(typeof(ItemUtils), typeof(object), null);
        L.RegFunction("IsRemovable", IsRemovable);
        L.RegFunction("RemoveItem", RemoveItem);
        L.RegFunction("ChangeItem", ChangeItem);
        L.RegFunction("RestoreOriginalItem", RestoreOriginalItem);
        L.RegFunction("RestoreOriginalItems", RestoreOriginalItems);
        L.RegFunction("RestoreAllItems", RestoreAllItems);
        L.RegFunction("RemoveWeapon", RemoveWeapon);
        L.RegFunction("New", _CreateItemUtils);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateItemUtils(IntPtr L)
    {
        try
        {
            // Only a zero-argument call constructs an object; any other count raises through
            // luaL_throw.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                ItemUtils obj = new ItemUtils();
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ItemUtils.New");
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IsRemovable(IntPtr L)
    {
        try
        {
            // CheckArgsCount raises unless exactly one argument is on the stack, and it runs
            // before the type number is read.
            ToLua.CheckArgsCount(L, 1);
            int index = (int)LuaDLL.luaL_checknumber(L, 1);
            bool removable = ItemUtils.IsRemovable(index);
            LuaDLL.lua_pushboolean(L, removable);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveItem(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // CheckUnityObject checks that slot 1 holds an Avatar and raises otherwise, so
            // ItemUtils.RemoveItem is never reached with an argument of the wrong type.
            Avatar avatar = (Avatar)(object)ToLua.CheckUnityObject(L, 1, typeof(Avatar));
            int index = (int)LuaDLL.luaL_checknumber(L, 2);
            ItemUtils.RemoveItem(avatar, index);
            // Returning 0 tells Lua the call produced no results.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ChangeItem(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // The overloads are tried in order: a number in slot 2 selects the ID overload, an
            // object that checks as DB_Item selects the item overload, and anything else raises.
            if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Avatar), typeof(int)))
            {
                // ToObject does no type check of its own; it relies on CheckTypes having matched
                // both slots just above.
                Avatar avatar = (Avatar)ToLua.ToObject(L, 1);
                int index = (int)LuaDLL.lua_tonumber(L, 2);
                ItemUtils.ChangeItem(avatar, index);
                return 0;
            }
            else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(Avatar), typeof(DB_Item)))
            {
                Avatar avatar = (Avatar)ToLua.ToObject(L, 1);
                DB_Item item = (DB_Item)ToLua.ToObject(L, 2);
                ItemUtils.ChangeItem(avatar, item);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: ItemUtils.ChangeItem");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreOriginalItem(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            Avatar avatar = (Avatar)(object)ToLua.CheckUnityObject(L, 1, typeof(Avatar));
            int index = (int)LuaDLL.luaL_checknumber(L, 2);
            ItemUtils.RestoreOriginalItem(avatar, index);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreOriginalItems(IntPtr L)
    {
        try
        {
            // RestoreOriginalItems, RestoreAllItems and RemoveWeapon each take the avatar as their
            // only argument and return nothing to Lua.
            ToLua.CheckArgsCount(L, 1);
            Avatar avatar = (Avatar)(object)ToLua.CheckUnityObject(L, 1, typeof(Avatar));
            ItemUtils.RestoreOriginalItems(avatar);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RestoreAllItems(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar avatar = (Avatar)(object)ToLua.CheckUnityObject(L, 1, typeof(Avatar));
            ItemUtils.RestoreAllItems(avatar);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int RemoveWeapon(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            Avatar avatar = (Avatar)(object)ToLua.CheckUnityObject(L, 1, typeof(Avatar));
            ItemUtils.RemoveWeapon(avatar);
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
