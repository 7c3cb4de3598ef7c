/*
 * The typed AddEventListener, RemoveEventListener and Dispatch overloads all funnel into Add,
 * Remove and Send, which store every listener as a plain Delegate in one list per event id. Send
 * calls each one with DynamicInvoke. Dispatch arguments must therefore match the listener's
 * parameter count and types, or the call throws. Nothing checks that a listener's type matches the
 * Dispatch overload used for the same id.
 */
using System;
using System.Collections.Generic;
using LuaFramework;

namespace Engine
{
    /// <summary>
    /// The game's event bus: listeners are kept per event id and called in the order they were
    /// added, with the arguments of Dispatch. DispatchToLua hands an event to the Lua side.
    /// </summary>
    public static class GameDispatcher
    {
        /// <summary>
        /// A list stays in the map after its last listener is removed, so an id is never dropped
        /// once used.
        /// </summary>
        private static Dictionary<int, List<Delegate>> m_kListeners = new Dictionary<int, List<Delegate>>();

        private static void Add(int id, Delegate listener)
        {
            List<Delegate> list;
            if (!m_kListeners.TryGetValue(id, out list))
            {
                list = new List<Delegate>();
                m_kListeners[id] = list;
            }
            // Contains uses delegate equality (same method and target), so adding the same handler
            // twice keeps one entry.
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        private static void Remove(int id, Delegate listener)
        {
            List<Delegate> list;
            if (m_kListeners.TryGetValue(id, out list))
            {
                // Removing a listener that is not there, or from an unknown id, is a no-op.
                list.Remove(listener);
            }
        }

        private static void Send(int id, params object[] args)
        {
            List<Delegate> list;
            if (!m_kListeners.TryGetValue(id, out list))
            {
                return;
            }
            // A listener may add or remove listeners while the event is delivered.
            foreach (Delegate listener in list.ToArray())
            {
                // An exception in a listener arrives wrapped in a TargetInvocationException.
                // Nothing catches it, so the later listeners for that event are not called.
                listener.DynamicInvoke(args);
            }
        }

        public static void AddEventListener(int id, Action listener) { Add(id, listener); }
        public static void AddEventListener<T1>(int id, Action<T1> listener) { Add(id, listener); }
        public static void AddEventListener<T1, T2>(int id, Action<T1, T2> listener) { Add(id, listener); }
        public static void AddEventListener<T1, T2, T3>(int id, Action<T1, T2, T3> listener) { Add(id, listener); }
        public static void AddEventListener<T1, T2, T3, T4>(int id, Action<T1, T2, T3, T4> listener) { Add(id, listener); }

        public static void RemoveEventListener(int id, Action listener) { Remove(id, listener); }
        public static void RemoveEventListener<T1>(int id, Action<T1> listener) { Remove(id, listener); }
        public static void RemoveEventListener<T1, T2>(int id, Action<T1, T2> listener) { Remove(id, listener); }
        public static void RemoveEventListener<T1, T2, T3>(int id, Action<T1, T2, T3> listener) { Remove(id, listener); }
        public static void RemoveEventListener<T1, T2, T3, T4>(int id, Action<T1, T2, T3, T4> listener) { Remove(id, listener); }

        public static void Dispatch(int id) { Send(id); }
        public static void Dispatch<T1>(int id, T1 arg1) { Send(id, arg1); }
        public static void Dispatch<T1, T2>(int id, T1 arg1, T2 arg2) { Send(id, arg1, arg2); }
        public static void Dispatch<T1, T2, T3>(int id, T1 arg1, T2 arg2, T3 arg3) { Send(id, arg1, arg2, arg3); }
        public static void Dispatch<T1, T2, T3, T4>(int id, T1 arg1, T2 arg2, T3 arg3, T4 arg4) { Send(id, arg1, arg2, arg3, arg4); }

        /// <summary>
        /// Broadcasts the event to the Lua side's event table (Event.Brocast(id, ...)).
        /// </summary>
        public static void DispatchToLua(int id, params object[] args)
        {
            // The id goes first, then the arguments. For example, args {a, b} gives {id, a, b},
            // and null args give just {id}.
            object[] callArgs = new object[(args == null ? 0 : args.Length) + 1];
            callArgs[0] = id;
            if (args != null)
            {
                Array.Copy(args, 0, callArgs, 1, args.Length);
            }
            Util.CallMethod("Event", "Brocast", callArgs);
        }
    }
}
