using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

// Builds the client's requests in the wire format (command id as sbyte, big-endian ushort payload
// length, payload; numbers big-endian, strings as Java's writeUTF) and hands each to Transport.
public class PacketWriter
{
	private static PacketWriter instance;
	public Action<byte[]> Transport;

	public static PacketWriter Instance()
	{
		// Created on the first call.
		if (instance == null) instance = new PacketWriter();
		return instance;
	}

	public void Send(int command, params object[] values)
	{
		var payload = new MemoryStream();
		foreach (object value in values)
		{
			byte[] bytes;
			switch (value)
			{
				case sbyte v: bytes = new[] { (byte)v }; break;
				case byte v: bytes = new[] { v }; break;
				case bool v: bytes = new[] { (byte)(v ? 1 : 0) }; break;
				case short v: bytes = new[] { (byte)(v >> 8), (byte)v }; break;
				case int v: bytes = new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; break;
				// Written big-endian whatever the host byte order.
				case long v: bytes = BitConverter.GetBytes(v); if (BitConverter.IsLittleEndian) Array.Reverse(bytes); break;
				// The prefix counts UTF-8 bytes, not characters, so "é" writes 00 02 C3 A9.
				case string v: byte[] text = Encoding.UTF8.GetBytes(v); bytes = new byte[text.Length + 2]; bytes[0] = (byte)(text.Length >> 8); bytes[1] = (byte)text.Length; text.CopyTo(bytes, 2); break;
				case sbyte[] v: bytes = (byte[])(Array)v; break;
				// An unsupported type throws before anything reaches Transport.
				default: throw new ArgumentException("cannot write " + value);
			}
			payload.Write(bytes, 0, bytes.Length);
		}
		byte[] body = payload.ToArray();
		byte[] message = new byte[body.Length + 3];
		// Send(41, (short)5) gives 29 00 02 00 05: command byte, two-byte body length, body.
		message[0] = (byte)(sbyte)command;
		message[1] = (byte)(body.Length >> 8);
		message[2] = (byte)body.Length;
		body.CopyTo(message, 3);
		// With no Transport set, the message is dropped.
		Transport?.Invoke(message);
	}

	public void SendRequest(int type) => Send(1, type);
	public static short ckn;
	public static short cko;
	public static short ckp;
	public static short ckq;
	public static short cks;
	public static short cku = -1;
	public static short ckv;
	public static short ckw;
	public void SendDiceBoard(int a, int b) => Send(10, (sbyte)a, (sbyte)b);
	public static short ufc(string text) => -1;
	public void OpenMenu(int id) => Send(11, (short)id);
	public void Talk(int id) => Send(12, (short)id);
	public void SendTrade(int action, int playerId, sbyte index, int amount) => Send(30, (sbyte)action, playerId, index, amount);
	public void rmn() => Send(31);
	public void PayUpgrade(short item, int priceKind) => Send(40, item, (sbyte)priceKind);
	public void ConfirmSplit(short item) => Send(41, item);
}
