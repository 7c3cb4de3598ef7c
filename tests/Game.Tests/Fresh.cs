using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// One test process starts the program many times; a real start begins with the game's statics as
/// they were first made. The first call notes every static field of the game's types (generic
/// instantiations too); later calls put them back, so singletons are made again and lists emptied.
/// </summary>
static class Fresh
{
    class Saved
    {
        public FieldInfo field;
        public object value;
        public object[] items;
        /// <summary>The fields of a game object the static held when noted (a static initializer's work).</summary>
        public List<Saved> members;
    }

    static List<Saved> saved;

    /// <summary>Notes the statics when the test assembly loads, before any test runs.</summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Note()
    {
        saved = Fields().Select(f => Save(f, null)).Where(s => s != null).ToList();
        // Reading a static runs its type's initializer, which may fill objects noted before it
        // (IzCommonEffectManager registers with the TickManager): their fields are noted last.
        Assembly game = typeof(LuaFramework.Main).Assembly;
        const BindingFlags own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (var s in saved.Where(s => s.value != null && s.value.GetType().Assembly == game))
        {
            var members = new List<Saved>();
            for (Type t = s.value.GetType(); t != null && t.Assembly == game; t = t.BaseType)
                members.AddRange(t.GetFields(own | BindingFlags.DeclaredOnly).Select(f => Save(f, s.value)).Where(m => m != null));
            s.members = members;
        }
    }

    public static void Restore()
    {
        foreach (var s in saved)
        {
            try
            {
                if (!s.field.IsInitOnly) s.field.SetValue(null, s.value);
                if (s.items != null) Refill(s.value, s.items);
                foreach (var m in s.members ?? new List<Saved>())
                {
                    m.field.SetValue(s.value, m.value);
                    if (m.items != null) Refill(m.value, m.items);
                }
            }
            catch (Exception) { }
        }
    }

    static IEnumerable<FieldInfo> Fields()
    {
        Assembly game = typeof(LuaFramework.Main).Assembly;
        var types = new HashSet<Type>(game.GetTypes().Where(t => !t.ContainsGenericParameters));
        // Closed generic types the game uses (Singleton<TickManager>, ...) are the module's type specs.
        Module module = game.ManifestModule;
        for (int i = 1; i < 100000; i++)
        {
            try
            {
                Type t = module.ResolveType(0x1B000000 | i);
                if (t.IsGenericType && !t.ContainsGenericParameters && t.Assembly == game) types.Add(t);
            }
            catch (ArgumentOutOfRangeException) { break; }
            catch (Exception) { }
        }
        foreach (Type t in types.ToList())
        {
            for (Type b = t.BaseType; b != null && b.Assembly == game; b = b.BaseType) types.Add(b);
        }
        // The lobby socket stays: its threads hold it, and Destruct (the code's own) resets it. Its
        // other statics (the heartbeat count) start afresh.
        const BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        return types.SelectMany(t => t.GetFields(flags)).Where(f => !f.IsLiteral && !f.FieldType.FullName.StartsWith("Engine.NetSocket"));
    }

    static Saved Save(FieldInfo f, object owner)
    {
        try
        {
            object value = f.GetValue(owner);
            object[] items = null;
            if (value is IDictionary d) items = d.Keys.Cast<object>().Select(k => (object)new DictionaryEntry(k, d[k])).ToArray();
            else if (value is IList l) items = l.Cast<object>().ToArray();
            else if (value is ICollection c && value.GetType().GetMethod("Clear", Type.EmptyTypes) != null && c.Count == 0) items = new object[0];
            return new Saved { field = f, value = value, items = items };
        }
        catch (Exception)
        {
            return null;
        }
    }

    static void Refill(object collection, object[] items)
    {
        if (collection is IDictionary d)
        {
            d.Clear();
            foreach (DictionaryEntry e in items) d[e.Key] = e.Value;
        }
        else if (collection is IList l && !l.IsFixedSize)
        {
            l.Clear();
            foreach (var item in items) l.Add(item);
        }
        else if (!(collection is IList))
        {
            collection.GetType().GetMethod("Clear", Type.EmptyTypes)?.Invoke(collection, null);
        }
    }
}
