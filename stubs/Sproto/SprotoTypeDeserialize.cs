// Stand-in for the sproto C# runtime's SprotoTypeDeserialize: reads one struct in the sproto wire format.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Sproto;

public class SprotoTypeDeserialize
{
    private byte[] buf;
    private int begin, fieldCount, fieldIndex, nextTag, dataPos;
    private int value, blockAt, blockLen;

    /// <summary>Encoded size of the struct read by init (header plus data part).</summary>
    internal int size { get; private set; }

    /// <summary>Reads the header at <paramref name="offset"/> and checks the data part's bounds.
    /// Fewer than 2 bytes left reads as an empty struct (packed messages end in zero padding).</summary>
    internal void init(byte[] data, int offset)
    {
        buf = data;
        begin = offset;
        fieldIndex = 0;
        nextTag = 0;
        if (offset + 2 > data.Length) { fieldCount = 0; dataPos = offset; size = 0; return; }
        fieldCount = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(offset));
        dataPos = offset + 2 + fieldCount * 2;
        if (dataPos > data.Length) throw new InvalidDataException("sproto: header beyond the end of the data");
        int p = dataPos;
        for (int i = 0; i < fieldCount; i++)
        {
            if (Field(i) != 0) continue;
            if (p + 4 > data.Length) throw new InvalidDataException("sproto: data size beyond the end of the data");
            long len = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(p));
            if (p + 4 + len > data.Length) throw new InvalidDataException("sproto: data beyond the end of the data");
            p += 4 + (int)len;
        }
        size = p - begin;
    }

    /// <summary>Moves to the next field and returns its tag, or -1 after the last one.</summary>
    public int read_tag()
    {
        while (fieldIndex < fieldCount)
        {
            int v = Field(fieldIndex++);
            if ((v & 1) != 0) { nextTag += (v + 1) / 2; continue; }
            value = v;
            if (v == 0)
            {
                blockLen = (int)BinaryPrimitives.ReadUInt32LittleEndian(buf.AsSpan(dataPos));
                blockAt = dataPos + 4;
                dataPos = blockAt + blockLen;
            }
            return nextTag++;
        }
        return -1;
    }

    public long read_integer()
    {
        if (value != 0) return value / 2 - 1;
        return blockLen switch
        {
            4 => BinaryPrimitives.ReadInt32LittleEndian(buf.AsSpan(blockAt)),
            8 => BinaryPrimitives.ReadInt64LittleEndian(buf.AsSpan(blockAt)),
            _ => throw new InvalidDataException("sproto: integer of " + blockLen + " bytes"),
        };
    }

    public List<long> read_integer_list()
    {
        Block();
        var list = new List<long>();
        if (blockLen == 0) return list;
        int size = buf[blockAt];
        if ((size != 4 && size != 8) || (blockLen - 1) % size != 0) throw new InvalidDataException("sproto: bad integer array");
        for (int p = blockAt + 1; p < blockAt + blockLen; p += size)
            list.Add(size == 4 ? BinaryPrimitives.ReadInt32LittleEndian(buf.AsSpan(p)) : BinaryPrimitives.ReadInt64LittleEndian(buf.AsSpan(p)));
        return list;
    }

    public bool read_boolean()
    {
        if (value == 0) throw new InvalidDataException("sproto: boolean not in the header");
        return value / 2 - 1 != 0;
    }

    public string read_string()
    {
        Block();
        return Encoding.UTF8.GetString(buf, blockAt, blockLen);
    }

    public T read_obj<T>() where T : SprotoTypeBase, new()
    {
        Block();
        var obj = new T();
        if (obj.init(buf, blockAt) > blockLen) throw new InvalidDataException("sproto: struct larger than its field");
        return obj;
    }

    public List<T> read_obj_list<T>() where T : SprotoTypeBase, new()
    {
        Block();
        var list = new List<T>();
        int end = blockAt + blockLen;
        for (int p = blockAt; p < end;)
        {
            if (p + 4 > end) throw new InvalidDataException("sproto: bad struct array");
            int len = (int)BinaryPrimitives.ReadUInt32LittleEndian(buf.AsSpan(p));
            if (len < 0 || p + 4 + len > end) throw new InvalidDataException("sproto: bad struct array");
            var obj = new T();
            obj.init(buf, p + 4);
            list.Add(obj);
            p += 4 + len;
        }
        return list;
    }

    /// <summary>Skips the current field; its data, if any, was already stepped over by read_tag.</summary>
    public void read_unknow_data() { }

    private int Field(int i) => BinaryPrimitives.ReadUInt16LittleEndian(buf.AsSpan(begin + 2 + i * 2));

    private void Block()
    {
        if (value != 0) throw new InvalidDataException("sproto: field has no data part");
    }
}
