using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

// The network session: a TCP connection to the game server. Its reader thread queues each message
// (command id as sbyte, big-endian ushort payload length, payload) for the game thread, and Send
// writes the client's requests that PacketWriter builds in the same format.
public class Session
{
	public readonly ConcurrentQueue<PacketReader> Messages = new ConcurrentQueue<PacketReader>();
	public bool Connected;
	private TcpClient client;
	private NetworkStream stream;

	public void Connect(string host, int port)
	{
		client = new TcpClient();
		client.Connect(host, port);
		stream = client.GetStream();
		Connected = true;
		PacketWriter.Instance().Transport = Send;
		new Thread(ReadMessages) { IsBackground = true }.Start();
	}

	private void ReadMessages()
	{
		var head = new byte[3];
		try
		{
			while (true)
			{
				stream.ReadExactly(head);
				var payload = new byte[head[1] << 8 | head[2]];
				stream.ReadExactly(payload);
				Messages.Enqueue(new PacketReader((sbyte)head[0], payload));
			}
		}
		catch (IOException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
		Connected = false;
	}

	public void Send(byte[] message)
	{
		// A request to a server that has gone is dropped, as PacketWriter drops it without a transport.
		lock (this)
		{
			try
			{
				stream.Write(message, 0, message.Length);
			}
			catch (IOException)
			{
				Connected = false;
			}
		}
	}

	public void Close()
	{
		Connected = false;
		client?.Close();
	}
}
