// Stand-in for tolua#'s Lua reference types (LuaInterface): LuaBaseRef, LuaFunction, LuaTable, LuaDelegate, LuaByteBuffer, EventObject, LuaMisc.
using System;
using System.Reflection;
using KLua = KeraLua.Lua;

namespace LuaInterface;

// A Lua value held in the registry. The same Lua value handed to C# twice gives the same object with
// its count raised; Dispose lowers the count and frees the registry slot at zero.
public class LuaBaseRef : IDisposable
{
    protected internal LuaState luaState;
    protected internal int reference;
    internal int count = 1;

    internal LuaBaseRef(LuaState state, int reference)
    {
        luaState = state;
        this.reference = reference;
    }

    public virtual void Dispose()
    {
        if (count <= 0 || --count > 0) return;
        luaState.ReleaseRef(reference);
        reference = -1;
    }

    internal void Push(KLua l)
    {
        if (reference > 0) l.RawGetInteger(KeraLua.LuaRegistry.Index, reference); else l.PushNil();
    }

    public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
    {
        if (ReferenceEquals(a, b)) return true;
        if (a is null || b is null) return false;
        return a.luaState == b.luaState && a.reference > 0 && a.reference == b.reference;
    }

    public static bool operator !=(LuaBaseRef a, LuaBaseRef b) => !(a == b);
    public override bool Equals(object o) => o is LuaBaseRef r && this == r;
    public override int GetHashCode() => reference;
}

public class LuaFunction : LuaBaseRef
{
    internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

    // Calls the function in protected mode; its results come back as ToLua.ToVarObject values.
    // A Lua error is thrown as LuaException (message with the Lua traceback).
    public object[] Call(params object[] args)
    {
        if (reference <= 0 || luaState?.lua == null) throw new LuaException("LuaFunction has been disposed");
        return luaState.CallRef(reference, args);
    }
}

public class LuaTable : LuaBaseRef
{
    internal LuaTable(LuaState state, int reference) : base(state, reference) { }
}

// Target of the delegates DelegateFactory makes from Lua functions (self: the table bound as first argument).
public class LuaDelegate
{
    public LuaFunction func;
    public LuaTable self;

    public LuaDelegate(LuaFunction func) { this.func = func; }
    public LuaDelegate(LuaFunction func, LuaTable self) { this.func = func; this.self = self; }
}

// Bytes that Lua sees as a string.
public class LuaByteBuffer
{
    public byte[] buffer;
    public LuaByteBuffer(byte[] buf) { buffer = buf; }
}

public enum EventOp { None, Add, Sub }

// What an event property reads as in Lua; `ev + f` / `ev - f` set op and func for the event's setter.
public class EventObject
{
    public EventOp op = EventOp.None;
    public LuaFunction func;
    public string name;

    public EventObject(string name) { this.name = name; }
    public override string ToString() => name;
}

public static class LuaMisc
{
    // The delegate behind a field-like event (its compiler-made backing field of the same name).
    public static Delegate GetEventHandler(object obj, Type t, string eventName)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        for (Type c = t; c != null; c = c.BaseType)
        {
            FieldInfo f = c.GetField(eventName, all | BindingFlags.DeclaredOnly);
            if (f != null) return f.GetValue(f.IsStatic ? null : obj) as Delegate;
        }
        return null;
    }
}
