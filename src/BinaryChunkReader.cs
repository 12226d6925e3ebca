using System;
using System.IO;

/// <summary>
/// Reads big-endian values from a binary reader.
/// </summary>
public sealed class BinaryChunkReader
{
    private BinaryReader reader;

    public BinaryChunkReader(BinaryReader reader)
    {
        this.reader = reader;
    }

    public short ReadInt16()
    {
        return BitConverter.ToInt16(ReadReversedBytes(2), 0);
    }

    public ushort ReadUInt16()
    {
        return BitConverter.ToUInt16(ReadReversedBytes(2), 0);
    }

    public uint ReadUInt32()
    {
        return BitConverter.ToUInt32(ReadReversedBytes(4), 0);
    }

    public int ReadInt32()
    {
        return BitConverter.ToInt32(ReadReversedBytes(4), 0);
    }

    /// <summary>
    /// Reads the given number of bytes and returns them in reverse order.
    /// </summary>
    public byte[] ReadReversedBytes(int count)
    {
        byte[] bytes = new byte[count];
        // Filling from the end reverses the bytes, so BitConverter on a little-endian host reads
        // them as big-endian. Example: bytes 01 02 read as UInt16 give 258.
        for (int i = count - 1; i >= 0; i--)
        {
            bytes[i] = reader.ReadByte();
        }
        return bytes;
    }

    public byte[] ReadBytes(int count)
    {
        return reader.ReadBytes(count);
    }

    public void Close()
    {
        reader.Close();
    }

    public Stream GetStream()
    {
        return reader.BaseStream;
    }
}
