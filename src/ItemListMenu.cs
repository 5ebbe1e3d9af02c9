/*
 * A paged item list menu that shows the entries of vecItem ten per page, highlights the selected
 * row and scrolls a camera to keep it in view. doMenu and doMenuTouchPlayer build a popup menu for
 * the item at selected + page * 10, and paint draws the panel, the clipped rows, and then the
 * fixed buttons. touchMode switches between listing tabs as popup entries when it is 0 and
 * painting them as pointer buttons otherwise. itemsOnPage, set by updatePageInfo, bounds the row
 * loop in paint and the selection clamp in updatekey.
 */
namespace App.Rendering
{
	public partial class ItemListMenu : MenuBase
	{
		public ItemListMenu()
		{
		}

		public override void doMenuTouchPlayer()
		{
			if (vecItem.Size() > 0)
			{
				// The absolute index comes from the page offset; for example, page 2 with selected
				// 3 reads item 23.
				selectedItem = (ItemData)vecItem.ElementAt(selected + page * 10);
				if (selectedItem != null)
				{
					var menuItems = new EffectList();
					{
						menuItems.AddElement(cmdSelect);
					}
					// In the touch variant the popup offers only the select command.
					Sea.dialogService.ShowMenu(menuItems, 2, selectedItem.template.name);
				}
			}
		}

		public override void doMenu()
		{
			var menuItems = new EffectList();
			// The title stays at this default text when the list is empty or the entry is null.
			var title = StringTable.Text022;
			if (vecItem.Size() > 0)
			{
				selectedItem = (ItemData)vecItem.ElementAt(selected + page * 10);
				if (selectedItem != null)
				{
					if (Cleaner.touchMode == 0)
					{
						menuItems.AddElement(cmdSelect);
					}
					title = selectedItem.template.name;
				}
			}
			menuItems.AddElement(cmdOption1);
			menuItems.AddElement(cmdOption2);
			var i = 0;
			// In key mode, every tab except the current one becomes a popup entry, because tabs
			// are not pointer buttons here.
			if (Cleaner.touchMode == 0)
			{
				i = 0;
				for (;i < vecTabs.Size(); i += 1)
				{
					if (i != tabIndex)
					{
						menuItems.AddElement(vecTabs.ElementAt(i));
					}
				}
			}
			Sea.dialogService.ShowMenu(menuItems, 2, title);
		}

		public override void paint(Canvas g)
		{
			if (backgroundMenu != null)
			{
				backgroundMenu.paint(g);
			}
			// While the blocking dialog is active, only the background menu is drawn.
			if (Sea.activeDialog == Sea.blockingDialog)
			{
				return;
			}
			Sea.ResetTranslate(g);
			paintBg(g);
			// The clip covers the area below the header, and the translate moves rows into
			// scrolled content coordinates.
			g.SetClip(posX, posY + Sea.HeaderHeight + topPadding, width, viewHeight - topPadding);
			g.SaveClip();
			g.ClipRect(posX, posY + Sea.HeaderHeight + topPadding, width, viewHeight - topPadding);
			g.Translate(0, -camera.scrollY);
			var xStart = posX + 30;
			var yStart = posY + Sea.HeaderHeight + 10;
			if (isLoading)
			{
				FontHost.loadingSprite.PaintFrame(Sea.gameTick / 6 % FontHost.loadingSprite.frameCount, posX + width / 2, yStart + itemHeight, 0, 3, g);
			}
			else if (vecItem.Size() == 0)
			{
				Hasher.emptyFont.DrawText(g, emptyText, posX + width / 2, posY + (height - 20) / 2, 2);
			}
			else
			{
				if (selected >= 0)
				{
					paintSelect(g, xStart, yStart - 2, width - 40);
				}
				var row = 0;
				while (row < itemsOnPage)
				{
					// A row is painted only when it lies within one itemHeight of the visible
					// band. Skipped rows still advance yStart, so later rows keep their positions.
					if (yStart - camera.scrollY + itemHeight >= Sea.HeaderHeight + posY && !(yStart - camera.scrollY - itemHeight > Sea.HeaderHeight + viewHeight + posY))
					{
						var item = (ItemData)vecItem.ElementAt(row + page * 10);
						paintInfo(g, item, xStart, yStart, row, width - 60);
					}
					yStart += itemHeight;
					row += 1;
				}
			}
			// The clip and translate are reset before the buttons are drawn, so the buttons stay
			// fixed while the list scrolls.
			Canvas.ResetClip(g);
			g.RestoreClip();
			Sea.ResetTranslate(g);
			if (vecCmd != null)
			{
				for (var i = 0;i < vecCmd.Size(); i += 1)
				{
					var command = (Button)vecCmd.ElementAt(i);
					command.Paint(g, command.xPos, command.yPos);
				}
			}
			if (Cleaner.touchMode > 0)
			{
				for (var i = 0;i < vecTabs.Size(); i += 1)
				{
					var tab = (Button)vecTabs.ElementAt(i);
					tab.Paint(g, tab.xPos, tab.yPos);
				}
			}
			if (cmdClose != null)
			{
				cmdClose.Paint(g, cmdClose.xPos, cmdClose.yPos);
			}
		}

