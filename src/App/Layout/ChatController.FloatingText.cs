namespace App.Layout
{
	public partial class ChatController : ViewBase, IInputHandler
	{
		public static void AddEntry(string text, int x, int y, int speedX, int direction, int kind)
		{
			int slot = -1;
			for (int n = 0; n < 5; n++)
			{
				if (Ranks[n] == -1)
				{
					slot = n;
					break;
				}
			}
			// All five slots are busy, so the entry is dropped.
			if (slot == -1)
			{
				return;
			}
			Kinds2[slot] = kind;
			Names2[slot] = text;
			XPositions[slot] = x;
			YPositions[slot] = y;
			Priorities[slot] = speedX;
			Weights[slot] = (direction < 0) ? -5 : 5;
			Ranks[slot] = 0;
			Timers[slot] = 0;
			Flags2[slot] = 10;
			for (int s = 0; s < 5; s++)
			{
				// Each other live entry within 20 px that shares this entry's Flags2 raises it by
				// 10, but only for entries moving up, so close texts stop at staggered heights.
				if (Ranks[s] != -1 && slot != s && Weights[slot] < 0 && Bootstrap.Abs(XPositions[slot] - XPositions[s]) <= 20 && Flags2[slot] == Flags2[s])
				{
					Flags2[slot] += 10;
				}
			}
		}

		public static void UpdateMovement()
		{
			for (int a = 0; a < 5; a++)
			{
				if (Ranks[a] == -1)
				{
				}
				else if (Ranks[a] > Flags2[a])
				{
					Timers[a]++;
					if (Timers[a] == 25)
					{
						Timers[a] = 0;
						Ranks[a] = -1;
						Flags2[a] = 0;
						Priorities[a] = 0;
						XPositions[a] = 0;
					}
				}
				else
				{
					Ranks[a] += Bootstrap.Abs(Weights[a]);
					XPositions[a] += Priorities[a];
					YPositions[a] += Weights[a];
				}
			}
		}

		public static void InitializeArrays()
		{
			if (Cells == null)
			{
				Cells = new Cell[3];
				for (int b = 0; b < 3; b++)
				{
					Cells[b] = Config.qje(string.Concat(Localizer.prw(Localizer.mur), b.ToString(), Localizer.prw(Localizer.min)));
				}
			}
			Slots = new int[2];
			Owners = new int[2];
			Bits = new int[2];
			Groups = new int[2];
			Widths2 = new int[2];
			// -1 marks a slot as free.
			Bits[0] = Bits[1] = -1;
		}

		public static bool TryUpdateSlot(int x, int y, int width)
		{
			// Uses slot 0 if free, otherwise slot 1. Returns false when both are busy.
			int f = (Bits[0] == -1) ? 0 : 1;
			if (Bits[f] != -1)
			{
				return false;
			}
			Bits[f] = 0;
			Widths2[f] = width;
			Slots[f] = x;
			Owners[f] = y;
			return true;
		}

		public static void UpdateStates()
		{
			for (int a = 0; a < 2; a++)
			{
				if (Bits[a] != -1)
				{
					Bits[a]++;
					Slots[a] += Widths2[a] << 2;
					Owners[a] -= 1;
					if (Bits[a] >= 6)
					{
						Bits[a] = -1;
					}
					else
					{
						// Over frames 1 to 5 this gives cells 0, 1, 1, 2, 2. At frame 6 the slot
						// is freed.
						Groups[a] = (Bits[a] >> 1) % 3;
					}
				}
			}
		}

		public static void RenderCells(Canvas canvas)
		{
			for (int b = 0; b < 2; b++)
			{
				if (Bits[b] != -1)
				{
					if (Widths2[b] == 1)
					{
						canvas.DrawImage(Cells[Groups[b]], Slots[b], Owners[b], 3);
					}
					else
					{
						Cell cell = Cells[Groups[b]];
						canvas.DrawRegion(cell, 0, 0, Canvas.GetWidth(Cells[Groups[b]]), Canvas.GetHeight(Cells[Groups[b]]), 2, Slots[b], Owners[b], 3);
					}
				}
			}
		}

		private void ComputeLayout()
		{
			layoutTop = 84;
			BaseWidth = 66;
			BaseHeight = 59;
			LabelX = 52;
			LabelY = 10;
			PanelY2 = 61;
			MarginY = PanelWidth - 61;
		}

		public void ClampScroll()
		{
			if (BaselineOffset != -1)
			{
				if (ScrollStart != ScrollEnd)
				{
					ScrollStep = (ScrollEnd - ScrollStart) << 2;
					ScrollOffset += ScrollStep;
					// ScrollOffset holds sixteenths, so ScrollStart moves a quarter of the gap per
					// frame and keeps the remainder. For a gap of 40, the step is 160 and
					// ScrollStart moves 10.
					ScrollStart += ScrollOffset >> 4;
					ScrollOffset &= 15;
				}
				// The target snaps back to 0 or ScrollLimit only once the scroll has nearly caught
				// up.
				if (MathUtil.Abs(ScrollEnd - ScrollStart) < 15 && ScrollStart < 0)
				{
					ScrollEnd = 0;
				}
				if (MathUtil.Abs(ScrollEnd - ScrollStart) < 15 && ScrollStart > ScrollLimit)
				{
					ScrollEnd = ScrollLimit;
				}
			}
		}

		public static void SetSelection(int x, int y)
		{
			if (Config.bxo == 128 || Config.bxp <= 208)
			{
				x = 126;
				y = 160;
			}
			CursorIndex = 0;
			SelectedX = x;
			SelectedY = y;
			ViewX = ScreenWidth - x / 2;
			ViewY = HeightUnit - y / 2;
			if (Config.bwl && !IsLoading2 && !IsAnimating && !IsGameEnded && !IsReplay && !IsDragging && !IsSelecting && !IsLocked && !IsPaused && !IsChatActive)
			{
				if (Config.bxp <= 240)
				{
					ViewY -= 10;
				}
				if (Config.bwl && !Config.bwn && Config.bya is ChatController)
				{
					SelectedX = 310;
					ViewX = PanelWidth / 2 - SelectedX / 2;
					if (HasOffset && BaselineOffset > 0)
					{
						SelectedX = x;
						ViewX = ScreenWidth - x / 2;
					}
				}
			}
			// The lower bound on ViewY depends on Config.bxp: -10, 0 above 208, and 10 at exactly
			// 208.
			if (ViewY < -10)
			{
				ViewY = -10;
			}
			if (Config.bxp > 208 && ViewY < 0)
			{
				ViewY = 0;
			}
			if (Config.bxp == 208 && ViewY < 10)
			{
				ViewY = 10;
			}
		}

		public static void Reset()
		{
			Geometry.rvk();
		}

		public void OnIdle()
		{
		}

		public void onCancelChat()
		{
			if (IsChatActive)
			{
				IsChatActive = false;
				Shell.Instance().avd = null;
			}
		}

		public void ShutdownServices()
		{
			Config.byc.rbv();
			Config.byc.rbx();
		}
	}
}
