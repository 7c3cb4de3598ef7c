/*
 * Builds and parses binary messages over a MemoryStream. An instance either writes (parameterless
 * or null-data constructor) or reads a given byte array, because only one of writer and reader is
 * created. Integers and length-prefixed strings go through BinaryWriter/BinaryReader in
 * little-endian order, while floats, doubles and the WriteBytes length prefix are byte-reversed
 * first. Writers finish with ToBytes to get the encoded message. Readers must call the Read
 * methods in the order the fields were written, and after Close the read and write calls fail.
 */
using System.Text;
using System.IO;
using System;
using LuaInterface;

namespace LuaFramework {
    public class ByteBuffer {
        MemoryStream stream = null;
        BinaryWriter writer = null;
        BinaryReader reader = null;
        /// <summary>
        /// Holds the array given to the reading constructor so ReadUnShortString can decode all of
        /// it; it stays null in write mode.
        /// </summary>
        byte[] msgByte;
        /// <summary>
        /// Length used by ReadShortBytes and set only through SetLenBuffer; it defaults to 0, which
        /// makes ReadShortBytes return an empty array.
        /// </summary>
        ushort byteLen;

        public ByteBuffer() {
            stream = new MemoryStream();
            writer = new BinaryWriter(stream);
        }

        /// <summary>
        /// A non-null array gives a read-only buffer positioned at its start; null falls back to an
        /// empty write-only buffer, like the parameterless constructor.
        /// </summary>
        public ByteBuffer(byte[] data) {
            if (data != null) {
                stream = new MemoryStream(data);
                reader = new BinaryReader(stream);
                
                msgByte = data;
            } else {
                stream = new MemoryStream();
                writer = new BinaryWriter(stream);
            }
        }

        public void Close() {
            if (writer != null) writer.Close();
            if (reader != null) reader.Close();

            stream.Close();
            writer = null;
            reader = null;
            stream = null;

            msgByte = null;
        }

        public void WriteByte(byte v) {
            writer.Write(v);
        }

        public void WriteInt(int v) {
            writer.Write(v);
        }

        public void WriteShort(ushort v){
            writer.Write(v);
        }

        public void WriteLong(long v) {
            writer.Write(v);
        }

        public void WriteFloat(float v) {
            // On a little-endian host, reversing the bytes and letting BinaryWriter write the
            // reinterpreted float little-endian leaves the original value in big-endian order on
            // the stream; ReadFloat applies the same reversal.
            byte[] temp = BitConverter.GetBytes(v);
            Array.Reverse(temp);
            writer.Write(BitConverter.ToSingle(temp, 0));
        }

        public void WriteDouble(double v) {
            byte[] temp = BitConverter.GetBytes(v);
            Array.Reverse(temp);
            writer.Write(BitConverter.ToDouble(temp, 0));
        }

        public void WriteString(string v) {
            byte[] bytes = Encoding.UTF8.GetBytes(v);
            // The prefix is the UTF-8 byte count, not the character count, written little-endian;
            // the ushort cast keeps only the low 16 bits, so 70000 bytes would be announced as
            // 4464.
            writer.Write((ushort)bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// There is no length prefix, so the reader has to know where the text ends, as
        /// ReadUnShortString does by taking the whole message.
        /// </summary>
        public void WriteUnShortString(string v) {
            byte[] bytes = Encoding.UTF8.GetBytes(v);

            writer.Write(bytes);
        }

        public void WriteBytes(byte[] v) {
            // The two-byte length is reversed before writing, so on a little-endian host a 5-byte
            // array is prefixed with 00 05.
            byte[] bytes = BitConverter.GetBytes((ushort)v.Length);
            Array.Reverse(bytes);
            writer.Write(bytes);
            writer.Write(v);
        }

        public void WriteBuffer(LuaByteBuffer strBuffer) {
            WriteBytes(strBuffer.buffer);
        }
        public void WriteUnShortBytes(byte[] v)
        {
            writer.Write(v);
        }

        public void WriteUnShortBuffer(LuaByteBuffer strBuffer)
        {
            WriteUnShortBytes(strBuffer.buffer);
        }

        public byte ReadByte() {
            return reader.ReadByte();
        }

        public int ReadInt() {
            return (int)reader.ReadInt32();
        }

        public ushort ReadShort() {
            // Reads two bytes little-endian and reinterprets them as unsigned, so 05 00 gives 5
            // and FF FF gives 65535 rather than -1.
            return (ushort)reader.ReadInt16();
        }

        public long ReadLong() {
            return (long)reader.ReadInt64();
        }

        public float ReadFloat() {
            byte[] temp = BitConverter.GetBytes(reader.ReadSingle());
            Array.Reverse(temp);
            return BitConverter.ToSingle(temp, 0);
        }

        public double ReadDouble() {
            byte[] temp = BitConverter.GetBytes(reader.ReadDouble());
            Array.Reverse(temp);
            return BitConverter.ToDouble(temp, 0);
        }

        public string ReadString() {
            ushort len = ReadShort();
            byte[] bytes = new byte[len];
            bytes = reader.ReadBytes(len);
            return Encoding.UTF8.GetString(bytes);
        }

        public string ReadUnShortString() {
            // Decodes the entire original array, no matter how much has already been read.
            return Encoding.UTF8.GetString(msgByte);
        }

        public byte[] ReadBytes() {
            int len = ReadShort();
            return reader.ReadBytes(len);
        }

        public LuaByteBuffer ReadBuffer() {
            byte[] bytes = ReadBytes();
            return new LuaByteBuffer(bytes);
        }

        public byte[] ReadShortBytes() {
            // The count comes from SetLenBuffer, not from the stream, so it must be set before
            // this call.
            ushort len = byteLen;
            return reader.ReadBytes(len);
        }

        public LuaByteBuffer ReadShortBuffer() {
            byte[] bytes = ReadShortBytes();
            return new LuaByteBuffer(bytes);
        }
        public void SetLenBuffer(ushort len)
        {
            byteLen = len;
        }

        public byte[] ToBytes() {
            // Flushing first puts buffered writes into the stream; ToArray copies the whole stream
            // content regardless of the current position.
            writer.Flush();
            return stream.ToArray();
        }

        public void Flush() {
            writer.Flush();
        }
    }
}
