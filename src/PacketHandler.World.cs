/*
 * Packet handlers for a partial PacketHandler class: each one reads its fields from
 * packet.Stream() in a fixed order and writes them into shared static state such as Avatar,
 * DialogBox, GridPainter, GameRegistry and Sea. Every handler except ResetWorldState wraps its
 * work in a try/catch that discards any exception, so a short or malformed packet stops the
 * handler and keeps whatever it had already applied. Some handlers depend on each other's state.
 * ApplyMapObjects builds Sea.Panel and Sea.ItemTab, ApplyEntityData refreshes that panel's tabs,
 * and BeginSelection stores a packet in pending fields for later dispatch.
 */
namespace App.Rendering
{
	using System;
	public partial class PacketHandler : TerrainBuilder
	{
		/// <summary>
		/// Replaces an avatar's part ids. The lookup uses both the id and the type byte, and the
		/// part list is a signed-byte count followed by that many shorts.
		/// </summary>
		public void ApplyEntityData(PacketReader packet)
		{
			{
				try
				{
					short avatarId = packet.Stream().ReadShort();
					sbyte avatarType = packet.Stream().ReadSByte();
					Avatar avatar = Avatar.Find(avatarId, avatarType);
					// When the avatar is unknown the handler returns before reading the part list,
					// so those bytes stay unread.
					if (avatar == null)
					{
						return;
					}
					sbyte partCount = packet.Stream().ReadSByte();
					// A negative count makes this allocation throw, and the catch then ends the
					// handler.
					short[] parts = new short[partCount];
					int partIndex;
					for (partIndex = 0; partIndex < parts.Length; partIndex += 1)
					{
						parts[partIndex] = packet.Stream().ReadShort();
					}
					avatar.PartIds = parts;
					// The parts reach the controller only when it exists and faces the same way as
					// the avatar. A null controller makes the condition false.
					if (avatar.Controller != null ? avatar.Controller.Facing == avatar.Facing : false)
					{
						avatar.Controller.SetParts(parts, avatar.CursorX2);
					}
					if (Sea.ActiveDialog == Sea.Panel)
					{
						int tabIndex;
						for (tabIndex = 0; tabIndex < Sea.Panel.Tabs.Count(); tabIndex += 1)
						{
							// This cast assumes every tab is a ShopView. Any other tab type
							// throws, which stops the refresh of the remaining tabs.
							ShopView view = (ShopView)Sea.Panel.Tabs.ElementAt(tabIndex);
							view.updateTrangBi();
						}
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		/// <summary>
		/// Sends request 3 only when the self index is non-negative, then clears actors and effects
		/// and lowers the refresh flag. The packet body is never read.
		/// </summary>
		public void ResetWorldState(PacketReader packet)
		{
			{
				if (Entities.SelfIndex >= 0)
				{
					PacketWriter.Instance().SendRequest(3);
				}
				Cleaner.ClearActors();
				Cleaner.ClearEffects();
				FontHost.NeedsRefresh = false;
			}
		}
		/// <summary>
		/// Creates the shared DialogBox on first use. The action byte then decides which payload
		/// follows.
		/// </summary>
		public void HandleDialogUpdate(PacketReader packet)
		{
			{
				try
				{
					sbyte action = packet.Stream().ReadSByte();
					if (DialogBox.Current == null)
					{
						DialogBox.Current = new DialogBox();
					}
					// Actions 3, 4, 6 and 0 read extra fields. Any other action reads nothing more
					// but still reaches Open below.
					switch (action)
					{
						case 3:
						{
							string vehicleName = packet.Stream().ReadUTF();
							sbyte vehicleKind = packet.Stream().ReadSByte();
							TransportVehicle vehicle = new TransportVehicle(0, 0, vehicleName, 0, 0);
							vehicle.Kind = vehicleKind;
							DialogBox.Current.SetSpeaker(vehicle);
							break;
						}

						case 4:
						{
							// Only side 0 marks the left side as accepted. Any other value, such
							// as 1 or -1, marks the right side.
							sbyte side = packet.Stream().ReadSByte();
							if (side == 0)
							{
								DialogBox.Current.LeftAccepted = true;
							}
							else
							{
								DialogBox.Current.RightAccepted = true;
							}
							break;
						}

						case 6:
						{
							string text = packet.Stream().ReadUTF();
							DialogBox.Current.AddText(text);
							break;
						}

						case 0:
						{
							DialogBox.Current.Amount = packet.Stream().ReadShort();
							break;
						}
					}
					// Open runs for every action value, including values that have no case above.
					DialogBox.Current.Open(action);
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void SetEntityName(PacketReader packet)
		{
			{
				try
				{
					short avatarId = packet.Stream().ReadShort();
					// Name updates apply only to avatars of type 2. The name string is read only
					// when that avatar exists.
					Avatar avatar = Avatar.Find(avatarId, (sbyte)(2));
					if (avatar != null)
					{
						avatar.Name = packet.Stream().ReadUTF();
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void AddInventoryItem(PacketReader packet)
		{
			{
				try
				{
					string text = packet.Stream().ReadUTF();
					// Shows the received text as a Notice with fixed arguments 0, 0, 7.
					Notice notice = new Notice(text, 0, 0, 7);
					FontHost.Add(notice);
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void OpenPanel(PacketReader packet)
		{
			{
				try
				{
					string title = packet.Stream().ReadUTF();
					short panelId = packet.Stream().ReadShort();
					Sea.ShowMenu(title, true, panelId, null);
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void SetPlayerFlags(PacketReader packet)
		{
			{
				try
				{
					// The two flags are read in order, and the first byte goes to FirstFlag.
					Globals.FirstFlag = packet.Stream().ReadSByte();
					Globals.SecondFlag = packet.Stream().ReadSByte();
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void ApplyItemUpdate(PacketReader packet)
		{
			{
				try
				{
					// The mode byte selects the payload. Modes 0 and 2 set the main page, 1 sets
					// offsets, 3 sets the sub page, 4 sets a cell and 5 sets a cell plus a depth.
					// Other values read nothing.
					sbyte mode = packet.Stream().ReadSByte();
					if (mode == 0 || mode == 2)
					{
						// Modes 0 and 2 share this path, and the mode value itself is stored so
						// the renderer can tell them apart.
						short pageId = packet.Stream().ReadShort();
						string title = packet.Stream().ReadUTF();
						GridPainter.Renderer.SetId(pageId);
						GridPainter.Renderer.Title = title;
						GridPainter.Renderer.Mode = mode;
					}
					else
					{
						if (mode == 1)
						{
							// Offsets are read as 32-bit ints, unlike the short ids used by the
							// other modes.
							GridPainter.OffsetX = packet.Stream().ReadInt();
							GridPainter.OffsetY = packet.Stream().ReadInt();
						}
						else
						{
							if (mode == 3)
							{
								short subPageId = packet.Stream().ReadShort();
								string subTitle = packet.Stream().ReadUTF();
								GridPainter.SubRenderer.SetId(subPageId);
								GridPainter.SubRenderer.Title = subTitle;
								GridPainter.SubRenderer.Mode = mode;
							}
							else
							{
								if (mode == 4)
								{
									GridPainter.Renderer.Mode = mode;
									short cellPageId = packet.Stream().ReadShort();
									sbyte column = packet.Stream().ReadSByte();
									sbyte row = packet.Stream().ReadSByte();
									GridPainter.Renderer.SetId(cellPageId);
									GridPainter.Renderer.Column = column;
									GridPainter.Renderer.Row = row;
								}
								else
								{
									if (mode == 5)
									{
										// Mode 5 needs a grid width of at least 300. With a width
										// of 240, the renderer falls back to mode 4 and
										// Canvas.Expanded stays unchanged. The same cell fields
										// and depth byte are read in both cases.
										if (GridMetrics.Width >= 300)
										{
											Canvas.Expanded = true;
											GridPainter.Renderer.Mode = mode;
										}
										else
										{
											GridPainter.Renderer.Mode = 4;
										}
										short depthPageId = packet.Stream().ReadShort();
										sbyte depthColumn = packet.Stream().ReadSByte();
										sbyte depthRow = packet.Stream().ReadSByte();
										GridPainter.Renderer.SetId(depthPageId);
										GridPainter.Renderer.Column = depthColumn;
										GridPainter.Renderer.Row = depthRow;
										GridPainter.MaxDepth = packet.Stream().ReadSByte();
									}
								}
							}
						}
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void ApplySkillLevels(PacketReader packet)
		{
			{
				try
				{
					// Recalculate runs after Level and MaxLevel are set but before Points is read,
					// so it works from the new level values and the old points.
					GameRegistry.Level = packet.Stream().ReadShort();
					GameRegistry.MaxLevel = packet.Stream().ReadShort();
					GameRegistry.Recalculate();
					GameRegistry.Points = packet.Stream().ReadShort();
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		/// <summary>
		/// The caller supplies the channel rather than the packet. Channel 0 goes to the public log
		/// and 1 to the private log. Any other channel reads all the fields and then drops the
		/// message.
		/// </summary>
		public void RouteServerCommand(PacketReader packet, int channel)
		{
			{
				try
				{
					sbyte kind = packet.Stream().ReadSByte();
					short senderId = packet.Stream().ReadShort();
					short iconId = packet.Stream().ReadShort();
					string senderName = packet.Stream().ReadUTF();
					string text = packet.Stream().ReadUTF();
					// The elapsed value is the packet's long minus Sea.TimeOffset. For example,
					// 5000 with an offset of 1200 gives 3800.
					long elapsed = packet.Stream().ReadLong() - Sea.TimeOffset;
					switch (channel)
					{
						case 0:
						{
							Sea.Chat.PublicLog.Add(senderId, iconId, senderName, text, kind, elapsed);
							break;
						}

						case 1:
						{
							Sea.Chat.PrivateLog.Append(senderId, iconId, senderName, text, kind, elapsed);
							break;
						}
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void ApplyMapObjects(PacketReader packet)
		{
			{
				try
				{
					// Actions 0 and 1 take the first branch chain, and actions 3 and 4 take the
					// second.
					sbyte action = packet.Stream().ReadSByte();
					if (action == 0)
					{
						short petId = packet.Stream().ReadShort();
						short ownerCode = packet.Stream().ReadShort();
						short iconId = packet.Stream().ReadShort();
						sbyte level = packet.Stream().ReadSByte();
						// The pet is looked up by owner code, not by pet id. An existing match is
						// updated in place, and otherwise a new Pet is created and added to the
						// canvas.
						Avatar pet = Avatar.FindBoatByCode(ownerCode);
						if (pet == null)
						{
							pet = new Pet(petId, ownerCode, iconId, level);
							Canvas.AddActor(pet);
						}
						else
						{
							pet.setDataPet(petId, iconId, level);
						}
					}
					else
					{
						if (action == 1)
						{
							// The first short is read only to advance the stream.
							short skipped = packet.Stream().ReadShort();
							short targetCode = packet.Stream().ReadShort();
							Avatar target = Avatar.FindBoatByCode(targetCode);
							if (target != null)
							{
								target.Hidden = true;
							}
						}
					}
					if (action == 3)
					{
						// Each entry contains an id, name, description, price, category, a special
						// flag and then a counted list of options.
						short itemCount = packet.Stream().ReadShort();
						EffectList items = new EffectList();
						int itemIndex;
						for (itemIndex = 0; itemIndex < itemCount; itemIndex = itemIndex + 1)
						{
							short itemId = packet.Stream().ReadShort();
							string itemName = packet.Stream().ReadUTF();
							string description = packet.Stream().ReadUTF();
							short price = packet.Stream().ReadShort();
							sbyte category = packet.Stream().ReadSByte();
							string[] logParts = new string[]
							{
								TextTable.Get(TextTable.ItemLog), 
								itemId.ToString(), 
								TextTable.Get(TextTable.Separator), 
								price.ToString(), 
								TextTable.Get(TextTable.Separator), 
								category.ToString()
							};
							Logger.Log(string.Concat(logParts));
							ItemData2 item = new ItemData2(category, itemId, price, itemName, 0);
							item.Name = itemName;
							item.Description = description;
							sbyte special = packet.Stream().ReadSByte();
							// A special value of exactly 1 adds a fixed option and highlights the
							// item.
							if (special == 1)
							{
								item.AddOption(StringTable.Text249, 1);
								item.Highlight = 1;
							}
							sbyte optionCount = packet.Stream().ReadSByte();
							int optionIndex;
							for (optionIndex = 0; optionIndex < optionCount; optionIndex += 1)
							{
								sbyte optionId = packet.Stream().ReadSByte();
								short optionValue = packet.Stream().ReadShort();
								item.AddOption(optionId, optionValue, OptionColors.Normal, 1);
							}
							items.Add(item);
						}
						// This replaces Sea.Panel with a new non-closable panel that has one item
						// tab. It is the panel that ApplyEntityData compares with the active
						// dialog.
						Sea.Panel = new TabbedPanel(ShopView.PanelWidth, 0);
						EffectList tabs = new EffectList();
						Sea.Panel.Closable = false;
						Sea.ItemTab = new ItemListTab(StringTable.Text560, items, 7, ShopView.PanelWidth);
						Sea.ItemTab.Initialize();
						tabs.Add(Sea.ItemTab);
						Sea.Panel.SetTabs(tabs);
						Sea.Panel.SelectedIndex = 0;
						Sea.Panel.Show(Sea.Input);
						Sea.Panel.Mode = 1;
						Sea.Panel.Refresh();
					}
					else
					{
						if (action == 4)
						{
							// Selection uses the ItemTab built by an earlier action 3. Without
							// one, the call throws and the catch swallows it.
							short selectedItem = packet.Stream().ReadShort();
							Logger.Log(string.Concat(TextTable.Get(TextTable.SelectLog), selectedItem.ToString()));
							Sea.ItemTab.SelectItem(selectedItem);
						}
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void SetCharacterOptions(PacketReader packet)
		{
			{
				try
				{
					short menuId = packet.Stream().ReadShort();
					string title = packet.Stream().ReadUTF();
					sbyte optionCount = packet.Stream().ReadSByte();
					// Reads a signed-byte count of option strings. The menu built from them
					// becomes Sea.ActiveMenu.
					string[] options = new string[optionCount];
					int optionIndex;
					for (optionIndex = 0; optionIndex < options.Length; optionIndex += 1)
					{
						options[optionIndex] = packet.Stream().ReadUTF();
					}
					Sea.ActiveMenu = Sea.ShowMenu(options, title, menuId);
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void OpenSession(PacketReader packet)
		{
			{
				try
				{
					// Builds a fresh confirm button and HUD layer on each call. An extra value of
					// 1 adds a second option list before the layer is pushed.
					sbyte extra = packet.Stream().ReadSByte();
					Interactor.ConfirmButton = new Button(StringTable.Text080, 3, Sea.Root);
					Interactor.Layer = new HudLayer();
					Interactor.Layer.Setup(StringTable.TextList022, StringTable.Text028, 0, Interactor.ConfirmButton, StringTable.Text375);
					if (extra == 1)
					{
						Interactor.Layer.AddOptions(StringTable.TextList023);
					}
					Sea.Push(Interactor.Layer);
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void BeginSelection(PacketReader packet)
		{
			{
				try
				{
					// The pending state and camera target are reset before the opcode is read, so
					// they are reset even if the read fails.
					pendingState = 0;
					Sea.View.TargetPosition = Sea.View.Position;
					short opcode = packet.Stream().ReadShort();
					// A deferred opcode is stored with its packet and hasPending is set. The
					// stream is already past the opcode, so later dispatch continues from the
					// payload. Other opcodes are dispatched immediately.
					if (IsDeferred(opcode))
					{
						pendingOpcode = opcode;
						currentPacket = packet;
						hasPending = true;
					}
					else
					{
						DispatchCommand(packet, opcode);
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void SetWeather(PacketReader packet)
		{
			{
				try
				{
					// The weather value is a single signed byte passed straight to GridPainter.
					GridPainter.SetWeather(packet.Stream().ReadSByte());
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void ApplyQuestList(PacketReader packet)
		{
			{
				try
				{
					EffectList quests = new EffectList();
					sbyte questCount = packet.Stream().ReadSByte();
					int questIndex;
					for (questIndex = 0; questIndex < questCount; questIndex = questIndex + 1)
					{
						QuestEntry quest = new QuestEntry();
						quest.Kind = packet.Stream().ReadSByte();
						// Kinds 0 and 2 carry two lines and kind 1 carries four. Any other kind
						// reads no lines and leaves Lines unset, but State is still read.
						if (quest.Kind == 0 || quest.Kind == 2)
						{
							quest.Lines = new string[]
							{
								packet.Stream().ReadUTF(), 
								packet.Stream().ReadUTF()
							};
						}
						else
						{
							if (quest.Kind == 1)
							{
								quest.Lines = new string[]
								{
									packet.Stream().ReadUTF(), 
									packet.Stream().ReadUTF(), 
									packet.Stream().ReadUTF(), 
									packet.Stream().ReadUTF()
								};
							}
						}
						quest.State = packet.Stream().ReadSByte();
						quests.Add(quest);
					}
					Message message = Sea.CreateMessage(quests);
					Sea.Push(message);
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
		public void ApplyEntityFlags(PacketReader packet)
		{
			{
				try
				{
					short avatarId = packet.Stream().ReadShort();
					// Flags apply only to avatars of type 0. The status is reset to 0 before the
					// time and effect are read.
					Avatar avatar = Avatar.Find(avatarId, (sbyte)(0));
					if (avatar != null)
					{
						avatar.Status = (sbyte)(0);
						avatar.StatusTime = packet.Stream().ReadInt();
						sbyte effect = packet.Stream().ReadSByte();
						// Effect 1 maps to status 6, and effects 2 or 3 map to status 1. Any other
						// effect up to 10 maps to status 4, including 0 and negative values. For
						// example, 5 gives 4, and 11 leaves the status at 0.
						if (effect == 1)
						{
							avatar.Status = (sbyte)(6);
						}
						else
						{
							if (effect == 2 || effect == 3)
							{
								avatar.Status = (sbyte)(1);
							}
							else
							{
								if (effect <= 10)
								{
									avatar.Status = (sbyte)(4);
								}
							}
						}
					}
				}
				catch (global::System.Exception
				)
				{
				}
			}
		}
	}
}