		public override void paintBg(Canvas g)
		{
			if (Cleaner.touchMode == 0)
			{
				TerrainBuilder.PaintPanel(g, posX, posY - 20, width, height + 20, 1);
			}
			else
			{
				// The panel is shifted left by half of tabWidth, the same offset that setPosCmdNew
				// applies.
				TerrainBuilder.BuildTerrainStrip(g, posX - tabWidth / 2, posY - 20, width, height + 20, 1, 100);
			}
			Hasher.titleFont.DrawText(g, title, posX + width / 2, posY + Sea.HeaderHeight / 2 + 3, 2);
			Hasher.pageFont.DrawText(g, StringTable.Text382 + (page + 1).ToString() + TextTable.GetText(TextTable.PageSeparator) + pageCount.ToString(), posX + width / 2, posY + height - Sea.HeaderHeight / 2 - 20, 2);
		}

		public override void paintSelect(Canvas g, int xbegin, int ybegin, int wFocus)
		{
			g.SetColor(11936290);
			// The highlight is offset by selected rows; with itemHeight 30 and selected 2, it
			// starts 61 pixels below ybegin.
			g.FillRect(xbegin, ybegin + selected * itemHeight + 1, width - 60, itemHeight - 2);
		}

		public override void updatekey()
		{
			base.updatekey();
			// The bound passed is itemsOnPage - 1, the last row index on the current page.
			selected = TerrainBuilder.Clamp(selected, itemsOnPage - 1, false);
		}

		public override void updatePointer()
		{
			base.updatePointer();
			if (Cleaner.touchMode == 0)
			{
				return;
			}
			for (var i = 0;i < vecTabs.Size(); i += 1)
			{
				if (i != tabIndex)
				{
					var tab = (Button)vecTabs.ElementAt(i);
					tab.UpdatePointer();
				}
			}
		}

		public override void setCamera()
		{
			// With 10 rows of 30, viewHeight 200 and topPadding 10, contentHeight is 120.
			var contentHeight = itemsOnPage * itemHeight - viewHeight + topPadding * 2;
			camera = new LayoutBounds(posX, posY + Sea.HeaderHeight, width, viewHeight, 0, 0, contentHeight, true);
			// This centres the selected row; selected 4 with the same numbers gives 150 - 100 =
			// 50.
			camera.SetScroll((selected + 1) * itemHeight - viewHeight / 2);
		}

		public override void setPosCmdNew(int yplus, EffectList vecMenu)
		{
			// posX is shifted only while the base class lays out commands, then restored.
			posX = posX - tabWidth / 2;
			base.setPosCmdNew(yplus, vecMenu);
			posX = posX + tabWidth / 2;
		}

		/// <summary>
		/// Only the tab at tabIndex ends up focused, in both fields.
		/// </summary>
		private void updateTabs()
		{
			var i = 0;
			while (i < vecTabs.Size())
			{
				var tab = (Button)vecTabs.ElementAt(i);
				if (i == tabIndex)
				{
					tab.focusState = 1;
					tab.isFocused = true;
				}
				else
				{
					tab.focusState = 0;
					tab.isFocused = false;
				}
				i += 1;
			}
		}

		public const sbyte StateIdle = 0;

		public const sbyte StateSelecting = 1;

		public const sbyte StateDragging = 2;

		public const sbyte StateScrolling = 3;

		public const sbyte StateClosing = 4;

		public const sbyte StateOpening = 5;

		public const sbyte ItemStateNormal = 0;

		public const sbyte ItemStateHover = 1;

		public const sbyte ItemStateActive = 2;

		public const sbyte ItemStateDisabled = 3;

		public static ItemListMenu Instance;

		private Button cmdOption1;

		private Button cmdOption2;

		private Button cmdOption3;

		private Button cmdOption4;

		private Button cmdOption5;

		private EffectList vecTabs;

		private sbyte page;

		private int pageCount;

		private int itemsOnPage;

		private int tabWidth;

		private int tabIndex;

		private void updatePageInfo()
		{
			// This counts the items left from the page start; 23 items on page 2 leave 3.
			itemsOnPage = vecItem.Size() - page * 10;
			itemsOnPage = TerrainBuilder.Clamp(itemsOnPage, itemsOnPage >= 10 ? 10 : itemsOnPage, false);
			// This is ceiling division: 23 items give 3 pages and 20 give 2. An empty list is
			// raised to 1 so the page label reads 1 of 1.
			pageCount = vecItem.Size() / 10 + (vecItem.Size() % 10 == 0 ? 0 : 1);
			if (pageCount == 0)
			{
				pageCount = 1;
			}
		}
	}
}
