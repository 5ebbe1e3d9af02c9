using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using App.Layout;
using App.Rendering;
using Xunit;

[Collection("Network")]
public class NetworkTests
{
	private static TcpListener Listen()
	{
		// Port 0 lets the system pick a free port, which Port reads back.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		return listener;
	}

	private static int Port(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

	private static PacketReader Next(Session session)
	{
		// The session fills Messages as it reads, so this polls 500 times 10 ms apart, about five
		// seconds, then throws.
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
			// The header is a signed command byte, then a big-endian 16-bit length. 12, 0 3
			// carries three bytes (short 1, sbyte -1), and 0xF6 is command -10 with length 0.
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
			// Instance() is shared across tests, so clearing Transport keeps later sends off this
			// closed socket.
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
			// Closing the server end is what ends the session, and the partial message stays
			// unqueued.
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
			// ReadExactly fails after five seconds instead of blocking if the request never comes.
			server.ReceiveTimeout = 5000;
			PacketWriter.Instance().SendRequest(15);
			var received = new byte[7];
			server.GetStream().ReadExactly(received);
			// Command 1, length 4, then 15 as a big-endian int.
			Assert.Equal(new byte[] { 1, 0, 4, 0, 0, 0, 15 }, received);
		}
		finally
		{
			session.Close();
			listener.Stop();
			PacketWriter.Instance().Transport = null;
		}
	}

	/// <summary>
	/// Start's connect completes against the listener's backlog, so accepting afterwards does not
	/// block forever.
	/// </summary>
	private static Main Started(TcpListener listener, out TcpClient server)
	{
		var main = new Main { Port = Port(listener) };
		main.Start();
		server = listener.AcceptTcpClient();
		return main;
	}

	/// <summary>
	/// Puts back every static a started game touches. The session is closed first, so nothing more
	/// arrives while they are reset.
	/// </summary>
	private static void Stop(Main main, TcpListener listener)
	{
		main.Session.Close();
		listener.Stop();
		PacketWriter.Instance().Transport = null;
		PacketHandler.payloadBuffer = null;
		Game.Instance().CurrentScreen = null;
		ChatController.ResetInstance();
		ChatController.Hud.czz = ChatController.cmd.czz = false;
		Sea.Tick = 0;
		Sea.byi = 0;
		Sea.CloseDialog();
		Sea.ActiveMenu = null;
		Sea.bzp = new DialogService();
		Sea.Layers.Clear();
		Sea.ActiveDialog = null;
		Canvas.Actors.Clear();
	}

	// Server messages in wire format, as the server stand-in writes them.
	private static void Send(TcpClient server, int command, params object[] values)
	{
		// This is a separate writer, not Instance(), so server messages go down the server end and
		// the session's transport is untouched.
		new PacketWriter { Transport = b => server.GetStream().Write(b) }.Send(command, values);
	}

	private static void Frame(Main main, int messages)
	{
		// Waits up to five seconds for at least this many queued messages, then runs one frame. A
		// shortfall is caught by the asserts that follow, not here.
		for (int i = 0; i < 500 && main.Session.Messages.Count < messages; i++) Thread.Sleep(10);
		main.Update();
		main.OnGUI();
	}

	[Fact]
	public void StartConnectsAndShowsThePlayScreen()
	{
		var listener = Listen();
		// Set before Start so the layout is built from it: 240 gives PanelWidth 240 and
		// ScreenWidth 120. It is put back to 480 afterwards.
		GridMetrics.frp = 240;
		Main main = Started(listener, out TcpClient server);
		try
		{
			Assert.True(main.Session.Connected);
			Assert.Same(ChatController.GetInstance(), Game.Instance().CurrentScreen);
			Assert.Equal(240, ShopView.PanelWidth);
			Assert.Equal(120, ChatController.ScreenWidth);
			Assert.Equal(320 - 39, ChatController.ContentHeight);
			main.Update();
			main.OnGUI();
			Assert.Contains(main.Canvas.Lines, line => line.StartsWith("Image hud/"));
		}
		finally
		{
			GridMetrics.frp = 480;
			server.Dispose();
			Stop(main, listener);
		}
	}

	[Fact]
	public void UpdateHandsEachServerMessageToItsHandler()
	{
		var listener = Listen();
		Main main = Started(listener, out TcpClient server);
		try
		{
			// 19: a raw data block; 99: no handler, dropped; 32: a public chat line.
			byte[] chat = { 0, 0, 7, 0, 3, 0, 3, 65, 110, 110, 0, 2, 104, 105, 0, 0, 0, 0, 0, 0, 19, 136 };
			// Message 32's header announces chat.Length (22) bytes that arrive in the next write,
			// so the reader must join a payload split across writes.
			server.GetStream().Write(new byte[] { 19, 0, 3, 10, 11, 12, 99, 0, 1, 5, 32, 0, (byte)chat.Length });
			server.GetStream().Write(chat);
			// 17: a system message shown in the message dialog.
			server.GetStream().Write(new byte[] { 17, 0, 5, 2, 0, 2, 111, 107 });
			// Four messages are queued (19, 99, 32, 17), and one Update hands them all out.
			Frame(main, 4);
			Assert.Contains("Text \"ok\" 240 116 anchor=2 font=fmc", main.Canvas.Lines);
			Assert.True(main.Session.Messages.IsEmpty);
			Assert.Equal(new sbyte[] { 10, 11, 12 }, PacketHandler.payloadBuffer);
			ChatLine line = (ChatLine)Sea.Chat.PublicLog.Lines.ElementAt(0);
			Assert.Equal("Ann", line.SenderName);
			Assert.Equal("hi", line.Text);
			// The chat payload ends in the 8-byte big-endian long 0x1388, which is 5000.
			Assert.Equal(5000, line.Time);
			Assert.Equal(1, Sea.Chat.PublicLog.Lines.Count());
			Assert.Equal(0, Sea.Chat.PrivateLog.Lines.Count());
		}
		finally
		{
			server.Dispose();
			Stop(main, listener);
		}
	}

