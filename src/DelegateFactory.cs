using System;
using System.Linq;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Turns a Lua function into a delegate of the type a wrap asks for. The delegate's target is a
/// LuaDelegate (an event's -= finds its handler by that function); invoking it calls the function,
/// with the bound self table first, and gives back its first result as the delegate's return type.
/// </summary>
public static class DelegateFactory
{
    public static Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        return CreateDelegate(t, func, null);
    }

    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
        MethodInfo invoke = t.GetMethod("Invoke");
        Type[] types = invoke.GetParameters().Select(p => p.ParameterType).ToArray();
        string name = (invoke.ReturnType == typeof(void) ? "Call" : "Ret") + types.Length;
        if (invoke.ReturnType != typeof(void)) types = types.Append(invoke.ReturnType).ToArray();
        MethodInfo m = typeof(Handler).GetMethod(name);
        return Delegate.CreateDelegate(t, new Handler(func, self), types.Length == 0 ? m : m.MakeGenericMethod(types));
    }

    class Handler : LuaDelegate
    {
        public Handler(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call0() { Invoke(); }
        public void Call1<A>(A a) { Invoke(a); }
        public void Call2<A, B>(A a, B b) { Invoke(a, b); }
        public R Ret1<A, R>(A a) { return Return<R>(Invoke(a)); }
        public R Ret2<A, B, R>(A a, B b) { return Return<R>(Invoke(a, b)); }

        object[] Invoke(params object[] args)
        {
            return func.Call(self == null ? args : args.Prepend(self).ToArray());
        }

        static R Return<R>(object[] results)
        {
            object r = results.Length > 0 ? results[0] : null;
            return r is R v ? v : (R)Convert.ChangeType(r, typeof(R));
        }
    }
}
