using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[Collection("Network")]
public class NetworkTests
{
	private static TcpListener Listen()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		return listener;
	}

	private static int Port(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

	private static PacketReader Next(Session session)
	{
		for (int i = 0; i < 500; i++)
		{
			if (session.Messages.TryDequeue(out PacketReader message)) return message;
			Thread.Sleep(10);
		}
		throw new TimeoutException();
	}

	[Fact]
	public void SessionQueuesEachServerMessageWithItsCommandAndPayload()
	{
		var listener = Listen();
		var session = new Session();
		try
		{
			session.Connect("127.0.0.1", Port(listener));
			using TcpClient server = listener.AcceptTcpClient();
			// Two messages in one write: the reader must split them by the length field.
			server.GetStream().Write(new byte[] { 12, 0, 3, 0, 1, 0xFF, 0xF6, 0, 0 });
			PacketReader first = Next(session);
			Assert.Equal(12, first.Command);
			Assert.Equal(1, first.ReadShort());
			Assert.Equal(-1, first.ReadSByte());
			Assert.Equal(0, first.Available());
			PacketReader second = Next(session);
			Assert.Equal(-10, second.Command);
			Assert.Empty(second.Data);
		}
		finally
		{
			session.Close();
			listener.Stop();
			PacketWriter.Instance().Transport = null;
		}
	}

	[Fact]
	public void SessionEndsWhenTheServerCloses()
	{
		var listener = Listen();
		var session = new Session();
		try
		{
			session.Connect("127.0.0.1", Port(listener));
			TcpClient server = listener.AcceptTcpClient();
			// A message cut off in the middle of its payload is not queued.
			server.GetStream().Write(new byte[] { 5, 0, 4, 1 });
			server.Close();
			for (int i = 0; i < 500 && session.Connected; i++) Thread.Sleep(10);
			Assert.False(session.Connected);
			Assert.True(session.Messages.IsEmpty);
		}
		finally
		{
			session.Close();
			listener.Stop();
			PacketWriter.Instance().Transport = null;
		}
	}

	[Fact]
	public void RequestWrittenByPacketWriterReachesTheServerInWireFormat()
	{
		var listener = Listen();
		var session = new Session();
		try
		{
			session.Connect("127.0.0.1", Port(listener));
			using TcpClient server = listener.AcceptTcpClient();
			PacketWriter.cny().cny(15);
			var received = new byte[4];
			server.GetStream().ReadExactly(received);
			Assert.Equal(new byte[] { 1, 0, 1, 15 }, received);
		}
		finally
		{
			session.Close();
			listener.Stop();
			PacketWriter.Instance().Transport = null;
		}
	}
}
