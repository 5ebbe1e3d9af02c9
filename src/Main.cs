using System.Collections.Generic;
using App.Layout;
using App.Rendering;
using UnityEngine;

// The class the engine starts: settings for the server address, Start (game state, the one
// PacketHandler, the session, the play screen), Update (server messages, then the screen's update
// and keys, a touch on an open window's button) and OnGUI (the screen, then any open panel, menu, layer,
// talk popup and message dialog, painted onto a Canvas).
public class Main : MonoBehaviour
{
	public string Host = "127.0.0.1";
	public int Port = 14000;
	public PacketHandler Handler;
	public Session Session = new Session();
	public Canvas Canvas;

	public void Start()
	{
		Game.Instance();
		Handler = new PacketHandler();
		Session.Connect(Host, Port);
		ChatController.GetInstance().Initialize();
		ChatController.GetInstance().switchToMe();
	}

	public void Update()
	{
		while (Session.Messages.TryDequeue(out PacketReader message))
		{
			Dispatch(Handler, message);
		}
		Handler.RunPending();
		Sea.Tick++;
		Sea.byi = Sea.CurrentTimeMillis();
		// A touch goes to the topmost window's buttons first: the message dialog, the talk popup, the layers newest first.
		Press(Sea.DialogButtons);
		Press(Sea.bzp.items);
		for (int i = Sea.Layers.Count() - 1; i >= 0; i--)
		{
			Press(Confirm((HudLayer)Sea.Layers.ElementAt(i)));
		}
		Game.Instance().CurrentScreen.update();
		// Keys go to the open panel's tab while it is the active one, else to the screen.
		ShopView tab = OpenTab();
		if (tab != null)
		{
			tab.update();
			tab.updatekey();
		}
		else
		{
			Game.Instance().CurrentScreen.updatekey();
		}
		// A key or touch lasts one frame, as the engine reports its release after it.
		System.Array.Clear(Sea.Keys);
		Sea.PointerDown = false;
	}

	public void OnGUI()
	{
		Canvas = new Canvas();
		Game.Instance().CurrentScreen.paint(Canvas);
		OpenTab()?.paint(Canvas);
		// The active panel, when it is one the handlers open, then any open menu, layer, talk popup and message dialog, each over the last.
		if (Sea.ActiveDialog is InventoryPanel panel)
		{
			var lines = new List<string>();
			foreach (ItemData2 item in InventoryPanel.hyy)
			{
				if (item != null) lines.Add(item.Name + " " + item.ebm);
			}
			lines.Add(string.Join(" ", panel.Costs));
			PaintWindow(panel.hzc, lines, null);
		}
		else if (Sea.ActiveDialog is StoreWindow store)
		{
			var lines = new List<string>();
			foreach (ItemData2 item in store.Items ?? new ItemData2[0]) lines.Add(item.Name);
			lines.Add(store.Result?.Name);
			PaintWindow(store.Title, lines, null);
		}
		else if (Sea.ActiveDialog is DialogBox dialog)
		{
			var lines = new List<string>(dialog.Lines) { string.Concat(dialog.Amount) };
			int top = PaintWindow(dialog.Speaker?.Name, lines, null);
			// Who accepted: a mark in the box's left or right top corner.
			if (dialog.LeftAccepted) Canvas.FillRect(24, top + 4, 8, 8);
			if (dialog.RightAccepted) Canvas.FillRect(GridMetrics.frp - 32, top + 4, 8, 8);
		}
		if (Sea.ActiveMenu != null)
		{
			PaintWindow(Sea.ActiveMenu.Title, new List<string>(Sea.ActiveMenu.Items ?? new string[0]), null);
		}
		for (int i = 0; i < Sea.Layers.Count(); i++)
		{
			HudLayer layer = (HudLayer)Sea.Layers.ElementAt(i);
			var lines = new List<string>(layer.Lines ?? new string[0]);
			lines.AddRange(layer.Options ?? new string[0]);
			if (layer is Message quests)
			{
				for (int q = 0; q < quests.Quests.Count(); q++) lines.Add(((QuestEntry)quests.Quests.ElementAt(q)).Lines?[0]);
			}
			PaintWindow(layer.Title, lines, Confirm(layer));
		}
		if (Sea.bzp.items != null)
		{
			PaintWindow(Sea.bzp.title, new List<string>(), Sea.bzp.items);
		}
		if (Sea.DialogText != null)
		{
			PaintWindow(Sea.DialogText, new List<string>(), Sea.DialogButtons);
		}
	}