	[Fact]
	public void WindowsTheServerOpensArePaintedOverTheScreen()
	{
		var listener = Listen();
		Main main = Started(listener, out TcpClient server);
		try
		{
			// A menu, the session layer, a quest list and a two-party dialog box (the active panel).
			Send(server, 20, (short)4, "Menu", (sbyte)2, "one", "two");
			Send(server, 36, (sbyte)0);
			Send(server, 39, (sbyte)1, (sbyte)0, "Find", "it", (sbyte)0);
			Send(server, 25, (sbyte)3, "Bob", (sbyte)1);
			Send(server, 25, (sbyte)6, "Hello");
			Frame(main, 5);
			foreach (string text in new[] { "Menu", "two", "Find", "Bob", "Hello" })
			{
				Assert.Contains(main.Canvas.Lines, line => line.StartsWith("Text \"" + text + "\""));
			}
			// The session layer's confirm button sits under its empty box.
			Assert.Contains("DrawRect 30 156 70 24 #866C4E", main.Canvas.Lines);
			// The item tab replaces the dialog box as the active panel: its rows, the bought one with its state.
			Send(server, 34, (sbyte)3, (short)2, (short)10, "Sword", "", (short)100, (sbyte)7, (sbyte)0, (sbyte)0, (short)11, "Shield", "", (short)50, (sbyte)7, (sbyte)0, (sbyte)0);
			Send(server, 21, (short)11, (sbyte)2);
			// Waits for messages 34 and 21.
			Frame(main, 2);
			Assert.DoesNotContain(main.Canvas.Lines, line => line.StartsWith("Text \"Bob\""));
			Assert.Contains(main.Canvas.Lines, line => line.StartsWith("Text \"Sword\" 4 24"));
			Assert.Contains(main.Canvas.Lines, line => line.StartsWith("Text \"2\"") && line.EndsWith("anchor=1 font=fmc"));
		}
		finally
		{
			server.Dispose();
			Stop(main, listener);
			// Stop does not reset these two, so they are cleared here.
			DialogBox.Current = null;
			Sea.Panel = null;
		}
	}

	[Fact]
	public void TouchingAPaintedButtonCallsItsHandler()
	{
		var listener = Listen();
		Main main = Started(listener, out TcpClient server);
		var npc = new Avatar(4, 2, "npc", 0, 0);
		try
		{
			server.ReceiveTimeout = 5000;
			// The upgrade dialog: price 500, no second price, item 9; its price button sits at 30,156.
			Send(server, 13, (sbyte)1, "Upgrade?", 500, (short)0, (short)9);
			Frame(main, 1);
			var received = new byte[3];
			// Showing the dialog sends command 31 with no payload. It is read off first so the
			// next read starts at the button's request.
			server.GetStream().ReadExactly(received);
			Assert.Equal(new byte[] { 31, 0, 0 }, received);
			// This point lies inside the price button at 30,156.
			main.PointerPressed(40, 160);
			Frame(main, 0);
			received = new byte[6];
			server.GetStream().ReadExactly(received);
			// Command 40, length 3: short 9 (the item), then sbyte 1.
			Assert.Equal(new byte[] { 40, 0, 3, 0, 9, 1 }, received);
			Assert.DoesNotContain(main.Canvas.Lines, line => line.StartsWith("Text \"Upgrade?\""));
			// The talk popup's button turns its pages, then closes it.
			Canvas.Actors.Add(npc);
			// The two pages are joined by a TextTable separator string.
			Send(server, 18, (short)4, "hello" + TextTable.tce(TextTable.qnd) + "world");
			Frame(main, 1);
			Assert.Contains(main.Canvas.Lines, line => line.StartsWith("Text \"hello\""));
			main.PointerPressed(40, 160);
			Frame(main, 0);
			Assert.Contains(main.Canvas.Lines, line => line.StartsWith("Text \"world\""));
			main.PointerPressed(40, 160);
			Frame(main, 0);
			Assert.DoesNotContain(main.Canvas.Lines, line => line.StartsWith("Text \"world\""));
		}
		finally
		{
			server.Dispose();
			Stop(main, listener);
			PacketHandler.LastReadValue = 0;
			InventoryPanel.hzn = null;
		}
	}
}
