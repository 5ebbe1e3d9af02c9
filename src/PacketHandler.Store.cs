/*
 * Decodes server messages for the split/upgrade panel, the store window, system notices, character
 * talk pages, string menus, shop buy-state updates and counters, and turns presses on the dialog
 * buttons it builds back into outgoing requests through perform. Each handler reads an action or
 * id first and then only the fields that case carries, in stream order, and swallows any
 * exception, so a short message can leave a panel partly filled. State shared between calls sits
 * in statics: LastReadValue carries the id read with a confirm dialog to perform, and
 * Avatar.egx/egy hold the talk pages that perform steps through.
 */
namespace App.Rendering
{
	public partial class PacketHandler : TerrainBuilder
	{
		/// <summary>
		/// Written by HandleInventoryPacket action 1 and read by perform cases 12 and 18, so a
		/// confirm button sends the id that arrived with its dialog.
		/// </summary>
		public static short LastReadValue;

		/// <summary>
		/// Replaced as a whole by each binary-data message; it holds every byte left in that
		/// message.
		/// </summary>
		public static sbyte[] payloadBuffer;

		// BeginSelection's deferred map change: the map id and the message kept until it can run.
		private int pendingState;
		private short pendingOpcode;
		private PacketReader currentPacket;
		private bool hasPending;

		// A map change waits while a panel or dialog is open instead of the play screen.
		private bool IsDeferred(short opcode) => Sea.ActiveDialog != null && Sea.ActiveDialog != Sea.bzf;

		/// <summary>
		/// Applies the map change by storing the opcode as the map id, then clears hasPending so
		/// RunPending does not apply it again on the next frame.
		/// </summary>
		private void DispatchCommand(PacketReader packet, short opcode)
		{
			Sea.Instance.MapId = opcode;
			hasPending = false;
		}

		// The deferred map change runs once the play screen is the active input again (Main.Update asks each frame).
		public void RunPending()
		{
			if (hasPending && !IsDeferred(pendingOpcode))
			{
				DispatchCommand(currentPacket, pendingOpcode);
			}
		}

		// The split screen's messages are the split/join panel's (kind 18).

		// The callback of the buttons these handlers make (their listener is this handler): 1 closes the
		// dialog, 12 pays the upgrade read last with price kind param, 18 confirms the split, 3 turns
		// the talk page of character param.
		public void perform(int action, int param)
		{
			switch (action)
			{
				case 1:
					Sea.CloseDialog();
					break;
				case 12:
					PacketWriter.Instance().PayUpgrade(LastReadValue, param);
					Sea.CloseDialog();
					break;
				case 18:
					PacketWriter.Instance().ConfirmSplit(LastReadValue);
					Sea.CloseDialog();
					break;
				case 3:
					// The index moves forward before the bounds check: with three pages (0 to 2),
					// page 0 is shown first, two presses show pages 1 and 2, and the third press
					// makes egy 3, equal to Length, so the menu is cleared instead.
					Avatar.egy++;
					if (Avatar.egy < Avatar.egx.Length)
					{
						Sea.bzp.fko(Sea.bzp.items, Avatar.egx[Avatar.egy], param, 2, true, 2, false);
					}
					else
					{
						Sea.bzp.ShowMenu(null, 0, null);
					}
					break;
			}
		}