	// An open window, plainly: a box with its title, its lines, then its buttons in a row. Each button keeps
	// where it was painted, which is where Press finds it.
	private int PaintWindow(string title, List<string> lines, EffectList buttons)
	{
		int top = GridMetrics.frq / 3;
		TerrainBuilder.DrawFrameOutline(Canvas, 20, top, GridMetrics.frp - 40, 80 + lines.Count * Sea.FontHeight, 1);
		Hasher.fmc.DrawText(Canvas, title, GridMetrics.frr, top + 10, 2);
		for (int i = 0; i < lines.Count; i++)
		{
			Hasher.fmc.DrawText(Canvas, lines[i], 30, top + 30 + i * Sea.FontHeight, 0);
		}
		for (int i = 0; buttons != null && i < buttons.Count(); i++)
		{
			Button button = (Button)buttons.ItemAt(i);
			button.xPos = 30 + i * 80;
			button.yPos = top + 50 + lines.Count * Sea.FontHeight;
			button.Paint(Canvas, button.xPos, button.yPos);
		}
		return top;
	}

	// A touch on a painted button calls its listener's perform; the buttons the handlers make have PacketHandler as listener.
	private static void Press(EffectList buttons)
	{
		for (int i = 0; Sea.PointerDown && buttons != null && i < buttons.Count(); i++)
		{
			Button button = (Button)buttons.ElementAt(i);
			button.UpdatePointer();
			if (button.isFocused && button.listener is PacketHandler handler)
			{
				Sea.PointerDown = false;
				handler.perform(button.action, button.param);
			}
		}
	}

	// A layer's confirm button as a row of buttons (a quest layer has none).
	private static EffectList Confirm(HudLayer layer)
	{
		EffectList buttons = new EffectList();
		if (layer.Confirm != null) buttons.Add(layer.Confirm);
		return buttons;
	}

	// The open panel is Sea.Panel while it is the active one (Sea.ActiveDialog), as the handlers test it; it shows its selected tab.
	private static ShopView OpenTab() => Sea.Panel != null && Sea.ActiveDialog == Sea.Panel ? (ShopView)Sea.Panel.Tabs.ElementAt(Sea.Panel.SelectedIndex) : null;

	public void KeyPressed(int key)
	{
		Sea.Keys[key] = true;
	}

	public void PointerPressed(int x, int y)
	{
		Sea.Touch(x, y);
	}

	// The server's command ids, numbered once here; the README lists the same table.
	public static void Dispatch(PacketHandler handler, PacketReader message)
	{
		switch (message.Command)
		{
			case 1: handler.HandleEquipUpdate(message); break;
			case 2: handler.HandleAreaEffect(message); break;
			case 3: handler.HandleItemList(message); break;
			case 4: handler.HandleByteData(message); break;
			case 5: handler.HandleEntityUpdate(message); break;
			case 6: handler.HandleDeath(message); break;
			case 7: handler.HandleChatMessage(message); break;
			case 8: handler.HandleSpawn(message); break;
			case 9: handler.HandleFileTransfer(message); break;
			case 10: handler.HandleLookup(message); break;
			case 11: handler.HandleMapData(message); break;
			case 12: handler.HandleBlob(message); break;
			case 13: handler.Dispatch(message); break;
			case 14: handler.HandleInventoryPacket(message); break;
			case 15: handler.DispatchStorePacket(message); break;
			case 16: handler.HandleStoreListPacket(message); break;
			case 17: handler.HandleSystemMessage(message); break;
			case 18: handler.HandleDialogPacket(message); break;
			case 19: handler.HandleBinaryDataPacket(message); break;
			case 20: handler.HandleStringListPacket(message); break;
			case 21: handler.HandleBuyItemUpdate(message); break;
			case 22: handler.HandleCounterPacket(message); break;
			case 23: handler.ApplyEntityData(message); break;
			case 24: handler.ResetWorldState(message); break;
			case 25: handler.HandleDialogUpdate(message); break;
			case 26: handler.SetEntityName(message); break;
			case 27: handler.AddInventoryItem(message); break;
			case 28: handler.OpenPanel(message); break;
			case 29: handler.SetPlayerFlags(message); break;
			case 30: handler.ApplyItemUpdate(message); break;
			case 31: handler.ApplySkillLevels(message); break;
			case 32: handler.RouteServerCommand(message, 0); break;
			case 33: handler.RouteServerCommand(message, 1); break;
			case 34: handler.ApplyMapObjects(message); break;
			case 35: handler.SetCharacterOptions(message); break;
			case 36: handler.OpenSession(message); break;
			case 37: handler.BeginSelection(message); break;
			case 38: handler.SetWeather(message); break;
			case 39: handler.ApplyQuestList(message); break;
			case 40: handler.ApplyEntityFlags(message); break;
		}
	}
}
