// Stand-in for tolua#'s LuaState (LuaInterface): a KeraLua (Lua 5.4) VM with tolua-style module, class and enum tables and the C# object map.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface;

public class LuaState : IDisposable
{
    // Lua half of the binding. Every C# function reaches Lua through wrap(): a marker as first result
    // (LuaDLL.luaL_throw/toluaL_exception) becomes error() here, in Lua, never longjmp from C#.
    // A class table C is both the static table and the metatable of its instances: methods are raw
    // fields, properties go through C['.get']/C['.set'], integer keys through '.geti'/'.seti', and
    // misses walk C['.base'].
    const string Machinery = @"
local ERR, gc, tostr, eq, log = ...
local rawget, rawset, type, error, select, tostring, getmetatable, setmetatable =
      rawget, rawset, type, error, select, tostring, getmetatable, setmetatable
local function pass(...)
  if ... == ERR then error((select(2, ...)), 2) end
  return ...
end
local function wrap(cf) return function(...) return pass(cf(...)) end end
local function find(C, field, k)
  repeat
    local f = rawget(C, field)[k]
    if f then return f end
    C = rawget(C, '.base')
  until C == nil
end
local function findraw(C, k)
  repeat
    local f = rawget(C, k)
    if f ~= nil then return f end
    C = rawget(C, '.base')
  until C == nil
end
local function lookup(C, self, k)
  if type(k) == 'number' then
    local f = findraw(C, '.geti')
    if f then return f(self, k) end
    return nil
  end
  repeat
    local v = rawget(C, k)
    if v ~= nil then return v end
    local g = rawget(C, '.get')[k]
    if g then return g(self) end
    C = rawget(C, '.base')
  until C == nil
  return nil
end
local function assign(C, self, k, v, static)
  if type(k) == 'number' then
    local f = findraw(C, '.seti')
    if f then return f(self, k, v) end
  else
    local s = find(C, '.set', k)
    if s then return s(self, v) end
    if find(C, '.get', k) then error('property ' .. k .. ' is read-only', 2) end
  end
  if static then return rawset(C, k, v) end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local classmeta = {
  __index = function(C, k) return lookup(C, C, k) end,
  __newindex = function(C, k, v) return assign(C, C, k, v, true) end,
}
local function index(u, k) return lookup(getmetatable(u), u, k) end
local function newindex(u, k, v) return assign(getmetatable(u), u, k, v, false) end
tostr, eq, log = wrap(tostr), wrap(eq), wrap(log)
local function newclass()
  return setmetatable({ ['.get'] = {}, ['.set'] = {}, __index = index, __newindex = newindex,
    __gc = gc, __tostring = tostr, __eq = eq }, classmeta)
end
local function regfunc(T, name, cf) rawset(T, name, wrap(cf)) end
local function regvar(C, name, g, s)
  if g then rawget(C, '.get')[name] = wrap(g) end
  if s then rawget(C, '.set')[name] = wrap(s) end
end
local function bindthis(obj, g, s)
  g, s = wrap(g), s and wrap(s)
  return setmetatable({}, {
    __index = function(_, k) return g(obj, k) end,
    __newindex = function(_, k, v) if not s then error('indexer is read-only', 2) end return s(obj, k, v) end })
end
local function getpath(name)
  local v = _G
  for part in string.gmatch(name, '[^%.]+') do
    if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
    v = v[part]
  end
  return v
end
local function traceback(msg) return debug.traceback(tostring(msg), 2) end
print = function(...)
  local t = {}
  for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
  log(table.concat(t, '\t'))
end
return setmetatable({}, { __mode = 'v' }), {}, wrap, newclass, regfunc, regvar, bindthis, getpath, traceback
";

    const LuaRegistry Reg = LuaRegistry.Index;
    const int Magic = 0x7A1A0B0D;
    static readonly Dictionary<IntPtr, LuaState> states = new();
    static readonly List<LuaCSFunction> funcs = new();
    static readonly Dictionary<LuaCSFunction, int> funcIds = new();
    static readonly KeraLua.LuaFunction trampoline = Trampoline, collect = Collect;

    internal KLua lua;
    readonly IntPtr main;
    readonly Dictionary<int, object> objects = new();
    readonly Dictionary<object, int> backMap = new(new BackComparer());
    readonly Dictionary<Type, int> classRefs = new();
    readonly HashSet<Type> registered = new();
    readonly Dictionary<Type, int> metaCache = new();
    readonly Dictionary<int, LuaBaseRef> refMap = new();
    readonly Stack<int> modules = new();
    readonly int uboxRef, refsRef, globalsRef, newClassRef, regFuncRef, regVarRef, bindThisRef, getPathRef, tracebackRef;
    int nextId = 1, curClass;

