/*
 * Exposes a .NET List of dropdown OptionData entries to Lua scripts through the ToLua binding
 * layer. Register declares the Lua class and maps each Lua-visible name to one of the static
 * callbacks below. The Lua runtime then calls those callbacks with a raw state pointer. Each
 * callback reads its arguments from the Lua stack, forwards them to the matching List member,
 * pushes any result and returns how many values it pushed. Members with several .NET overloads
 * pick one by argument count and type checks, and a Lua function given where a delegate is
 * expected is wrapped into that delegate type first.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.UI;

/// <summary>
/// The class has no fields; list instances live on the Lua side as pushed objects, and each
/// instance callback fetches its target list from stack slot 1 on every call.
/// </summary>
public class System_Collections_Generic_List_UnityEngine_UI_Dropdown_OptionDataWrap
{
	/// <summary>
	/// Must run against a LuaState before Lua code can use this class. All registrations sit
	/// between BeginClass and EndClass, which open and close the class table, so a new member needs
	/// its RegFunction or RegVar call placed inside that pair.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// The third argument is the name Lua code uses for this type, and System.Object is given
		// as its base type.
		L.BeginClass(typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(System.Object), "List_UnityEngine_UI_Dropdown_OptionData");
		L.RegFunction("Add", new LuaInterface.LuaCSFunction(Add));
		L.RegFunction("AddRange", new LuaInterface.LuaCSFunction(AddRange));
		L.RegFunction("AsReadOnly", new LuaInterface.LuaCSFunction(AsReadOnly));
		L.RegFunction("BinarySearch", new LuaInterface.LuaCSFunction(BinarySearch));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(Clear));
		L.RegFunction("Contains", new LuaInterface.LuaCSFunction(Contains));
		L.RegFunction("CopyTo", new LuaInterface.LuaCSFunction(CopyTo));
		L.RegFunction("Exists", new LuaInterface.LuaCSFunction(Exists));
		L.RegFunction("Find", new LuaInterface.LuaCSFunction(Find));
		L.RegFunction("FindAll", new LuaInterface.LuaCSFunction(FindAll));
		L.RegFunction("FindIndex", new LuaInterface.LuaCSFunction(FindIndex));
		L.RegFunction("FindLast", new LuaInterface.LuaCSFunction(FindLast));
		L.RegFunction("FindLastIndex", new LuaInterface.LuaCSFunction(FindLastIndex));
		L.RegFunction("ForEach", new LuaInterface.LuaCSFunction(ForEach));
		L.RegFunction("GetEnumerator", new LuaInterface.LuaCSFunction(GetEnumerator));
		L.RegFunction("GetRange", new LuaInterface.LuaCSFunction(GetRange));
		L.RegFunction("IndexOf", new LuaInterface.LuaCSFunction(IndexOf));
		L.RegFunction("Insert", new LuaInterface.LuaCSFunction(Insert));
		L.RegFunction("InsertRange", new LuaInterface.LuaCSFunction(InsertRange));
		L.RegFunction("LastIndexOf", new LuaInterface.LuaCSFunction(LastIndexOf));
		L.RegFunction("Remove", new LuaInterface.LuaCSFunction(Remove));
		L.RegFunction("RemoveAll", new LuaInterface.LuaCSFunction(RemoveAll));
		L.RegFunction("RemoveAt", new LuaInterface.LuaCSFunction(RemoveAt));
		L.RegFunction("RemoveRange", new LuaInterface.LuaCSFunction(RemoveRange));
		L.RegFunction("Reverse", new LuaInterface.LuaCSFunction(Reverse));
		L.RegFunction("Sort", new LuaInterface.LuaCSFunction(Sort));
		L.RegFunction("ToArray", new LuaInterface.LuaCSFunction(ToArray));
		L.RegFunction("TrimExcess", new LuaInterface.LuaCSFunction(TrimExcess));
		L.RegFunction("TrueForAll", new LuaInterface.LuaCSFunction(TrueForAll));
		// .geti and get_Item are bound to the same callback, as are .seti and set_Item below, so
		// both names read or write through the List indexer with the same zero-based index rules.
		L.RegFunction(".geti", new LuaInterface.LuaCSFunction(get_Item));
		L.RegFunction("get_Item", new LuaInterface.LuaCSFunction(get_Item));
		L.RegFunction(".seti", new LuaInterface.LuaCSFunction(set_Item));
		L.RegFunction("set_Item", new LuaInterface.LuaCSFunction(set_Item));
		// New picks one of three List constructors from what Lua passes; see the constructor
		// callback for the order of the checks.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateSystem_Collections_Generic_List_UnityEngine_UI_Dropdown_OptionData));
		// this is registered as a read-only variable whose getter builds an indexer accessor from
		// _get_this and _set_this.
		L.RegVar("this", new LuaInterface.LuaCSFunction(_this), null);
		// String conversion is delegated to the shared ToLua.op_ToString helper rather than to a
		// callback in this class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Capacity gets both a getter and a setter, while Count on the next line is read-only
		// because its setter slot is null.
		L.RegVar("Capacity", new LuaInterface.LuaCSFunction(get_Capacity), new LuaInterface.LuaCSFunction(set_Capacity));
		L.RegVar("Count", new LuaInterface.LuaCSFunction(get_Count), null);
		L.EndClass();
	}

	/// <summary>
	/// Constructor callback. The attribute marks each static callback as invocable from native
	/// code, which ahead-of-time compiled Unity platforms need for methods handed to the Lua
	/// runtime as function pointers.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSystem_Collections_Generic_List_UnityEngine_UI_Dropdown_OptionData(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, and that count is the first
			// thing used to choose a constructor.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = new System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>();
				// With no arguments an empty list with default capacity is created and pushed.
				LuaInterface.ToLua.PushObject(L, obj);
				// The returned count tells Lua how many values this call left on the stack; here
				// it is the one new list.
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(int)))
			{
				// The int check runs before the enumerable check, so New(10) always takes this
				// branch and yields an empty list with room for 10 entries. The cast truncates
				// toward zero, so 10.9 also gives capacity 10, and a negative number makes the
				// List constructor throw, which the catch turns into a Lua error.
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = new System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>)))
			{
				// Any single argument the type checker accepts as an enumerable of OptionData is
				// copied element by element into the new list, so later changes to the source do
				// not appear in it.
				System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData> arg0 = (System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>));
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = new System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Every other shape, such as two arguments or one argument of an unrelated type,
				// raises a Lua error naming the constructor.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.New");
			}
		}
		catch (Exception e)
		{
			// Catching here keeps .NET exceptions from unwinding through native Lua frames;
			// toluaL_exception reports the exception to Lua as an error and its return value
			// becomes this callback's result.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Element read used by the this accessor; its body matches get_Item and takes exactly the list
	/// and an index.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _get_this(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required, the list and the index; any other count fails
			// before the list is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			// The index is passed through unchanged, so Lua index 1 reads the second element. An
			// index below 0 or at or above Count makes the indexer throw, for example index 3 on a
			// three-item list.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.UI.Dropdown.OptionData o = obj[arg0];
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Element write used by the this accessor; it replaces an existing slot and cannot grow the
	/// list, so index Count throws instead of appending.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _set_this(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The new value is type-checked as an OptionData before the assignment, so a value of
			// the wrong type leaves the list unchanged.
			UnityEngine.UI.Dropdown.OptionData arg1 = (UnityEngine.UI.Dropdown.OptionData)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.UI.Dropdown.OptionData));
			obj[arg0] = arg1;
			// Returns 0 because an assignment gives Lua no result.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Getter for the this variable: it copies the list at slot 1 to the top of the stack, hands it
	/// with both accessor callbacks to tolua_bindthis, and reports one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _this(IntPtr L)
	{
		try
		{
			// lua_pushvalue duplicates slot 1 rather than moving it, so the original argument
			// stays in place below the copy.
			LuaDLL.lua_pushvalue(L, 1);
			LuaDLL.tolua_bindthis(L, _get_this, _set_this);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Appends one OptionData at index Count; the List grows its own capacity when Count reaches
	/// Capacity.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Add(IntPtr L)
	{
		try
		{
			// CheckArgsCount makes a call with too few or too many arguments fail before any
			// conversion is attempted.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.UI.Dropdown.OptionData));
			obj.Add(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Appends every element of the given enumerable at the end, in the order the enumerable yields
	/// them.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddRange(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData> arg0 = (System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>));
			obj.AddRange(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes a read-only wrapper over this list rather than a copy, so later Add or Remove calls
	/// on the list show through it while the wrapper itself rejects changes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AsReadOnly(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Collections.ObjectModel.ReadOnlyCollection<UnityEngine.UI.Dropdown.OptionData> o = obj.AsReadOnly();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Chooses among three overloads by argument count: item; item and comparer; or start index,
	/// count, item and comparer. The list must already be sorted in the order the comparer uses, or
	/// the returned index has no meaning.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BinarySearch(IntPtr L)
	{
		try
		{
			// No four-argument form exists, so a call with four arguments falls through to the
			// error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				// A found item gives its index; a miss gives the bitwise complement of its
				// insertion point, so an item that belongs at index 2 returns -3 and Lua code can
				// recover the slot as -result - 1.
				int o = obj.BinarySearch(arg0);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData), typeof(System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData> arg1 = (System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 3);
				// The comparer decides both the ordering and equality for the search, so it must
				// match the one used to sort the list.
				int o = obj.BinarySearch(arg0, arg1);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(int), typeof(UnityEngine.UI.Dropdown.OptionData), typeof(System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				// lua_tonumber suffices here because CheckTypes already accepted slots 2 and 3 as
				// numbers; the casts still truncate fractions toward zero.
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				UnityEngine.UI.Dropdown.OptionData arg2 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 4);
				System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData> arg3 = (System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 5);
				// Only count items starting at index arg0 are searched, and the returned index,
				// found or complemented, is still relative to the whole list.
				int o = obj.BinarySearch(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				// Reached when the argument count or any type check fails, for example a string in
				// place of the item.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.BinarySearch");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Removes all elements; Count becomes 0 while Capacity keeps its value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			// The references held by the list are dropped, but the OptionData objects themselves
			// are not touched.
			obj.Clear();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes true if List.Contains finds an element equal to the argument under the default
	/// equality comparer for OptionData.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Contains(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.UI.Dropdown.OptionData));
			bool o = obj.Contains(arg0);
			// The .NET bool is pushed as a Lua boolean, so Lua sees true or false rather than a
			// number.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Three overloads: the whole list into an array from its start, the whole list from a given
	/// array index, or count elements from a list index into an array position. A target array that
	/// is too small makes List.CopyTo throw, which the catch turns into a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CopyTo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData[])))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				// CheckObjectArray converts the Lua value at slot 2 into an OptionData array
				// before the copy.
				UnityEngine.UI.Dropdown.OptionData[] arg0 = ToLua.CheckObjectArray<UnityEngine.UI.Dropdown.OptionData>(L, 2);
				obj.CopyTo(arg0);
				// Nothing is pushed; the copied references go into the array object only.
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData[]), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData[] arg0 = ToLua.CheckObjectArray<UnityEngine.UI.Dropdown.OptionData>(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				obj.CopyTo(arg0, arg1);
				return 0;
			}
			else if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(UnityEngine.UI.Dropdown.OptionData[]), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				// In the five-argument form the list start index comes before the array; CopyTo(1,
				// arr, 0, 2) on a list a,b,c writes b and c into arr[0] and arr[1].
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				UnityEngine.UI.Dropdown.OptionData[] arg1 = ToLua.CheckObjectArray<UnityEngine.UI.Dropdown.OptionData>(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				int arg3 = (int)LuaDLL.lua_tonumber(L, 5);
				obj.CopyTo(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.CopyTo");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes true if any element satisfies the predicate; an empty list gives false without
	/// calling it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Exists(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			// Slot 2 may be a plain Lua function or a delegate object the binding already holds;
			// its Lua type tag decides which conversion runs.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function must already be a Predicate of OptionData,
				// otherwise CheckObject raises a Lua error.
				arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A Lua function is wrapped by DelegateFactory into a Predicate that calls back
				// into Lua for each element tested.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
			}

			bool o = obj.Exists(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Returns the first element matching the predicate, scanning from index 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Find(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
			}

			// When nothing matches, Find yields null, and that null is what gets handed to
			// PushObject.
			UnityEngine.UI.Dropdown.OptionData o = obj.Find(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Builds a new List holding every match in the original order; the source list is not changed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindAll(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
			}

			// With no matches the pushed result is an empty list, not nil.
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> o = obj.FindAll(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Three overloads selected by count: predicate only; start index and predicate; start index,
	/// count and predicate. Each pushes the index of the first match or -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindIndex(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 // This path uses ToObject rather than CheckObject because CheckTypes has
					 // already accepted slot 2 as a Predicate.
					 arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 2);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
				}

				int o = obj.FindIndex(arg0);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg1 = null;
				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 3);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
				}

				// The search runs from arg0 to the end; start 2 on a five-item list tests indices
				// 2, 3 and 4, and a start greater than Count throws.
				int o = obj.FindIndex(arg0, arg1);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(int), typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg2 = null;
				LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
				}

				// Tests count items forward from the start index; start 1 and count 2 tests
				// indices 1 and 2 only.
				int o = obj.FindIndex(arg0, arg1, arg2);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.FindIndex");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Like Find but scans from the last index toward 0, so with duplicates it returns the match
	/// with the highest index.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindLast(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
			}

			UnityEngine.UI.Dropdown.OptionData o = obj.FindLast(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same three shapes as FindIndex, but each scan runs backward from the end or from the given
	/// start index, and -1 means no match.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindLastIndex(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 2);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
				}

				int o = obj.FindLastIndex(arg0);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg1 = null;
				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 3);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
				}

				// The start index is where the backward scan begins; start 3 tests indices 3, 2, 1
				// and 0.
				int o = obj.FindLastIndex(arg0, arg1);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(int), typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg2 = null;
				LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
				}

				// Backward scan over count items ending at the start; start 4 and count 2 tests
				// indices 4 and 3.
				int o = obj.FindLastIndex(arg0, arg1, arg2);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.FindLastIndex");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Calls the action once per element in index order; a Lua function is wrapped into an Action
	/// of OptionData the same way the predicate callbacks wrap theirs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ForEach(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Action<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The wrapped Lua function receives each OptionData as its only argument, and any
				// value it returns is ignored.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<UnityEngine.UI.Dropdown.OptionData>), func) as System.Action<UnityEngine.UI.Dropdown.OptionData>;
			}

			obj.ForEach(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Returns an enumerator for Lua to step through the list from index 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.Enumerator o = obj.GetEnumerator();
			// List's enumerator is a struct; casting it to the non-generic IEnumerator boxes it,
			// so the pushed object is the one that advances. Changing the list afterwards
			// invalidates it and its next MoveNext throws.
			LuaInterface.ToLua.Push(L, (System.Collections.IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes a new List with count elements starting at index; GetRange(1, 2) on a,b,c,d yields
	/// b,c.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRange(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			// luaL_checknumber raises a Lua error if slot 2 or 3 is not a number, while an index
			// plus count beyond Count makes GetRange throw instead.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> o = obj.GetRange(arg0, arg1);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Three overloads by count: item; item and start index; item, start index and count. Each
	/// pushes the first matching index or -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IndexOf(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				int o = obj.IndexOf(arg0);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				int o = obj.IndexOf(arg0, arg1);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				// Searches count items forward from the start; IndexOf(x, 2, 3) looks at indices
				// 2, 3 and 4.
				int o = obj.IndexOf(arg0, arg1, arg2);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.IndexOf");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Inserts at a zero-based index and shifts later elements up by one.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			// The index may equal Count, which appends, but any larger or negative index makes
			// Insert throw.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.UI.Dropdown.OptionData arg1 = (UnityEngine.UI.Dropdown.OptionData)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.UI.Dropdown.OptionData));
			obj.Insert(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Inserts all elements of the enumerable at the index, keeping their order; inserting b,c at
	/// index 1 into a,d gives a,b,c,d.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InsertRange(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData> arg1 = (System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.IEnumerable<UnityEngine.UI.Dropdown.OptionData>));
			// The index range matches Insert: 0 through Count inclusive.
			obj.InsertRange(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Searches backward and pushes the last matching index or -1; with a start index the scan
	/// begins there and moves toward 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LastIndexOf(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				int o = obj.LastIndexOf(arg0);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				int o = obj.LastIndexOf(arg0, arg1);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(UnityEngine.UI.Dropdown.OptionData), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)ToLua.ToObject(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				// LastIndexOf(x, 5, 3) looks at indices 5, 4 and 3, the count ending at the start
				// index.
				int o = obj.LastIndexOf(arg0, arg1, arg2);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.LastIndexOf");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Removes only the first equal element and pushes whether one was found; later duplicates stay
	/// in place.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			UnityEngine.UI.Dropdown.OptionData arg0 = (UnityEngine.UI.Dropdown.OptionData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.UI.Dropdown.OptionData));
			bool o = obj.Remove(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Removes every element the predicate accepts; the remaining elements keep their relative
	/// order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAll(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
			}

			// The pushed number is how many elements were removed, 0 when nothing matched.
			int o = obj.RemoveAll(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Removes the element at a zero-based index and shifts the rest down; removing index 0 from
	/// a,b,c leaves b,c with b now at index 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveAt(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveAt(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Removes count elements starting at index; RemoveRange(0, 2) on a,b,c leaves c, and count 0
	/// removes nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveRange(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			// An index plus count beyond Count throws before any element is removed.
			obj.RemoveRange(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Reverses the whole list for one argument or a slice for three; two or four arguments raise a
	/// Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reverse(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				obj.Reverse();
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(int)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				// Reverse(1, 3) on a,b,c,d,e reverses indices 1 to 3 and gives a,d,c,b,e.
				obj.Reverse(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.Reverse");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Sorts in place in one of four ways: default comparer, a Comparison, an IComparer object, or
	/// a slice with an IComparer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Sort(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				// With no comparer the List uses the default comparer for OptionData, which throws
				// when that type has no default ordering; the catch reports it as a Lua error.
				obj.Sort();
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(System.Comparison<UnityEngine.UI.Dropdown.OptionData>)))
			{
				// The Comparison check runs before the IComparer check below, so a second argument
				// that passes both is treated as a Comparison; a Lua function in slot 2 is wrapped
				// into one here.
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				System.Comparison<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg0 = (System.Comparison<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 2);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 2);
					arg0 = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.UI.Dropdown.OptionData>), func) as System.Comparison<UnityEngine.UI.Dropdown.OptionData>;
				}

				obj.Sort(arg0);
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)))
			{
				// Reached only when slot 2 is not accepted as a Comparison but is accepted as an
				// IComparer.
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData> arg0 = (System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 2);
				obj.Sort(arg0);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>), typeof(int), typeof(int), typeof(System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)))
			{
				System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 1);
				int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData> arg2 = (System.Collections.Generic.IComparer<UnityEngine.UI.Dropdown.OptionData>)ToLua.ToObject(L, 4);
				// Sorts count items starting at index with the comparer; Sort(2, 3, cmp) orders
				// indices 2 to 4 and leaves the rest untouched.
				obj.Sort(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>.Sort");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes a new array with the list's element references in index order; later list changes do
	/// not affect the array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToArray(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			UnityEngine.UI.Dropdown.OptionData[] o = obj.ToArray();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Asks the List to shrink Capacity toward Count; the List skips the shrink when it already
	/// uses most of its capacity, so Capacity may stay above Count.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrimExcess(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			obj.TrimExcess();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes true only if every element satisfies the predicate; an empty list gives true without
	/// calling it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrueForAll(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			System.Predicate<UnityEngine.UI.Dropdown.OptionData> arg0 = null;
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Predicate<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Predicate<UnityEngine.UI.Dropdown.OptionData>), func) as System.Predicate<UnityEngine.UI.Dropdown.OptionData>;
			}

			bool o = obj.TrueForAll(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Element read, also bound to .geti; the index is zero-based as in C#, so Lua code counting
	/// from 1 would skip the first element and fail on the last.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.UI.Dropdown.OptionData o = obj[arg0];
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Element write, also bound to .seti; it replaces an existing slot and never appends.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.UI.Dropdown.OptionData arg1 = (UnityEngine.UI.Dropdown.OptionData)LuaInterface.ToLua.CheckObject(L, 3, typeof(UnityEngine.UI.Dropdown.OptionData));
			obj[arg0] = arg1;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Property getter. o is declared outside the try so the catch can tell a nil receiver apart
	/// from other failures.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Capacity(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check, so a nil receiver becomes null and fails on the
			// property read, while a value of the wrong type fails on the cast.
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)o;
			int ret = obj.Capacity;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null o gives a clear nil-index message; otherwise the exception's own message is
			// passed on, for example an invalid cast.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Read-only Count getter with the same nil handling as the Capacity getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)o;
			int ret = obj.Count;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets how many elements the list can hold before it reallocates; the new value is read from
	/// slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Capacity(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData> obj = (System.Collections.Generic.List<UnityEngine.UI.Dropdown.OptionData>)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// A value below Count makes the List throw, which the catch reports; capacity 2 on a
			// three-item list fails and the list stays as it was.
			obj.Capacity = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}
}
