// Stand-in for Recast.Json (a renamed Json.NET): JsonConvert and its attributes, passed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Recast.Json;

public static class JsonConvert
{
    private static readonly JsonSerializerSettings Settings = new() { ContractResolver = new RecastContractResolver() };

    public static string SerializeObject(object value) => Newtonsoft.Json.JsonConvert.SerializeObject(value, Settings);

    public static T DeserializeObject<T>(string value) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value, Settings);
}

/// <summary>The member is neither written nor read.</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public sealed class JsonIgnoreAttribute : Attribute { }

/// <summary>The member is written and read even when it is not public.</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public sealed class JsonPropertyAttribute : Attribute { }

/// <summary>Newtonsoft's default contracts, with the Recast attributes honoured as Newtonsoft's own would be.</summary>
internal sealed class RecastContractResolver : DefaultContractResolver
{
    protected override List<MemberInfo> GetSerializableMembers(Type objectType)
    {
        var members = base.GetSerializableMembers(objectType);
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
            foreach (var m in t.GetFields(flags | BindingFlags.DeclaredOnly).Cast<MemberInfo>().Concat(t.GetProperties(flags | BindingFlags.DeclaredOnly)))
                if (m.IsDefined(typeof(JsonPropertyAttribute), true) && !members.Any(x => x.Name == m.Name && x.DeclaringType == m.DeclaringType))
                    members.Add(m);
        return members;
    }

    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        var property = base.CreateProperty(member, memberSerialization);
        if (member.IsDefined(typeof(JsonIgnoreAttribute), true)) property.Ignored = true;
        if (member.IsDefined(typeof(JsonPropertyAttribute), true))
        {
            property.Readable = member is FieldInfo || ((PropertyInfo)member).GetMethod != null;
            property.Writable = member is FieldInfo f ? !f.IsInitOnly : ((PropertyInfo)member).SetMethod != null;
        }
        return property;
    }
}
