// Stand-in for the sproto C# runtime's SprotoTypeSerialize: writes one struct in the sproto wire format.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sproto;

/// <summary>
/// Header: field count (uint16 LE), then one uint16 per field: odd = skip (v+1)/2 tags, even non-zero =
/// small value v/2-1 inline, 0 = value in the data part. Data part: per 0-field a uint32 LE size and content.
/// </summary>
public class SprotoTypeSerialize
{
    private readonly List<ushort> header = new();
    private readonly SprotoStream data = new(64);
    private SprotoStream target;
    private int lastTag;

    public void open(SprotoStream stream)
    {
        target = stream;
        header.Clear();
        data.Seek(0, SeekOrigin.Begin);
        lastTag = -1;
    }

    public void write_integer(long value, int tag)
    {
        if (value >= 0 && value < 0x7fff) { Field(tag, (int)(value + 1) * 2); return; }
        Field(tag, 0);
        bool small = value >= int.MinValue && value <= int.MaxValue;
        WriteInt32(small ? 4 : 8);
        if (small) WriteInt32((int)value); else WriteInt64(value);
    }

    public void write_integer(List<long> values, int tag)
    {
        Field(tag, 0);
        if (values == null || values.Count == 0) { WriteInt32(0); return; }
        int size = 4;
        foreach (long v in values) if (v < int.MinValue || v > int.MaxValue) { size = 8; break; }
        WriteInt32(1 + values.Count * size);
        data.WriteByte((byte)size);
        foreach (long v in values) if (size == 4) WriteInt32((int)v); else WriteInt64(v);
    }

    public void write_boolean(bool value, int tag) => Field(tag, value ? 4 : 2);

    public void write_string(string value, int tag)
    {
        Field(tag, 0);
        byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
        WriteInt32(bytes.Length);
        data.Write(bytes, 0, bytes.Length);
    }

    public void write_obj(SprotoTypeBase obj, int tag)
    {
        if (obj == null) throw new ArgumentNullException(nameof(obj), "sproto: cannot write a null struct for tag " + tag);
        Field(tag, 0);
        WriteObject(obj);
    }

    public void write_obj<T>(List<T> objs, int tag) where T : SprotoTypeBase
    {
        Field(tag, 0);
        int at = data.Position;
        WriteInt32(0);
        if (objs != null)
            foreach (T o in objs) WriteObject(o);
        BinaryPrimitives.WriteInt32LittleEndian(data.Buffer.AsSpan(at), data.Position - at - 4);
    }

    /// <summary>Writes header and data at the stream's position; returns the struct's size in bytes.</summary>
    public int close()
    {
        var head = new byte[2 + header.Count * 2];
        BinaryPrimitives.WriteUInt16LittleEndian(head, (ushort)header.Count);
        for (int i = 0; i < header.Count; i++) BinaryPrimitives.WriteUInt16LittleEndian(head.AsSpan(2 + i * 2), header[i]);
        target.Write(head, 0, head.Length);
        target.Write(data.Buffer, 0, data.Position);
        target = null;
        return head.Length + data.Position;
    }

    private void Field(int tag, int value)
    {
        if (tag <= lastTag) throw new InvalidOperationException($"sproto: tag {tag} written after tag {lastTag}");
        int gap = tag - lastTag - 1;
        if (gap > 0) header.Add((ushort)(gap * 2 - 1));
        header.Add((ushort)value);
        lastTag = tag;
    }

    private void WriteObject(SprotoTypeBase obj)
    {
        int at = data.Position;
        WriteInt32(0);
        int len = obj.encode(data);
        BinaryPrimitives.WriteInt32LittleEndian(data.Buffer.AsSpan(at), len);
    }

    private void WriteInt32(int v)
    {
        Span<byte> b = stackalloc byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(b, v);
        foreach (byte x in b) data.WriteByte(x);
    }

    private void WriteInt64(long v)
    {
        WriteInt32((int)v);
        WriteInt32((int)(v >> 32));
    }
}