    public LuaState()
    {
        lua = new KLua(true);
        main = lua.Handle;
        states[main] = this;
        if (lua.LoadBuffer(Encoding.UTF8.GetBytes(Machinery), "=tolua") != LuaStatus.OK) Fail(lua);
        lua.PushLightUserData(LuaDLL.ErrorMark);
        lua.PushCFunction(collect);
        PushCS(lua, ToLua.op_ToString);
        PushCS(lua, DefaultEq);
        PushCS(lua, LuaPrint);
        Protected(5, 9);
        tracebackRef = lua.Ref(Reg); getPathRef = lua.Ref(Reg); bindThisRef = lua.Ref(Reg);
        regVarRef = lua.Ref(Reg); regFuncRef = lua.Ref(Reg); newClassRef = lua.Ref(Reg);
        lua.Pop(1); // wrap
        refsRef = lua.Ref(Reg); uboxRef = lua.Ref(Reg);
        lua.PushGlobalTable();
        globalsRef = lua.Ref(Reg);
        ClassRef(typeof(object));
        curClass = ClassRef(typeof(EventObject));
        registered.Add(typeof(EventObject));
        RegFunction("__add", EventAdd);
        RegFunction("__sub", EventSub);
        curClass = 0;
    }

    public static LuaState Get(IntPtr L)
    {
        if (states.TryGetValue(L, out var s)) return s;
        var t = KLua.FromIntPtr(L)?.MainThread;
        return t != null && states.TryGetValue(t.Handle, out s) ? s : null;
    }

    /// <summary>
    /// An empty body in this stub, whose constructor does all the setup; in tolua# Start does
    /// further setup after construction and must be called before any script runs.
    /// </summary>
    public void Start() { }

    public void DoString(string chunk, string chunkName = "LuaState.DoString")
    {
        int top = lua.GetTop();
        lua.RawGetInteger(Reg, tracebackRef);
        if (lua.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK || lua.PCall(0, 0, top + 1) != LuaStatus.OK)
        {
            string msg = LuaDLL.ToUtf8(lua, -1);
            lua.SetTop(top);
            throw new LuaException(msg);
        }
        lua.SetTop(top);
    }

    public void DoFile(string fileName)
    {
        // Only the path as given and the path with .lua added are tried; tolua#'s DoFile finds the
        // file through LuaFileUtils and its search paths.
        string path = File.Exists(fileName) ? fileName : File.Exists(fileName + ".lua") ? fileName + ".lua" : null;
        if (path == null) throw new LuaException($"cannot open {fileName}");
        DoString(File.ReadAllText(path), "@" + path);
    }

    // The function at a global (dotted) path, or null when there is none.
    public LuaFunction GetFunction(string name, bool beLogMiss = true)
    {
        int top = lua.GetTop();
        lua.RawGetInteger(Reg, getPathRef);
        LuaDLL.PushUtf8(lua, name);
        LuaFunction f = null;
        if (lua.PCall(1, 1, 0) == LuaStatus.OK && lua.Type(-1) == LuaType.Function) f = (LuaFunction)GetRef(lua, -1, true);
        lua.SetTop(top);
        if (f == null && beLogMiss) UnityEngine.Debug.LogWarning($"Lua function {name} not exists");
        return f;
    }

    public void Dispose()
    {
        if (lua == null) return;
        lua.Close();
        states.Remove(main);
        lua = null;
        objects.Clear(); backMap.Clear(); refMap.Clear();
    }

    public void Close() => Dispose();

    public void DelayDispose(LuaBaseRef br) => br?.Dispose();

    // ---- registration (the generated *Wrap.Register calls and LuaBinder) ----

