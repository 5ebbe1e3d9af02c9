// Stand-in for the game server: listens on 127.0.0.1:PORT, sends the messages of a script file
// (one a line: command id, then typed values), prints every request the client sends, and exits
// when the client disconnects. Usage: GameServer PORT SCRIPT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class GameServer
{
	public static byte[] Message(string line)
	{
		string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		var payload = new MemoryStream();
		var writer = new BinaryWriter(payload);
		for (int i = 1; i < parts.Length; i++)
		{
			int colon = parts[i].IndexOf(':');
			string type = parts[i].Substring(0, colon), value = parts[i].Substring(colon + 1);
			switch (type)
			{
				case "sbyte": writer.Write((sbyte)int.Parse(value)); break;
				case "short": writer.Write(Swap(BitConverter.GetBytes(short.Parse(value)))); break;
				case "int": writer.Write(Swap(BitConverter.GetBytes(int.Parse(value)))); break;
				case "long": writer.Write(Swap(BitConverter.GetBytes(long.Parse(value)))); break;
				case "utf": byte[] text = Encoding.UTF8.GetBytes(value); writer.Write(Swap(BitConverter.GetBytes((ushort)text.Length))); writer.Write(text); break;
				case "bytes": writer.Write(Convert.FromHexString(value)); break;
				default: throw new FormatException("unknown type " + type + " in: " + line);
			}
		}
		byte[] body = payload.ToArray();
		var message = new byte[body.Length + 3];
		message[0] = (byte)(sbyte)int.Parse(parts[0]);
		message[1] = (byte)(body.Length >> 8);
		message[2] = (byte)body.Length;
		body.CopyTo(message, 3);
		return message;
	}

	private static byte[] Swap(byte[] bytes)
	{
		if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
		return bytes;
	}

	public static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.Error.WriteLine("usage: GameServer PORT SCRIPT");
			return 2;
		}
		var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1:" + args[0]);
		using TcpClient client = listener.AcceptTcpClient();
		listener.Stop();
		NetworkStream stream = client.GetStream();
		foreach (string line in File.ReadAllLines(args[1]))
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			stream.Write(Message(line));
			Console.WriteLine("sent " + line.Trim());
		}
		var head = new byte[3];
		try
		{
			while (true)
			{
				stream.ReadExactly(head);
				var payload = new byte[head[1] << 8 | head[2]];
				stream.ReadExactly(payload);
				Console.WriteLine("request " + (sbyte)head[0] + " " + Convert.ToHexString(payload).ToLowerInvariant());
			}
		}
		catch (EndOfStreamException)
		{
		}
		catch (IOException)
		{
		}
		Console.WriteLine("client disconnected");
		return 0;
	}
}
