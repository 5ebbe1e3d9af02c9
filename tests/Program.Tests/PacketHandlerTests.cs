using System;
using System.Collections.Generic;
using System.IO;
using App.Rendering;
using Xunit;

[Collection("Handlers")]
public class PacketHandlerTests
{
	// A message payload in the reader's own format: PacketWriter's wire message without its 3-byte head.
	static PacketReader Msg(params object[] values)
	{
		byte[] wire = null;
		new PacketWriter { Transport = b => wire = b }.Send(0, values);
		// Drops the command byte and 2-byte length, so the reader gets command 0.
		return new PacketReader(0, wire[3..]);
	}

	static List<byte[]> CaptureRequests()
	{
		var sent = new List<byte[]>();
		// Each Send becomes one array in the list. Callers must set Transport back to null.
		PacketWriter.Instance().Transport = sent.Add;
		return sent;
	}

	[Fact]
	public void DataVersionsRequestStaleSetsAndLoadCurrentOnesFromStorage()
	{
		// A fresh folder per run means no earlier files count. It is deleted in finally.
		string folder = Path.Combine(Path.GetTempPath(), "handlers-" + Guid.NewGuid());
		Lookup.Folder = folder;
		Directory.CreateDirectory(folder);
		// This stored file is what EffectSender.Data[4] is loaded from.
		File.WriteAllBytes(Path.Combine(folder, TextTable.tce(TextTable.qlb)), new byte[] { 9, 8 });
		var sent = CaptureRequests();
		// These are the starting versions. They are static, so they are put back to 0 and -1
		// afterwards.
		PacketWriter.ckn = 1;
		PacketWriter.cku = 5;
		try
		{
			// The first version (3) is stale, the second (0) current; the image version 6 replaces 5.
			new PacketHandler().HandleEquipUpdate(Msg((short)3, (short)0, (short)0, (short)0, (short)0, (short)0, (short)0, (short)6, (short)0, (short)0));
			// Only the stale set is requested: command 1, length 4, int 15, the same bytes
			// SendRequest(15) writes.
			Assert.Single(sent);
			Assert.Equal(new byte[] { 1, 0, 4, 0, 0, 0, 15 }, sent[0]);
			Assert.Equal(new sbyte[] { 9, 8 }, EffectSender.Data[4]);
			Assert.Equal(6, PacketWriter.cku);
			// The store was wiped, then the new image version saved in it.
			Assert.Equal(new[] { TextTable.tce(TextTable.qmi) }, Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName));
			// The version is stored as a big-endian int, so 6 is 0 0 0 6.
			Assert.Equal(new sbyte[] { 0, 0, 0, 6 }, Lookup.vnv(TextTable.tce(TextTable.qmi)));
			Assert.True(Display.dos);
		}
		finally
		{
			PacketWriter.Instance().Transport = null;
			PacketWriter.ckn = 0;
			PacketWriter.cku = -1;
			EffectSender.Data[4] = null;
			Display.dos = false;
			Lookup.Folder = "storage";
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void FileTransferQueuesTheFile()
	{
		// Counted before the call, since the static counter carries over from other tests.
		int count = Client.jxz;
		new PacketHandler().HandleFileTransfer(Msg("map.dat", new sbyte[] { 1, 2, 3 }));
		var file = (FileData)Outbox.Files.ElementAt(Outbox.Files.Count() - 1);
		// Outbox is shared, so the queued file is cleared before any assert can fail.
		Outbox.Files.Clear();
		Assert.Equal(count + 1, Client.jxz);
		Assert.Equal("map.dat", file.Name);
		Assert.Equal(new sbyte[] { 1, 2, 3 }, file.Data);
	}

	[Fact]
	public void MonsterOutsideTheViewDiesAndOneInsideStays()
	{
		// Placed 50 px past GridMetrics.frp, outside the view, while near sits at x 20.
		var far = new Avatar(7, 1, "m", GridMetrics.frp + 50, 10) { BaseSpeed = 5 };
		var near = new Avatar(8, 1, "n", 20, 10) { BaseSpeed = 5 };
		Canvas.Actors.Add(far);
		Canvas.Actors.Add(near);
		try
		{
			var handler = new PacketHandler();
			handler.HandleDeath(Msg((short)7));
			handler.HandleDeath(Msg((short)8));
			// The one outside takes action state 4 and stops, while the one inside keeps speed 5.
			Assert.Equal(4, far.ActionState);
			Assert.Equal(0, far.BaseSpeed);
			Assert.NotEqual(4, near.ActionState);
			Assert.Equal(5, near.BaseSpeed);
		}
		finally
		{
			Canvas.Actors.Clear();
			Canvas.Effects.Clear();
		}
	}

	/// <summary>
	/// Shared by the two item-tab tests. The item's id is 42.
	/// </summary>
	static PacketReader ItemTabMessage() => Msg((sbyte)3, (short)1, (short)42, "sword", "sharp", (short)100, (sbyte)7, (sbyte)1, (sbyte)1, (sbyte)5, (short)20);

	[Fact]
	public void ItemTabIsBuiltFromTheListAndSelects()
	{
		try
		{
			var handler = new PacketHandler();
			handler.ApplyMapObjects(ItemTabMessage());
			// The tab panel becomes the active dialog and cannot be closed.
			Assert.Same(Sea.Panel, Sea.ActiveDialog);
			Assert.False(Sea.Panel.Closable);
			Assert.Same(Sea.ItemTab, Sea.Panel.Tabs.ElementAt(0));
			var item = (ItemData2)Sea.ItemTab.Items.ElementAt(0);
			Assert.Equal(("sword", "sharp", 42, 100, 1), (item.Name, item.Description, (int)item.ebi, item.Price, item.Highlight));
			// The special flag's option comes first, then the item's own (id 5, value 20).
			Assert.Equal(new[] { 5, 20, OptionColors.Normal }, item.Options.ElementAt(1));
			// Kind 4 with index 0 selects the first row.
			handler.ApplyMapObjects(Msg((sbyte)4, (short)0));
			Assert.Equal(0, Sea.ItemTab.selectedIndex);
		}
		finally
		{
			Sea.Panel = null;
			Sea.ItemTab = null;
			Sea.ActiveDialog = null;
		}
	}

	[Fact]
	public void ShopRefreshMarksTheBoughtItemWhileThePanelIsOpen()
	{
		try
		{
			var handler = new PacketHandler();
			handler.ApplyMapObjects(ItemTabMessage());
			handler.HandleBuyItemUpdate(Msg((short)42, (sbyte)2));
			Assert.Equal(2, ((ItemData2)Sea.ItemTab.Items.ElementAt(0)).BuyState);
		}
		finally
		{
			Sea.Panel = null;
			Sea.ItemTab = null;
			Sea.ActiveDialog = null;
		}
	}

	[Fact]
	public void MapDataSetsTheComboRowsOrClearsThem()
	{
		var handler = new PacketHandler();
		try
		{
			// A count of 2 is followed by two shorts. A count of 0 clears NeedsRedraw.
			handler.HandleMapData(Msg((sbyte)2, (short)5, (short)6));
			Assert.True(GridPainter.NeedsRedraw);
			Assert.Equal(new short[] { 5, 6 }, GameRegistry.guo);
			Assert.Equal(30, GridPainter.PendingRows);
			handler.HandleMapData(Msg((sbyte)0));
			Assert.False(GridPainter.NeedsRedraw);
		}
		finally
		{
			GameRegistry.guo = null;
			GridPainter.PendingRows = 0;
		}
	}

	[Fact]
	public void SplitPanelTakesTheItemItsMaterialsAndCosts()
	{
		GameRegistry.guc.Add(new ItemData2(3, 5, 11, 4, 2, 0));
		// Template 8 is keyed by its id as a string.
		ItemData2.edc["8"] = new ItemData2(7, 12, 8);
		try
		{
			// Item 5, one material (template 8, 3 of it), costs 10/20/30, mode 2.
			new PacketHandler().DispatchStorePacket(Msg((sbyte)0, (sbyte)4, (short)5, (sbyte)1, (short)8, (short)3, 10, 20, 30, (sbyte)2));
			// Slot 0 holds the item (5, count 1), and slot 5 holds the material with 3 needed.
			Assert.Equal((5, 1), (InventoryPanel.hyy[0].ebi, InventoryPanel.hyy[0].ebm));
			Assert.Equal((8, 12, 3), (InventoryPanel.hyy[5].ebi, InventoryPanel.hyy[5].ebj, InventoryPanel.hyy[5].ebm));
			Assert.Equal(new[] { 10, 20, 30 }, InventoryPanel.hzn.Costs);
			Assert.Equal(2, InventoryPanel.hzn.ActionItems.Count());
		}
		finally
		{
			GameRegistry.guc.Clear();
			ItemData2.edc.Clear();
			// Restored to an empty six-slot array, not null.
			InventoryPanel.hyy = new ItemData2[6];
			InventoryPanel.hzn = null;
		}
	}

	[Fact]
	public void MapChangeWaitsWhileAPanelIsOpenAndLandsAfterIt()
	{
		var handler = new PacketHandler();
		int map = Sea.Instance.MapId;
		try
		{
			// Any panel as the active dialog holds the map change back.
			Sea.ActiveDialog = new TabbedPanel(100, 0);
			handler.BeginSelection(Msg((short)12));
			Assert.Equal(map, Sea.Instance.MapId);
			handler.RunPending();
			Assert.Equal(map, Sea.Instance.MapId);
			// Once the play screen is the active input again, the kept change lands.
			Sea.bzf.Show();
			handler.RunPending();
			Assert.Equal(12, Sea.Instance.MapId);
		}
		finally
		{
			Sea.ActiveDialog = null;
			Sea.Instance.MapId = map;
		}
	}

	[Fact]
	public void ChatLineIsAppendedToItsChannelWithTheTimeOffset()
	{
		Sea.TimeOffset = 1200;
		var log = Sea.Chat.PublicLog;
		try
		{
			new PacketHandler().RouteServerCommand(Msg((sbyte)1, (short)4, (short)9, "ann", "hi", 5000L), 0);
			var line = (ChatLine)log.Lines.ElementAt(log.Lines.Count() - 1);
			// The stored time is server time minus TimeOffset: 5000 - 1200 = 3800.
			Assert.Equal(("ann", "hi", 3800L), (line.SenderName, line.Text, line.Time));
			Assert.Equal(0, Sea.Chat.PrivateLog.Lines.Count());
		}
		finally
		{
			Sea.TimeOffset = 0;
			// PublicLog is shared across tests, so its lines are cleared.
			log.Lines.Clear();
		}
	}

	[Fact]
	public void LoginAcceptedAsksForSelfAndClearsTheMap()
	{
		var sent = CaptureRequests();
		Canvas.Actors.Add(new Avatar());
		Entities.SelfIndex = 0;
		try
		{
			new PacketHandler().ResetWorldState(Msg());
			// The accepted login sends command 1 with int 3 and empties the actor list.
			Assert.Equal(new byte[] { 1, 0, 4, 0, 0, 0, 3 }, sent[0]);
			Assert.Equal(0, Canvas.Actors.Count());
		}
		finally
		{
			Entities.SelfIndex = -1;
			PacketWriter.Instance().Transport = null;
		}
	}

	[Fact]
	public void TruncatedMessageIsDroppedByTheHandlersCatch()
	{
		var avatar = new Avatar(3, 0, "a", 0, 0) { eoe = new short[] { 1 } };
		Canvas.Actors.Add(avatar);
		try
		{
			// Two entries announced, one sent: the new array stands, the missing read throws and is caught.
			new PacketHandler().HandleItemList(Msg((short)3, (sbyte)2, (short)44));
			// The new two-entry array replaces the old one before the failing read, and its
			// missing slot keeps the default 0.
			Assert.Equal(new short[] { 44, 0 }, avatar.eoe);
		}
		finally
		{
			Canvas.Actors.Clear();
		}
	}

	[Fact]
	public void QuestListOpensOneLayerHoldingEveryQuest()
	{
		// Layers is shared, so the count is compared with its size beforehand and the added layer
		// is removed after.
		int before = Sea.Layers.Count();
		new PacketHandler().ApplyQuestList(Msg((sbyte)2, (sbyte)0, "a", "b", (sbyte)1, (sbyte)3, (sbyte)0));
		Assert.Equal(before + 1, Sea.Layers.Count());
		var message = (Message)Sea.Layers.ElementAt(before);
		Assert.Equal(2, message.Quests.Count());
		Sea.Layers.RemoveAt(before);
	}
}
