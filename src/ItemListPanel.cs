/*
 * Draws and drives a two-page list panel. Page 0 shows rightItems as text lines with counts; page
 * 1 shows leftItems as 48-pixel rows with a selection frame. The pages sit one contentWidth apart,
 * and a slide offset, animated in update, moves the view between them. currentTab picks which page
 * paint draws, which scroller update advances and which keys updatekey reads. beginFocus creates
 * both scrollers, which paint and update dereference, so it must run first; the item lists and
 * isReady are static and shared by every instance.
 */
namespace App.Rendering
{
	public class ItemListPanel : ShopView
	{
		public ItemListPanel()
		{
			this.rightCursor = new CursorRenderer();
			this.leftCursor = new CursorRenderer();
		}

		// The pages are drawn as GameScreen.paint draws its own: clipped to the content and moved
		// by the slide and the page's scroll; the list page is framed by the cursor.
		public override void paint(Canvas canvas)
		{
			Sea.ResetClip(canvas);
			canvas.Save();
			canvas.SetClip(contentX - 1, contentY + 1, contentWidth + 2, contentHeight - 1 - contentPadding - 1);
			canvas.Translate(contentX, contentY);
			if (this.currentTab == 1)
			{
				canvas.Translate(-this.slideOffset, -this.leftScroll.scrollY);
				this.PaintContents(canvas);
				// PaintCursor reads cursorRow, not selectedIndex, so the copy must come first.
				this.cursorRow = this.selectedIndex;
				// x = contentWidth puts the frame on the left page, which is drawn one content
				// width to the right and comes into view once slideOffset reaches contentWidth.
				this.PaintCursor(canvas, contentWidth, contentPadding, contentWidth);
			}
			else if (this.currentTab == 0)
			{
				canvas.Translate(-this.slideOffset, -this.rightScroll.scrollY);
				this.PaintRightList(canvas);
			}
			Sea.ResetClip(canvas);
			canvas.Restore();
		}

		public override void beginFocus()
		{
			// Example: 10 lines, FontHeight 16, contentHeight 120 and contentPadding 8 give 160 -
			// 120 + 16 = 56.
			int num = ItemListPanel.rightItems.Count() * Sea.FontHeight - contentHeight;
			int num2 = num + contentPadding * 2;
			this.rightScroll = new LayoutBounds(contentX, contentY, contentWidth, contentHeight, 0, 0, num2, true);
			rightCursor.SetBounds(contentX + contentWidth + contentPadding, contentY + contentPadding / 2, contentHeight - contentPadding * 2, 8809550);
			// Restoring both the position and the target from rightScrollOffset keeps the right
			// page where the last key press left it.
			this.rightScroll.scrollY = this.rightScrollOffset;
			this.rightScroll.targetY = this.rightScrollOffset;
			// rowHeight must be set before the left height below is computed, and the row and
			// cursor drawing use it.
			this.rowHeight = 48;
			int num3 = ItemListPanel.leftItems.Count() * this.rowHeight - contentHeight;
			int num4 = num3 + contentPadding * 2;
			int num5 = Sea.FontHeight;
			int num8 = num5 * 3;
			// Left content height is count * 48 - contentHeight + 2 * contentPadding plus one and a half text lines
			// (FontHeight * 3 / 2).
			num = num4 + num8 / 2;
			this.leftScroll = new LayoutBounds(contentX, contentY, contentWidth, contentHeight, 0, 0, num, true);
			leftCursor.SetBounds(contentX + contentWidth + contentPadding, contentY + contentPadding / 2, contentHeight - contentPadding * 2, 8809550);
		}

		public void PaintContents(Canvas canvas)
		{
			if (Sea.IsTouchInput())
			{
				this.PaintLeftList(canvas);
			}
			// Rows start at y = contentPadding and x = contentWidth, on the left page.
			int num = contentPadding;
			int i = contentWidth;
			if (ItemListPanel.isReady)
			{
				for (int j = 0; j < ItemListPanel.leftItems.Count(); j++)
				{
					ItemData item = (ItemData)ItemListPanel.leftItems.ItemAt(j);
					this.PaintRow(canvas, item, i, num, j, contentWidth);
					// y advances even for a null item, which PaintRow skips, so its row stays
					// blank.
					num += this.rowHeight;
				}
			}
			if (Sea.ActiveDialog.HasFlag(1))
			{
				base.paint(canvas);
				if (this.leftScroll.scrollLimit > 0)
				{
					this.leftCursor.ibd(canvas);
				}
			}
		}

