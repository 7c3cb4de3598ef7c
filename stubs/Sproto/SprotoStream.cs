// Stand-in for the sproto C# runtime's SprotoStream: a growable byte buffer with a read/write position.
using System;
using System.IO;

namespace Sproto;

public class SprotoStream
{
    private byte[] buffer;
    private int pos;

    public SprotoStream(int capacity)
    {
        buffer = new byte[Math.Max(capacity, 16)];
    }

    /// <summary>The whole backing array; its length is the stream's size.</summary>
    public byte[] Buffer => buffer;

    public int Position => pos;

    public byte this[int i] => buffer[i];

    public int Seek(int offset, SeekOrigin origin)
    {
        int target = origin switch
        {
            SeekOrigin.Begin => offset,
            SeekOrigin.Current => pos + offset,
            _ => buffer.Length + offset,
        };
        if (target < 0) throw new IOException("Seek before the start of the stream.");
        Expand(target);
        pos = target;
        return pos;
    }

    public void Write(byte[] data, int offset, int count)
    {
        Expand(pos + count);
        Array.Copy(data, offset, buffer, pos, count);
        pos += count;
    }

    public void WriteByte(byte b)
    {
        Expand(pos + 1);
        buffer[pos++] = b;
    }

    public int Read(byte[] data, int offset, int count)
    {
        int n = Math.Max(0, Math.Min(count, buffer.Length - pos));
        Array.Copy(buffer, pos, data, offset, n);
        pos += n;
        return n;
    }

    /// <summary>Moves the bytes from <paramref name="position"/> up to the current position
    /// <paramref name="up"/> bytes towards the start; the position moves with them.</summary>
    public void MoveUp(int position, int up)
    {
        if (up <= 0) return;
        if (up > position) throw new ArgumentOutOfRangeException(nameof(up));
        int count = pos - position;
        if (count > 0) Array.Copy(buffer, position, buffer, position - up, count);
        pos -= up;
    }

    private void Expand(int size)
    {
        if (size <= buffer.Length) return;
        int n = buffer.Length;
        while (n < size) n *= 2;
        Array.Resize(ref buffer, n);
    }
}