    public void BeginModule(string name)
    {
        if (name == null) { modules.Push(globalsRef); return; }
        lua.RawGetInteger(Reg, CurrentModule);
        LuaDLL.PushUtf8(lua, name);
        if (lua.RawGet(-2) != LuaType.Table)
        {
            lua.Pop(1);
            lua.NewTable();
            LuaDLL.PushUtf8(lua, name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }
        modules.Push(lua.Ref(Reg));
        lua.Pop(1);
    }

    public void EndModule()
    {
        int r = modules.Pop();
        if (r != globalsRef) lua.Unref(Reg, r);
    }

    public void BeginClass(Type t, Type baseType, string name = null)
    {
        int c = ClassRef(t);
        if (baseType != null && baseType != t)
        {
            lua.RawGetInteger(Reg, c);
            LuaDLL.PushUtf8(lua, ".base");
            lua.RawGetInteger(Reg, ClassRef(baseType));
            lua.RawSet(-3);
            lua.Pop(1);
        }
        registered.Add(t);
        metaCache.Clear();
        curClass = c;
        lua.RawGetInteger(Reg, CurrentModule);
        string n = name ?? t.Name;
        int tick = n.IndexOf('`');
        LuaDLL.PushUtf8(lua, tick >= 0 ? n.Substring(0, tick) : n);
        lua.RawGetInteger(Reg, c);
        lua.RawSet(-3);
        lua.Pop(1);
    }

    public void EndClass() => curClass = 0;
    public void BeginEnum(Type t) => BeginClass(t, null);
    public void EndEnum() => EndClass();

    public void RegFunction(string name, LuaCSFunction func)
    {
        lua.RawGetInteger(Reg, regFuncRef);
        lua.RawGetInteger(Reg, curClass != 0 ? curClass : CurrentModule);
        LuaDLL.PushUtf8(lua, name);
        PushCS(lua, func);
        Protected(3, 0);
    }

    public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
    {
        lua.RawGetInteger(Reg, regVarRef);
        lua.RawGetInteger(Reg, curClass);
        LuaDLL.PushUtf8(lua, name);
        if (get != null) PushCS(lua, get); else lua.PushNil();
        if (set != null) PushCS(lua, set); else lua.PushNil();
        Protected(4, 0);
    }

    public void RegConstant(string name, double d)
    {
        lua.RawGetInteger(Reg, curClass != 0 ? curClass : CurrentModule);
        LuaDLL.PushUtf8(lua, name);
        // Whole values under 9e15 are pushed as Lua 5.4 integers, so a constant 3 prints as 3 and
        // not 3.0; under tolua#'s LuaJIT every number, constants included, is a double.
        if (d == Math.Floor(d) && Math.Abs(d) < 9e15) lua.PushInteger((long)d); else lua.PushNumber(d);
        lua.RawSet(-3);
        lua.Pop(1);
    }

    // ---- machinery used by LuaDLL / ToLua / LuaBaseRef ----

    int CurrentModule => modules.Count > 0 ? modules.Peek() : globalsRef;

    static void Fail(KLua l)
    {
        string msg = LuaDLL.ToUtf8(l, -1);
        l.Pop(1);
        throw new LuaException(msg);
    }

    void Protected(int nargs, int nres)
    {
        if (lua.PCall(nargs, nres, 0) != LuaStatus.OK) Fail(lua);
    }

    static void PushCS(KLua l, LuaCSFunction fn)
    {
        if (!funcIds.TryGetValue(fn, out int id))
        {
            id = funcs.Count;
            funcs.Add(fn);
            funcIds[fn] = id;
        }
        l.PushInteger(id);
        l.PushCClosure(trampoline, 1);
    }

    static int Trampoline(IntPtr L)
    {
        var fn = funcs[(int)KLua.FromIntPtr(L).ToInteger(KLua.UpValueIndex(1))];
        try { return fn(L); }
        catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
    }

    static int Collect(IntPtr L)
    {
        try
        {
            var l = KLua.FromIntPtr(L);
            var st = Get(L);
            int id = UserId(l, 1);
            if (st != null && id != 0 && st.objects.Remove(id, out object o) && st.backMap.TryGetValue(o, out int b) && b == id)
                st.backMap.Remove(o);
        }
        catch (Exception) { }
        return 0;
    }

    static int DefaultEq(IntPtr L)
    {
        object a = ToLua.ToObject(L, 1), b = ToLua.ToObject(L, 2);
        LuaDLL.lua_pushboolean(L, a == null ? b == null : a.Equals(b));
        return 1;
    }

    static int LuaPrint(IntPtr L)
    {
        UnityEngine.Debug.Log(LuaDLL.ToUtf8(KLua.FromIntPtr(L), 1));
        return 0;
    }

    // ev + func / ev - func: the value a Lua `obj.Event = obj.Event + f` hands to the event's setter.
    static int EventAdd(IntPtr L) => EventOpFn(L, EventOp.Add);
    static int EventSub(IntPtr L) => EventOpFn(L, EventOp.Sub);
    static int EventOpFn(IntPtr L, EventOp op)
    {
        var ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
        ev.func = ToLua.CheckLuaFunction(L, 2);
        ev.op = op;
        ToLua.PushObject(L, ev);
        return 1;
    }

    int ClassRef(Type t)
    {
        if (classRefs.TryGetValue(t, out int r)) return r;
        lua.RawGetInteger(Reg, newClassRef);
        Protected(0, 1);
        return classRefs[t] = lua.Ref(Reg);
    }

    // The class table of the nearest registered type up the object's runtime type chain.
    int MetaRef(Type t)
    {
        if (metaCache.TryGetValue(t, out int r)) return r;
        r = classRefs[typeof(object)];
        for (Type c = t; c != null; c = c.BaseType)
            if (registered.Contains(c)) { r = classRefs[c]; break; }
        return metaCache[t] = r;
    }

    static int UserId(KLua l, int idx)
    {
        if (l.Type(idx) != LuaType.UserData) return 0;
        IntPtr p = l.ToUserData(idx);
        return Marshal.ReadInt32(p) == Magic ? Marshal.ReadInt32(p, 4) : 0;
    }

    internal object UserObject(KLua l, int idx)
    {
        int id = UserId(l, idx);
        return id != 0 && objects.TryGetValue(id, out object o) ? o : null;
    }

    // One userdata per live reference object (and per enum value); value types are boxed anew each push.
    internal void PushObject(KLua l, object o)
    {
        if (o == null || (o is UnityEngine.Object u && u == null)) { l.PushNil(); return; }
        bool track = !o.GetType().IsValueType || o is Enum;
        int id;
        if (track && backMap.TryGetValue(o, out id))
        {
            l.RawGetInteger(Reg, uboxRef);
            if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
            l.Pop(2);
        }
        IntPtr p = l.NewUserData(8);
        id = nextId++;
        Marshal.WriteInt32(p, Magic);
        Marshal.WriteInt32(p, 4, id);
        objects[id] = o;
        l.RawGetInteger(Reg, MetaRef(o.GetType()));
        l.SetMetaTable(-2);
        if (!track) return;
        backMap[o] = id;
        l.RawGetInteger(Reg, uboxRef);
        l.PushCopy(-2);
        l.RawSetInteger(-2, id);
        l.Pop(1);
    }

    // A LuaFunction/LuaTable for the value at idx; the same Lua value gives the same C# object (ref counted).
    internal LuaBaseRef GetRef(KLua l, int idx, bool function)
    {
        idx = l.AbsIndex(idx);
        l.RawGetInteger(Reg, refsRef);
        l.PushCopy(idx);
        if (l.RawGet(-2) == LuaType.Number && refMap.TryGetValue((int)l.ToInteger(-1), out var existing))
        {
            l.Pop(2);
            existing.count++;
            return existing;
        }
        l.Pop(1);
        l.PushCopy(idx);
        int r = l.Ref(Reg);
        l.PushCopy(idx);
        l.PushInteger(r);
        l.RawSet(-3);
        l.Pop(1);
        LuaBaseRef b = function ? new LuaFunction(this, r) : new LuaTable(this, r);
        refMap[r] = b;
        return b;
    }

    internal void ReleaseRef(int r)
    {
        if (lua == null) return;
        lua.RawGetInteger(Reg, refsRef);
        lua.RawGetInteger(Reg, r);
        lua.PushNil();
        lua.RawSet(-3);
        lua.Pop(1);
        lua.Unref(Reg, r);
        refMap.Remove(r);
    }

    internal object[] CallRef(int r, object[] args)
    {
        args ??= new object[] { null };
        int top = lua.GetTop();
        lua.CheckStack(args.Length + 4);
        lua.RawGetInteger(Reg, tracebackRef);
        lua.RawGetInteger(Reg, r);
        foreach (object a in args) ToLua.Push(main, a);
        if (lua.PCall(args.Length, -1, top + 1) != LuaStatus.OK)
        {
            string msg = LuaDLL.ToUtf8(lua, -1);
            lua.SetTop(top);
            throw new LuaException(msg);
        }
        var res = new object[lua.GetTop() - top - 1];
        for (int i = 0; i < res.Length; i++) res[i] = ToLua.ToVarObject(main, top + 2 + i);
        lua.SetTop(top);
        return res;
    }

    internal void BindThis(KLua l, LuaCSFunction get, LuaCSFunction set)
    {
        l.RawGetInteger(Reg, bindThisRef);
        l.Insert(-2);
        PushCS(l, get);
        if (set != null) PushCS(l, set); else l.PushNil();
        if (l.PCall(3, 1, 0) != LuaStatus.OK) Fail(l);
    }

    sealed class BackComparer : IEqualityComparer<object>
    {
        public new bool Equals(object a, object b) => a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
        public int GetHashCode(object o) => o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
    }
}
