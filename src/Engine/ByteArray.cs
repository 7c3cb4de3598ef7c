using System;
using System.Text;

namespace Engine
{
    /// <summary>
    /// One lobby packet, read and written at Postion in network byte order (big-endian), as the
    /// length head NetSocket.ParseMessage reads. Head: short length of what follows it, byte module,
    /// byte command; a sent packet has an int index after them (ProtoBase.write, WriteIndex).
    /// Strings are a short byte count and UTF-8 bytes.
    /// </summary>
    public class ByteArray : ILockedPoolElement
    {
        private byte[] m_kBuff = new byte[256];
        private int m_iLength = 0;
        private int m_iPostion = 0;

        public byte[] Buff
        {
            get { return m_kBuff; }
        }

        /// <summary>
        /// Bytes in the packet: written ones, or the whole received packet with its head.
        /// </summary>
        public int Length
        {
            get { return m_iLength; }
        }

        public int Postion
        {
            get { return m_iPostion; }
            set { m_iPostion = value; }
        }

        public void Reset()
        {
            m_iLength = 0;
            m_iPostion = 0;
        }

        /// <summary>
        /// Takes the packet at the start of buff: the head and packetSize bytes after it.
        /// </summary>
        public bool CreateFromSocketBuff(byte[] buff, short packetSize)
        {
            int size = packetSize + NetSocket.PackHeadSize;
            if (packetSize < 2 || size > buff.Length)
            {
                return false;
            }
            Reset();
            Ensure(size);
            Array.Copy(buff, 0, m_kBuff, 0, size);
            m_iLength = size;
            return true;
        }

        /// <summary>
        /// Fills the head before sending: the length of what follows it, and the packet index.
        /// </summary>
        public void WriteIndex(int index)
        {
            int pos = m_iPostion;
            m_iPostion = 0;
            WriteShort((short)(m_iLength - NetSocket.PackHeadSize));
            m_iPostion = NetSocket.PackHeadSize + 2;
            WriteInt(index);
            m_iPostion = pos;
        }

        private void Ensure(int size)
        {
            if (size > m_kBuff.Length)
            {
                Array.Resize(ref m_kBuff, Math.Max(size, m_kBuff.Length * 2));
            }
        }

        private void Put(int value, int count)
        {
            Ensure(m_iPostion + count);
            for (int i = count - 1; i >= 0; i--)
            {
                m_kBuff[m_iPostion++] = (byte)(value >> (i * 8));
            }
            m_iLength = Math.Max(m_iLength, m_iPostion);
        }

        private int Take(int count)
        {
            if (m_iPostion + count > m_iLength)
            {
                throw new System.IO.EndOfStreamException("ByteArray: read past the packet end");
            }
            int value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | m_kBuff[m_iPostion++];
            }
            return value;
        }

        public void WriteByte(sbyte value)
        {
            Put(value, 1);
        }

        public void WriteShort(short value)
        {
            Put(value, 2);
        }

        public void WriteInt(int value)
        {
            Put(value, 4);
        }

        public void WriteFloat(float value)
        {
            Put(BitConverter.SingleToInt32Bits(value), 4);
        }

        public void WriteString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            WriteShort((short)bytes.Length);
            Ensure(m_iPostion + bytes.Length);
            Array.Copy(bytes, 0, m_kBuff, m_iPostion, bytes.Length);
            m_iPostion += bytes.Length;
            m_iLength = Math.Max(m_iLength, m_iPostion);
        }

        public sbyte ReadByte()
        {
            return (sbyte)Take(1);
        }

        public byte ReadUByte()
        {
            return (byte)Take(1);
        }

        public short ReadShort()
        {
            return (short)Take(2);
        }

        public ushort ReadUShort()
        {
            return (ushort)Take(2);
        }

        public int ReadInt()
        {
            return Take(4);
        }

        public float ReadFloat()
        {
            return BitConverter.Int32BitsToSingle(Take(4));
        }

        public string ReadString()
        {
            int len = ReadUShort();
            if (m_iPostion + len > m_iLength)
            {
                throw new System.IO.EndOfStreamException("ByteArray: read past the packet end");
            }
            string value = Encoding.UTF8.GetString(m_kBuff, m_iPostion, len);
            m_iPostion += len;
            return value;
        }
    }
}