		public void PaintRow(Canvas canvas, ItemData item, int x, int y, int index, int width)
		{
			if (item != null)
			{
				TerrainBuilder.EmitGlyphs(canvas, x, y, width - 1, 40, 0, 4);
				canvas.SetColor(14203529);
				// The filled bar starts 45 pixels in and is width - 52 wide, the same span the two
				// text lines use.
				canvas.FillRect(x + 45, y + 2, width - 42 - 10, 14);
				Hasher.flv.DrawText(canvas, item.ctz, x + 45 + (width - 52) / 2, y + 3, 2);
				Hasher.fmc.DrawText(canvas, item.ctw, x + 45 + (width - 52) / 2, y + 22, 2);
				canvas.DrawImage(TerrainBuilder.wa, x + 4 + 16, y + 4 + 16, 3);
				Avatar.eul(canvas, item.cut, item.cuu, item.cuv, x + 2 + 16, y + 54, 0);
			}
		}

		public void PaintRightList(Canvas canvas)
		{
			for (int i = 0; i < ItemListPanel.rightItems.Count(); i++)
			{
				CountedLine entry = (CountedLine)ItemListPanel.rightItems.ItemAt(i);
				string text = entry.Name;
				// A zero count shows the name alone; otherwise a table text and the count are
				// appended.
				if (entry.Count != 0)
				{
					text = string.Concat(new string[]
					{
						text,
						TextTable.tce(TextTable.pdv),
						entry.Count.ToString()
					});
				}
				// Line i sits at contentPadding + i * FontHeight, matching the FontHeight-per-line
				// height used in beginFocus.
				Hasher.fmc.DrawText(canvas, text, contentPadding, contentPadding + i * Sea.FontHeight, 0);
			}
			if (Sea.ActiveDialog.HasFlag(1))
			{
				base.paint(canvas);
				if (this.rightScroll.scrollLimit > 0)
				{
					this.rightCursor.ibd(canvas);
				}
			}
		}

		public void PaintCursor(Canvas canvas, int x, int y, int width)
		{
			canvas.SetColor(11936290);
			// Height 49 spans the 48-pixel row plus one pixel.
			canvas.DrawRect(x - 1, y + this.cursorRow * this.rowHeight, width + 1, 49);
		}

		public void PaintLeftList(Canvas canvas)
		{
			// This top offset matches the extra one and a half text lines added to the left height
			// in beginFocus; padding 8 and FontHeight 16 give 4 + 24 = 28.
			int num = contentPadding / 2 + Sea.FontHeight * 3 / 2;
			int num2 = contentWidth;
			canvas.SetColor(16446420);
			// Four 1-pixel lines frame row selectedIndex; the top and bottom ones sit one pixel outside the
			// row.
			canvas.FillRect(num2 + contentPadding / 2, num + this.selectedIndex * this.rowHeight, 1, this.rowHeight);
			canvas.FillRect(num2 + contentWidth - contentPadding / 2 - 1, num + this.selectedIndex * this.rowHeight, 1, this.rowHeight);
			canvas.FillRect(num2 + contentPadding / 2 + 1, num + this.selectedIndex * this.rowHeight - 1, contentWidth - contentPadding - 1, 1);
			canvas.FillRect(num2 + contentPadding / 2 + 1, num + this.selectedIndex * this.rowHeight + this.rowHeight, contentWidth - contentPadding - 1, 1);
		}

		public override void update()
		{
			if (this.currentTab == 0)
			{
				this.rightScroll.Update();
				this.rightCursor.Update(this.rightScroll.scrollY, this.rightScroll.scrollLimit);
			}
			else if (this.currentTab == 1)
			{
				this.leftScroll.Update();
				this.leftCursor.Update(this.leftScroll.scrollY, this.leftScroll.scrollLimit);
			}
			// Counts down to 0 and stops there.
			if (this.delayTicks > 0)
			{
				this.delayTicks--;
			}
			// The offset only moves forward while currentTab is 1 and only backward while currentTab is 0.
			if (this.slideOffset < this.slideTarget && this.currentTab == 1)
			{
				// The step grows by 10 each tick; from 0 toward 200 with speed 20 the offset goes
				// 20, 50, 90, 140, 200.
				this.slideOffset += this.slideSpeed;
				this.slideSpeed += 10;
				// Clamping stops an overshoot, so the page lands exactly on the target.
				if (this.slideOffset > this.slideTarget)
				{
					this.slideOffset = this.slideTarget;
				}
			}
			if (this.slideOffset > this.slideTarget && this.currentTab == 0)
			{
				this.slideOffset -= this.slideSpeed;
				this.slideSpeed += 10;
				if (this.slideOffset < this.slideTarget)
				{
					this.slideOffset = this.slideTarget;
				}
			}
		}

