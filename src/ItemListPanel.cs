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
			Sea.cbp(canvas);
			canvas.Save();
			canvas.SetClip(eze - 1, ezf + 1, ezg + 2, ezh - 1 - ezi - 1);
			canvas.Translate(eze, ezf);
			if (this.ezj == 1)
			{
				canvas.Translate(-this.slideOffset, -this.leftScroll.dkm);
				this.PaintContents(canvas);
				this.cursorRow = this.eyo;
				this.PaintCursor(canvas, ezg, ezi, ezg);
			}
			else if (this.ezj == 0)
			{
				canvas.Translate(-this.slideOffset, -this.rightScroll.dkm);
				this.PaintRightList(canvas);
			}
			Sea.cbp(canvas);
			canvas.Restore();
		}

		public override void beginFocus()
		{
			int num = ItemListPanel.rightItems.Count() * Sea.byl - ezh;
			int num2 = num + ezi * 2;
			this.rightScroll = new LayoutBounds(eze, ezf, ezg, ezh, 0, 0, num2, true);
			rightCursor.ibd(eze + ezg + ezi, ezf + ezi / 2, ezh - ezi * 2, 8809550);
			// Both fields take the saved offset, so the right list reopens where it was last
			// scrolled.
			this.rightScroll.dkm = this.rightScrollOffset;
			this.rightScroll.dkl = this.rightScrollOffset;
			this.rowHeight = 48;
			// rowHeight must be set before this line, since the left list height is built from it.
			int num3 = ItemListPanel.leftItems.Count() * this.rowHeight - ezh;
			int num4 = num3 + ezi * 2;
			int num5 = Sea.byl;
			int num8 = num5 * 3;
			// Left content height is count * 48 - ezh + 2 * ezi plus one and a half text lines
			// (byl * 3 / 2).
			num = num4 + num8 / 2;
			this.leftScroll = new LayoutBounds(eze, ezf, ezg, ezh, 0, 0, num, true);
			leftCursor.ibd(eze + ezg + ezi, ezf + ezi / 2, ezh - ezi * 2, 8809550);
		}

		public void PaintContents(Canvas canvas)
		{
			if (Sea.tyi())
			{
				this.PaintLeftList(canvas);
			}
			int num = ezi;
			int i = ezg;
			if (ItemListPanel.isReady)
			{
				for (int j = 0; j < ItemListPanel.leftItems.Count(); j++)
				{
					ItemData item = (ItemData)ItemListPanel.leftItems.ItemAt(j);
					this.PaintRow(canvas, item, i, num, j, ezg);
					num += this.rowHeight;
				}
			}
			if (Sea.byy.use(1))
			{
				base.paint(canvas);
				if (this.leftScroll.dkp > 0)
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
				canvas.FillRect(x + 45, y + 2, width - 42 - 10, 14);
				Hasher.flv.fnu(canvas, item.ctz, x + 45 + (width - 52) / 2, y + 3, 2);
				Hasher.fmc.fnu(canvas, item.ctw, x + 45 + (width - 52) / 2, y + 22, 2);
				canvas.DrawImage(TerrainBuilder.wa, x + 4 + 16, y + 4 + 16, 3);
				Avatar.eul(canvas, item.cut, item.cuu, item.cuv, x + 2 + 16, y + 54, 0);
			}
		}

		public void PaintRightList(Canvas canvas)
		{
			for (int i = 0; i < ItemListPanel.rightItems.Count(); i++)
			{
				eq entry = (eq)ItemListPanel.rightItems.ItemAt(i);
				string text = entry.ebb;
				// The count suffix is added only for a nonzero count.
				if (entry.eba != 0)
				{
					text = string.Concat(new string[]
					{
						text,
						TextTable.tce(TextTable.pdv),
						entry.eba.ToString()
					});
				}
				Hasher.fmc.fnu(canvas, text, ezi, ezi + i * Sea.byl, 0);
			}
			if (Sea.byy.use(1))
			{
				base.paint(canvas);
				if (this.rightScroll.dkp > 0)
				{
					this.rightCursor.ibd(canvas);
				}
			}
		}

		public void PaintCursor(Canvas canvas, int x, int y, int width)
		{
			canvas.SetColor(11936290);
			canvas.DrawRect(x - 1, y + this.cursorRow * this.rowHeight, width + 1, 49);
		}

		public void PaintLeftList(Canvas canvas)
		{
			int num = ezi / 2 + Sea.byl * 3 / 2;
			int num2 = ezg;
			canvas.SetColor(16446420);
			// Four 1-pixel lines frame row eyo; the top and bottom ones sit one pixel outside the
			// row.
			canvas.FillRect(num2 + ezi / 2, num + this.eyo * this.rowHeight, 1, this.rowHeight);
			canvas.FillRect(num2 + ezg - ezi / 2 - 1, num + this.eyo * this.rowHeight, 1, this.rowHeight);
			canvas.FillRect(num2 + ezi / 2 + 1, num + this.eyo * this.rowHeight - 1, ezg - ezi - 1, 1);
			canvas.FillRect(num2 + ezi / 2 + 1, num + this.eyo * this.rowHeight + this.rowHeight, ezg - ezi - 1, 1);
		}

		public override void update()
		{
			if (this.ezj == 0)
			{
				this.rightScroll.uln();
				this.rightCursor.ibd(this.rightScroll.dkm, this.rightScroll.dkp);
			}
			else if (this.ezj == 1)
			{
				this.leftScroll.uln();
				this.leftCursor.ibd(this.leftScroll.dkm, this.leftScroll.dkp);
			}
			if (this.delayTicks > 0)
			{
				this.delayTicks--;
			}
			// The offset only moves forward while ezj is 1 and only backward while ezj is 0.
			if (this.slideOffset < this.slideTarget && this.ezj == 1)
			{
				this.slideOffset += this.slideSpeed;
				// Speed grows by 10 every tick, so a slide starting at 20 moves the offset to 20,
				// 50, 90, 140 and so on; the clamp below keeps the last step from passing
				// slideTarget.
				this.slideSpeed += 10;
				if (this.slideOffset > this.slideTarget)
				{
					this.slideOffset = this.slideTarget;
				}
			}
			if (this.slideOffset > this.slideTarget && this.ezj == 0)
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
			if (this.ezj == 0)
			{
				if (Sea.tzb(1))
				{
					Sea.tzc(1);
					this.rightScroll.dla(this.rightScroll.dkl - ShopView.eyr);
					// Kept so beginFocus can restore this position.
					this.rightScrollOffset = this.rightScroll.dkl;
				}
				else if (Sea.tzb(3))
				{
					this.rightScroll.dla(this.rightScroll.dkl + ShopView.eyr);
					this.rightScrollOffset = this.rightScroll.dkl;
					Sea.tzc(3);
				}
				else if (Sea.tzb(0))
				{
					Sea.byy.ewl(0);
					Sea.tzc(0);
				}
				else if (Sea.tzb(2))
				{
					Sea.tzc(2);
					this.ezj = 1;
					this.slideTarget = ezg;
					this.slideSpeed = 20;
					this.slideOffset = 0;
					this.jph();
				}
			}
			else if (this.ezj == 1)
			{
				bool flag;
				if (Sea.tzb(1))
				{
					Sea.tzc(1);
					this.eyo -= 1;
					flag = true;
				}
				else if (Sea.tzb(3))
				{
					Sea.tzc(3);
					this.eyo += 1;
					flag = true;
				}
				else if (Sea.tzb(0))
				{
					Sea.tzc(0);
					this.slideTarget = 0;
					this.slideSpeed = 20;
					// The reverse slide starts at the full width ezg and runs down to 0.
					this.slideOffset = ezg;
					this.ezj = 0;
					this.jph();
					flag = false;
				}
				else
				{
					flag = false;
				}
				if (flag)
				{
					// eyo is moved first and only then passed to TerrainBuilder.abd with the last
					// index, leftItems count - 1.
					this.eyo = TerrainBuilder.abd(this.eyo, ItemListPanel.leftItems.Count() - 1, true);
					if (Sea.tyi())
					{
						// Scrolls so the row below the selection sits mid-view: eyo 2, rowHeight
						// 48 and ezh 200 give 144 - 100 = 44.
						this.leftScroll.dla((this.eyo + 1) * this.rowHeight - ezh / 2);
					}
				}
			}
			base.updatekey();
			this.updatekeyPC();
		}

		public static void SetData(Item2[] items)
		{
			// isReady is false while the array is swapped; PaintContents skips the rows while it
			// is false.
			ItemListPanel.isReady = false;
			GameRegistry.gun = items;
			ItemListPanel.isReady = true;
		}

		public override void updateChangeTabInfo()
		{
			if (this.ezj == 0)
			{
				this.ezj = 1;
			}
			else
			{
				this.ezj = 0;
			}
			this.slideTarget = ezg;
			this.slideSpeed = 20;
			this.slideOffset = 0;
			this.jph();
		}

		static ItemListPanel()
		{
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

		private int rightScrollOffset;

		private int secondaryOffset;

		private CursorRenderer rightCursor;

		private CursorRenderer leftCursor;

		public const int StateIdle = 1;

		public const int StateSelect = 0;

		private int slideTarget;

		private int slideOffset;

		private int slideSpeed;

		private int rowHeight;

		private int delayTicks;

		private int[] extraValues;

		private int cursorRow;

		public static EffectList leftItems;

		private int extraIndex;

		public static EffectList rightItems;

		public static bool isReady;
	}
}
