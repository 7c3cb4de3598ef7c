// Stand-in for the sproto C# runtime's SprotoPack: the sproto zero-packing (pack/unpack) of 8-byte groups.
using System;
using System.IO;

namespace Sproto;

public class SprotoPack
{
    /// <summary>Packs the first <paramref name="len"/> bytes (all when 0), zero-padded to a multiple of 8.
    /// Each group becomes a bitmask byte plus its non-zero bytes; a fully non-zero group starts a raw run
    /// written as 0xff, N, then (N+1)*8 bytes.</summary>
    public byte[] pack(byte[] data, int len = 0)
    {
        if (len <= 0) len = data.Length;
        int groups = (len + 7) / 8;
        var src = new byte[groups * 8];
        Array.Copy(data, src, len);
        var outp = new MemoryStream(len + len / 8 + 8);
        for (int g = 0; g < groups;)
        {
            int at = g * 8;
            if (NonZero(src, at) == 8)
            {
                int run = 1;
                while (run < 256 && g + run < groups && NonZero(src, (g + run) * 8) >= 6) run++;
                outp.WriteByte(0xff);
                outp.WriteByte((byte)(run - 1));
                outp.Write(src, at, run * 8);
                g += run;
                continue;
            }
            int mask = 0;
            for (int i = 0; i < 8; i++) if (src[at + i] != 0) mask |= 1 << i;
            outp.WriteByte((byte)mask);
            for (int i = 0; i < 8; i++) if (src[at + i] != 0) outp.WriteByte(src[at + i]);
            g++;
        }
        return outp.ToArray();
    }

    /// <summary>Reverses <see cref="pack"/> on the first <paramref name="len"/> bytes (all when 0);
    /// the result's length is a multiple of 8.</summary>
    public byte[] unpack(byte[] data, int len = 0)
    {
        if (len <= 0) len = data.Length;
        var outp = new MemoryStream(len * 2);
        int p = 0;
        while (p < len)
        {
            int head = data[p++];
            if (head == 0xff)
            {
                if (p >= len) throw new InvalidDataException("sproto unpack: truncated 0xff run.");
                int n = (data[p++] + 1) * 8;
                if (p + n > len) throw new InvalidDataException("sproto unpack: truncated 0xff run.");
                outp.Write(data, p, n);
                p += n;
                continue;
            }
            for (int i = 0; i < 8; i++)
            {
                if ((head & (1 << i)) == 0) { outp.WriteByte(0); continue; }
                if (p >= len) throw new InvalidDataException("sproto unpack: truncated group.");
                outp.WriteByte(data[p++]);
            }
        }
        return outp.ToArray();
    }

    private static int NonZero(byte[] b, int at)
    {
        int n = 0;
        for (int i = 0; i < 8; i++) if (b[at + i] != 0) n++;
        return n;
    }
}
