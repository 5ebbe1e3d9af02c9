using App.Layout;
using App.Rendering;
using UnityEngine;

// The class the engine starts: settings for the server address, Start (game state, the one
// PacketHandler, the session, the play screen), Update (server messages, then the screen's update
// and keys) and OnGUI (the screen, then any open panel and message dialog, painted onto a Canvas).
public class Main : MonoBehaviour
{
	public string Host = "127.0.0.1";
	public int Port = 14000;
	public PacketHandler Handler;
	public Session Session = new Session();
	public Canvas Canvas;

	public void Start()
	{
		Game.pye();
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
		Sea.byo++;
		Sea.byi = Sea.qwm();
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
		// An open message dialog: a plain box with its text, its buttons under it.
		if (Sea.DialogText != null)
		{
			int top = GridMetrics.frq / 3;
			TerrainBuilder.DrawFrameOutline(Canvas, 20, top, GridMetrics.frp - 40, 80, 1);
			Hasher.fmc.fnu(Canvas, Sea.DialogText, GridMetrics.frr, top + 10, 2);
			for (int i = 0; i < Sea.DialogButtons.gcu(); i++)
			{
				((Button)Sea.DialogButtons.gcu(i)).Paint(Canvas, 30 + i * 80, top + 50);
			}
		}
	}

	// The open panel is Sea.bzs while it is the active one (Sea.byy), as the handlers test it; it shows its selected tab.
	private static ShopView OpenTab() => Sea.bzs != null && Sea.byy == Sea.bzs ? (ShopView)Sea.bzs.Tabs.ElementAt(Sea.bzs.SelectedIndex) : null;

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
