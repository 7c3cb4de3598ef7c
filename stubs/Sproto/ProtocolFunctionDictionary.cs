// Stand-in for the sproto C# runtime's ProtocolFunctionDictionary/ProtocolBase: RPC tag <-> protocol, request and response types.
using System;
using System.Collections.Generic;

namespace Sproto;

/// <summary>Base of the generated Protocol class; it registers its RPCs in <see cref="Protocol"/>.</summary>
public abstract class ProtocolBase
{
    public ProtocolFunctionDictionary Protocol { get; } = new ProtocolFunctionDictionary();
}

public class ProtocolFunctionDictionary
{
    /// <summary>Decodes a message of one type starting at the given offset.</summary>
    public delegate SprotoTypeBase typeFunc(byte[] data, int offset);

    /// <summary>A message type with its decoder; converts to the decoder.</summary>
    public readonly record struct Codec(Type Type, typeFunc Decode)
    {
        public static implicit operator typeFunc(Codec c) => c.Decode;
    }

    public class MetaInfo
    {
        public Type ProtocolType;
        internal Codec? Request;
        public Codec? Response;
    }

    private readonly Dictionary<int, MetaInfo> byTag = new();
    private readonly Dictionary<Type, int> tagOf = new();

    /// <summary>The tag of a protocol type registered with <see cref="SetProtocol{T}"/>.</summary>
    public int this[Type protocolType] =>
        tagOf.TryGetValue(protocolType, out int tag) ? tag : throw new KeyNotFoundException("sproto: no protocol " + protocolType);

    public MetaInfo this[int tag] =>
        byTag.TryGetValue(tag, out var m) ? m : throw new KeyNotFoundException("sproto: no protocol with tag " + tag);

    public void SetProtocol<T>(int tag)
    {
        Meta(tag).ProtocolType = typeof(T);
        tagOf[typeof(T)] = tag;
    }

    public void SetRequest<T>(int tag) where T : SprotoTypeBase, new() => Meta(tag).Request = Make<T>();

    public void SetResponse<T>(int tag) where T : SprotoTypeBase, new() => Meta(tag).Response = Make<T>();

    /// <summary>Decodes the request of protocol <paramref name="tag"/> at <paramref name="offset"/>; null when the protocol has no request type.</summary>
    public SprotoTypeBase GenRequest(int tag, byte[] data, int offset = 0)
    {
        Codec? req = this[tag].Request;
        return req.HasValue ? req.Value.Decode(data, offset) : null;
    }

    private MetaInfo Meta(int tag)
    {
        if (!byTag.TryGetValue(tag, out var m)) byTag[tag] = m = new MetaInfo();
        return m;
    }

    private static Codec Make<T>() where T : SprotoTypeBase, new() =>
        new(typeof(T), (data, offset) => { var o = new T(); o.init(data, offset); return o; });
}