		public void HandleInventoryPacket(PacketReader reader)
		{
			try
			{
				sbyte action = reader.Stream().ReadSByte();
				Logger.Log(TextTable.tce(TextTable.qms) + action);
				// Every action except 7 writes into the shared panel, so one is created on demand;
				// action 7 always builds a fresh panel and shows it, dropping the earlier one.
				if (action != 7 && InventoryPanel.hzn == null)
				{
					InventoryPanel.hzn = new InventoryPanel((sbyte)18, -1);
				}
				if (action == 0)
				{
					string message = reader.Stream().ReadUTF();
					Sea.ShowMessage(message);
				}
				else if (action == 7)
				{
					InventoryPanel.hzn = new InventoryPanel((sbyte)18, -1);
					InventoryPanel.hzn.Show(Sea.bzf);
				}
				else if (action == 4)
				{
					short itemId = reader.Stream().ReadShort();
					ItemData2 baseItem = ItemData2.eed(3, itemId, GameRegistry.guc);
					if (baseItem != null)
					{
						InventoryPanel.hyy[0] = new ItemData2(3, baseItem.ebi, baseItem.ebj, 1, baseItem.ecx, baseItem.ebw);
					}
					sbyte count = reader.Stream().ReadSByte();
					// Materials fill hyy from its end backwards: with count 2 and six slots, i=1
					// writes slot 5 and i=2 slot 4. Both shorts are read even when the template is
					// missing, which keeps the stream aligned, but that slot keeps whatever it
					// held before.
					for (int i = 1; i <= count; i += 1)
					{
						short templateId = reader.Stream().ReadShort();
						short quantity = reader.Stream().ReadShort();
						// The template table is keyed by the id as a decimal string, so id 42
						// looks up "42".
						ItemTemplate template = (ItemTemplate)ItemData2.edc.gdb(string.Empty + templateId);
						if (template != null)
						{
							ItemData2 item = new ItemData2(7, template.ebj, templateId);
							item.ebm = quantity;
							InventoryPanel.hyy[InventoryPanel.hyy.Length - i] = item;
						}
					}
					// hzy and hzz are zeroed here because actions 6 and 5 set them later, one at a
					// time, from their own messages.
					int first = reader.Stream().ReadInt();
					int second = reader.Stream().ReadInt();
					int third = reader.Stream().ReadInt();
					sbyte mode = reader.Stream().ReadSByte();
					InventoryPanel.hzn.iaj = (int)mode;
					InventoryPanel.hzn.hzy = 0;
					InventoryPanel.hzn.hzz = 0;
					InventoryPanel.hzn.ian((int)mode, first, second, third);
					InventoryPanel.hzn.getMenuActionItem();
				}
				else if (action == 1)
				{
					string text = reader.Stream().ReadUTF();
					// Button 18 goes to perform, which sends ConfirmSplit with this id; button 1
					// only closes the dialog.
					LastReadValue = reader.Stream().ReadShort();
					EffectList list = new EffectList();
					Button value = new Button(StringTable.Text066, 18, 0, this);
					list.Add(value);
					Button value2 = new Button(StringTable.Text005, 1, 0, this);
					list.Add(value2);
					Sea.ShowDialog(text, list, false);
				}
				else if (action == 2)
				{
					// Actions 2 and 3 both store the text in hzc and differ only in hzd, which
					// they set to 1 and 2.
					string text = reader.Stream().ReadUTF();
					InventoryPanel.hzn.hzc = text;
					InventoryPanel.hzn.hzd = 1;
				}
				else if (action == 3)
				{
					string text = reader.Stream().ReadUTF();
					InventoryPanel.hzn.hzc = text;
					InventoryPanel.hzn.hzd = 2;
				}
				else if (action == 5)
				{
					// Actions 5, 6 and 14 fill slots 1, 2 and 3. Every field is read before the
					// hasItem branch, so the message has the same layout whether or not the slot
					// is cleared.
					sbyte hasItem = reader.Stream().ReadSByte();
					short itemId = reader.Stream().ReadShort();
					sbyte amount = reader.Stream().ReadSByte();
					if (hasItem == 0)
					{
						InventoryPanel.hyy[1] = null;
						InventoryPanel.hzw = 1;
					}
					else
					{
						ItemData2 baseItem = ItemData2.eed(7, itemId, GameRegistry.guc);
						if (baseItem != null)
						{
							ItemData2 item = new ItemData2(7, baseItem.ebi, baseItem.ebj, 1, baseItem.ecx, baseItem.ebw);
							item.ebm = amount;
							InventoryPanel.hyy[1] = item;
						}
					}
					InventoryPanel.hzn.hzz = reader.Stream().ReadSByte();
					InventoryPanel.hzn.getMenuActionItem();
				}
				else if (action == 6)
				{
					sbyte hasItem = reader.Stream().ReadSByte();
					short itemId = reader.Stream().ReadShort();
					sbyte amount = reader.Stream().ReadSByte();
					if (hasItem == 0)
					{
						InventoryPanel.hyy[2] = null;
					}
					else
					{
						ItemData2 baseItem = ItemData2.eed(7, itemId, GameRegistry.guc);
						if (baseItem != null)
						{
							ItemData2 value3 = new ItemData2(7, baseItem.ebi, baseItem.ebj, 1, baseItem.ecx, baseItem.ebw)
							{
								ebm = amount
							};
							InventoryPanel.hyy[2] = value3;
						}
					}
					InventoryPanel.hzn.hzy = reader.Stream().ReadSByte();
					InventoryPanel.hzn.getMenuActionItem();
					Logger.Log(TextTable.tce(TextTable.qmt) + InventoryPanel.hzn.hzy);
				}
				else
				{
					// Any other action code returns without reading further.
					if (action != 14)
					{
						return;
					}
					sbyte hasItem = reader.Stream().ReadSByte();
					short itemId = reader.Stream().ReadShort();
					if (hasItem == 0)
					{
						InventoryPanel.hyy[3] = null;
					}
					else
					{
						ItemData2 baseItem = ItemData2.eed(7, itemId, GameRegistry.guc);
						if (baseItem != null)
						{
							ItemData2 value4 = new ItemData2(7, baseItem.ebi, baseItem.ebj, 1, baseItem.ecx, baseItem.ebw);
							InventoryPanel.hyy[3] = value4;
						}
					}
					InventoryPanel.hzn.getMenuActionItem();
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Reads its own sub-kind byte before the chosen handler reads another, so a store message
		/// starts with two action bytes; sub-kinds other than 0 and 1 are ignored.
		/// </summary>
		public void DispatchStorePacket(PacketReader reader)
		{
			try
			{
				sbyte action = reader.Stream().ReadSByte();
				if (action == 0)
				{
					HandleInventoryPacket(reader);
					return;
				}
				if (action == 1)
				{
					HandleStoreListPacket(reader);
					return;
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleStoreListPacket(PacketReader reader)
		{
			try
			{
				sbyte action = reader.Stream().ReadSByte();
				if (action == 0)
				{
					string title = reader.Stream().ReadUTF();
					sbyte count = reader.Stream().ReadSByte();
					// A negative count makes the array allocation throw, and the catch below drops
					// the whole message.
					ItemData2[] array = new ItemData2[(int)count];
					for (int i = 0; i < count; i++)
					{
						// Each slot starts as an empty item, so entries that are not type 7 or
						// have no template stay as placeholders rather than null.
						array[i] = new ItemData2();
						short templateId = reader.Stream().ReadShort();
						sbyte itemType = reader.Stream().ReadSByte();
						short quantity = reader.Stream().ReadShort();
						ItemTemplate value = null;
						if (itemType == 7)
						{
							value = (ItemTemplate)ItemData2.edc.gdb(string.Empty + templateId);
						}
						if (value != null)
						{
							sbyte variant = value.ecx;
							if (itemType != 3)
							{
								variant = 5;
							}
							array[i] = new ItemData2(itemType, value.ebi, value.ebj, quantity, variant, value.ebw);
						}
					}
					// One store window is kept and reused across messages; it is created only when
					// first needed.
					if (StoreWindow.hwh == null)
					{
						StoreWindow.hwh = new StoreWindow();
					}
					StoreWindow.hwh.hwl(title, array);
					StoreWindow.hwh.Show(Sea.bzf);
					return;
				}
				if (action == 1)
				{
					// mode becomes 1 only for the type 7 item with template id 8. When no template
					// matches, the window is created but left unchanged.
					Sea.CloseDialog();
					sbyte mode = 0;
					string title = reader.Stream().ReadUTF();
					short templateId = reader.Stream().ReadShort();
					sbyte itemType = reader.Stream().ReadSByte();
					if (itemType == 7 && templateId == 8)
					{
						mode = 1;
					}
					short quantity = reader.Stream().ReadShort();
					ItemTemplate template = null;
					ItemData2 item = null;
					if (itemType == 7)
					{
						template = (ItemTemplate)ItemData2.edc.gdb(string.Empty + templateId);
					}
					if (template != null)
					{
						sbyte variant = template.ecx;
						if (itemType != 3)
						{
							variant = 5;
						}
						item = new ItemData2(itemType, template.ebi, template.ebj, quantity, variant, template.ebw);
					}
					if (StoreWindow.hwh == null)
					{
						StoreWindow.hwh = new StoreWindow();
					}
					if (item != null)
					{
						StoreWindow.hwh.hwl(item, mode);
						return;
					}
				}
				else if (action == 2)
				{
					string message = reader.Stream().ReadUTF();
					Sea.ShowMessage(message);
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleSystemMessage(PacketReader reader)
		{
			try
			{
				// The message string is read for every action. Action 0 shows it and records the
				// item id in ShopScreen.fao, also setting fap when the shop panel is active.
				// Action 1 first returns from that panel to the play screen, and action 2 only
				// shows the text. Any other action shows nothing.
				sbyte action = reader.Stream().ReadSByte();
				string message = reader.Stream().ReadUTF();
				if (action == 0)
				{
					Sea.ShowMessage(message);
					short itemId = reader.Stream().ReadShort();
					ShopScreen.fao = new ItemData2(4, -1, itemId);
					if (Sea.ActiveDialog == Sea.Panel)
					{
						ShopScreen.fap = true;
						return;
					}
				}
				else
				{
					if (action == 1)
					{
						if (Sea.ActiveDialog == Sea.Panel)
						{
							Sea.bzf.Show();
						}
						Sea.ShowMessage(message);
						return;
					}
					if (action == 2)
					{
						Sea.ShowMessage(message);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleDialogPacket(PacketReader reader)
		{
			try
			{
				// Avatars are looked up by id with kind 2. If none is found or it is hidden, the
				// text is not read and nothing changes.
				short avatarId = reader.Stream().ReadShort();
				Avatar avatar = Avatar.Find((int)avatarId, (sbyte)2);
				if (avatar != null && !avatar.Hidden)
				{
					string text = reader.Stream().ReadUTF();
					// The text is split into talk pages and page 0 is shown; its button sends
					// action 3 with the avatar id, which perform uses to turn to the next page.
					Avatar.egx = Hasher.Split(text, TextTable.tce(TextTable.qnd));
					Avatar.egy = 0;
					EffectList list = new EffectList();
					Button value = new Button(StringTable.Text011, 3, (int)avatarId, this);
					list.Add(value);
					Sea.bzp.fko(list, Avatar.egx[0], (int)avatarId, 2, true, 2, false);
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleBinaryDataPacket(PacketReader reader)
		{
			try
			{
				// The buffer is sized from the bytes still available, so it takes the rest of the
				// message after anything already read.
				payloadBuffer = new sbyte[reader.Stream().Available()];
				reader.Stream().ReadFully(ref payloadBuffer);
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleStringListPacket(PacketReader reader)
		{
			try
			{
				// The menu id and title come first, then count strings. The built menu is kept in
				// Sea.ActiveMenu.
				short dialogId = reader.Stream().ReadShort();
				string title = reader.Stream().ReadUTF();
				sbyte count = reader.Stream().ReadSByte();
				string[] array = new string[(int)count];
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = reader.Stream().ReadUTF();
				}
				Sea.ActiveMenu = Sea.ShowMenu(array, title, dialogId);
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleBuyItemUpdate(PacketReader reader)
		{
			try
			{
				short itemId = reader.Stream().ReadShort();
				sbyte state = reader.Stream().ReadSByte();
				// Updates apply only while the shop panel is active; every tab is cast to ShopView
				// and passed the item id and state.
				if (Sea.ActiveDialog == Sea.Panel)
				{
					for (int i = 0; i < Sea.Panel.Tabs.Count(); i++)
					{
						ShopView view = (ShopView)Sea.Panel.Tabs.ItemAt(i);
						view.updateBuyItem(itemId, state);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		public void HandleCounterPacket(PacketReader reader)
		{
			try
			{
				// Counter types map to fields in the order 0 to ezw, 1 to ezy, 2 to ezx and 3 to
				// ezz. For any other type the amount is still read but nothing is updated.
				sbyte counterType = reader.Stream().ReadSByte();
				int amount = reader.Stream().ReadInt();
				if (counterType == 0)
				{
					ShopView.ezw.ari(amount);
				}
				if (counterType == 1)
				{
					ShopView.ezy.ari(amount);
				}
				if (counterType == 2)
				{
					ShopView.ezx.ari(amount);
				}
				if (counterType == 3)
				{
					ShopView.ezz.ari(amount);
				}
			}
			catch (System.Exception)
			{
			}
		}
	}
}
