
using System;
using System.Text;

// One server message: its command id and a positioned reader over its payload, read as Java's
// DataInputStream reads (big-endian numbers, UTF strings with an unsigned 2-byte length).
public class PacketReader
{
	public sbyte Command;
	public byte[] Data;
	public int Position;

	public PacketReader(sbyte command, byte[] data) { Command = command; Data = data; }
	public PacketReader Stream() => this;
	public int Available() => Data.Length - Position;
	private byte Next()
	{
		if (Position >= Data.Length) throw new System.IO.EndOfStreamException();
		return Data[Position++];
	}
	public sbyte ReadSByte() => (sbyte)Next();
	public short ReadShort() => (short)(Next() << 8 | Next());
	public int ReadUnsignedShort() => Next() << 8 | Next();
	public int ReadInt() => Next() << 24 | Next() << 16 | Next() << 8 | Next();
	public long ReadLong() => (long)ReadInt() << 32 | (uint)ReadInt();
	public string ReadUTF()
	{
		int length = ReadUnsignedShort();
		if (Position + length > Data.Length) throw new System.IO.EndOfStreamException();
		string text = Encoding.UTF8.GetString(Data, Position, length);
		Position += length;
		return text;
	}
	public void ReadFully(ref sbyte[] buffer)
	{
		for (int i = 0; i < buffer.Length; i++) buffer[i] = ReadSByte();
	}
}