		public override void updatekey()
		{
			if (this.currentTab == 0)
			{
				if (Sea.IsKeyPressed(1))
				{
					Sea.ReleaseKey(1);
					this.rightScroll.ScrollTo(this.rightScroll.targetY - ShopView.scrollStep);
					// Storing targetY lets beginFocus restore this position on the next focus.
					this.rightScrollOffset = this.rightScroll.targetY;
				}
				else if (Sea.IsKeyPressed(3))
				{
					this.rightScroll.ScrollTo(this.rightScroll.targetY + ShopView.scrollStep);
					this.rightScrollOffset = this.rightScroll.targetY;
					Sea.ReleaseKey(3);
				}
				else if (Sea.IsKeyPressed(0))
				{
					Sea.ActiveDialog.Dispatch(0);
					Sea.ReleaseKey(0);
				}
				else if (Sea.IsKeyPressed(2))
				{
					Sea.ReleaseKey(2);
					// The slide to the left page starts at 0 and accelerates toward contentWidth
					// in update.
					this.currentTab = 1;
					this.slideTarget = contentWidth;
					this.slideSpeed = 20;
					this.slideOffset = 0;
					this.RefreshContent();
				}
			}
			else if (this.currentTab == 1)
			{
				bool flag;
				if (Sea.IsKeyPressed(1))
				{
					Sea.ReleaseKey(1);
					this.selectedIndex -= 1;
					flag = true;
				}
				else if (Sea.IsKeyPressed(3))
				{
					Sea.ReleaseKey(3);
					this.selectedIndex += 1;
					flag = true;
				}
				else if (Sea.IsKeyPressed(0))
				{
					Sea.ReleaseKey(0);
					this.slideTarget = 0;
					this.slideSpeed = 20;
					// The reverse slide starts at the full width contentWidth and runs down to 0.
					this.slideOffset = contentWidth;
					this.currentTab = 0;
					this.RefreshContent();
					flag = false;
				}
				else
				{
					flag = false;
				}
				if (flag)
				{
					// selectedIndex is moved first and only then passed to TerrainBuilder.Wrap with the last
					// index, leftItems count - 1.
					this.selectedIndex = TerrainBuilder.Wrap(this.selectedIndex, ItemListPanel.leftItems.Count() - 1, true);
					if (Sea.IsTouchInput())
					{
						// Scrolls so the row below the selection sits mid-view: selectedIndex 2, rowHeight
						// 48 and contentHeight 200 give 144 - 100 = 44.
						this.leftScroll.ScrollTo((this.selectedIndex + 1) * this.rowHeight - contentHeight / 2);
					}
				}
			}
			// Both base handlers run after the tab-specific keys, whichever tab is shown.
			base.updatekey();
			this.updatekeyPC();
		}

		public static void SetData(ItemEntry[] items)
		{
			// PaintContents draws rows only while isReady is true.
			ItemListPanel.isReady = false;
			GameRegistry.gun = items;
			ItemListPanel.isReady = true;
		}

		public override void updateChangeTabInfo()
		{
			if (this.currentTab == 0)
			{
				this.currentTab = 1;
			}
			else
			{
				this.currentTab = 0;
			}
			// After a toggle to tab 0 the offset stays 0, since update moves it forward only on
			// tab 1, so the right page shows at once.
			this.slideTarget = contentWidth;
			this.slideSpeed = 20;
			this.slideOffset = 0;
			this.RefreshContent();
		}

		static ItemListPanel()
		{
			// Both lists start empty and isReady true, so painting before any SetData draws no
			// rows.
			leftItems = new EffectList();
			rightItems = new EffectList();
			isReady = true;
		}

		public const sbyte ModeNone = 2;

		public const sbyte ModeActive = 3;

		public static ItemListPanel Instance;

		private Button button;

		private HudLayer hudLayer;

		private LayoutBounds rightScroll;

		private LayoutBounds leftScroll;

		/// <summary>
		/// The last right-page scroll target, kept across beginFocus calls.
		/// </summary>
		private int rightScrollOffset;

		private int secondaryOffset;

		private CursorRenderer rightCursor;

		private CursorRenderer leftCursor;

		public const int StateIdle = 1;

		public const int StateSelect = 0;

		private int slideTarget;

		/// <summary>
		/// Horizontal shift of both pages: 0 shows the right list, contentWidth shows the left
		/// list.
		/// </summary>
		private int slideOffset;

		/// <summary>
		/// Reset to 20 at each slide start and increased by 10 per update tick.
		/// </summary>
		private int slideSpeed;

		private int rowHeight;

		private int delayTicks;

		private int[] extraValues;

		/// <summary>
		/// Row the frame is drawn on, copied from selectedIndex on each paint of tab 1.
		/// </summary>
		private int cursorRow;

		public static EffectList leftItems;

		private int extraIndex;

		public static EffectList rightItems;

		public static bool isReady;
	}
}
