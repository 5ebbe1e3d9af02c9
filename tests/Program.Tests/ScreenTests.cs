using System;
using System.Linq;
using App.Rendering;
using Xunit;

// Every area's tests share Sea's static keys, pointer and dialogs: no two test classes run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tab screens and menus, driven the way their panel or menu host calls them. They share Sea's
// static keys and dialogs, so they run in one collection and put back what they set.
[Collection("Sea")]
public class ScreenTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance per test, so these are captured before the constructor changes
	/// anything and restored in Dispose.
	/// </summary>
	private readonly ItemEntry[] oldItems = GameRegistry.items;
	private readonly DialogService oldService = Sea.dialogService;

	public ScreenTests()
	{
		// The screens read and write focus on the active dialog, so each test gets a fresh one.
		Sea.ActiveDialog = new InputState();
		Sea.dialogService = new DialogService();
	}

	public void Dispose()
	{
		// Resets every static these tests touch, so later classes see defaults.
		Array.Clear(Sea.Keys);
		Sea.TouchInput = false;
		Sea.PointerDown = false;
		Sea.PointerX = Sea.PointerY = 0;
		Sea.ActiveDialog = null;
		Sea.dialogService = oldService;
		Sea.Tick = 0;
		Cleaner.touchMode = 0;
		GameRegistry.items = oldItems;
	}

	/// <summary>
	/// Asserts the handler consumed the key. In these tests, 0 is used as left, 1 as up, 2 as right
	/// and 3 as down.
	/// </summary>
	private static void Press(int key, Action handler)
	{
		Sea.Keys[key] = true;
		handler();
		Assert.False(Sea.Keys[key]);
	}

	private static ItemEntry[] Items(int count) => Enumerable.Range(0, count).Select(i => new ItemEntry { name = "n" + i, info = "i" + i }).ToArray();

	private static string TextOf(Canvas g, string text) => g.Lines.FirstOrDefault(l => l.StartsWith("Text \"" + text + "\""));

	/// <summary>
	/// Opens the list tab (tab 1) the way the right key does.
	/// </summary>
	private static GameScreen ListScreen(int count)
	{
		GameScreen.LoadItems(Items(count));
		var screen = new GameScreen { contentWidth = 100, contentHeight = 120, contentPadding = 8 };
		Press(2, screen.updatekey);
		return screen;
	}

	[Fact]
	public void GameScreenRightKeyOpensTheListAndTheSlideArrivesOnTheFourthFrame()
	{
		GameScreen screen = ListScreen(3);
		Assert.Equal(1, screen.currentTab);
		int[] xs = new int[5];
		for (int frame = 0; frame < 5; frame++)
		{
			screen.update();
			var g = new Canvas();
			screen.paint(g);
			// Row 0's name is drawn at contentWidth + padding, moved left by the slide.
			xs[frame] = int.Parse(TextOf(g, "n0").Split(' ')[2]);
		}
		// The name starts 80 px right of its resting place and arrives on the fourth frame, in
		// steps of 30, 40 and 10.
		Assert.Equal(new[] { 88, 58, 18, 8, 8 }, xs);
	}

	[Fact]
	public void GameScreenSelectionWrapsAtBothEnds()
	{
		GameScreen screen = ListScreen(3);
		// Up from row 0 wraps to the last row, and down from it wraps back to 0.
		Press(1, screen.updatekey);
		Assert.Equal(2, screen.selectedIndex);
		Press(3, screen.updatekey);
		Assert.Equal(0, screen.selectedIndex);
	}

	[Fact]
	public void GameScreenTouchInputScrollsTheSelectedRowToTheMiddle()
	{
		GameScreen screen = ListScreen(10);
		Sea.TouchInput = true;
		screen.selectedIndex = 3;
		// Moves the selection to row 4. The ten frames let the scroll settle.
		Press(3, screen.updatekey);
		for (int frame = 0; frame < 10; frame++) screen.update();
		var g = new Canvas();
		screen.paint(g);
		// (4 + 1) * 20 - 120 / 2 = 40 above row 0's place at 28.
		Assert.Equal("-12", TextOf(g, "n0").Split(' ')[3]);
	}

	[Fact]
	public void FreshScrollTablesAndAnEmptyItemListPaintWithoutCrashing()
	{
		// The program never loads the scroll tables before the first scroll is painted.
		TerrainBuilder.FirstTable = TerrainBuilder.SecondTable = null;
		var g = new Canvas();
		// Null tables still paint the same backing fill as loaded ones.
		new TerrainBuilder().LayoutGlyphs(g, 0, 4, 200, 36, 0);
		Assert.Equal("FillRect 0 5 200 31 #F8E8C0", g.Lines[0]);

		// Up on an empty list selects -1; back on the info page there is nothing to show.
		GameScreen screen = ListScreen(0);
		Press(1, screen.updatekey);
		Press(0, screen.updatekey);
		// Left from the list returns to tab 0, and the empty list leaves -1 selected.
		Assert.Equal((0, -1), (screen.currentTab, screen.selectedIndex));
		g = new Canvas();
		screen.paint(g);
		Assert.DoesNotContain(g.Lines, l => l.StartsWith("Text"));
	}

	[Fact]
	public void GameScreenLeftKeyOnTheInfoPageGoesToTheDialog()
	{
		GameScreen.LoadItems(Items(1));
		var screen = new GameScreen { contentWidth = 100, contentHeight = 120, contentPadding = 8 };
		// Left on the info page moves focus from 1 back to 0.
		Sea.ActiveDialog.focus = 1;
		Press(0, screen.updatekey);
		Assert.Equal(0, screen.currentTab);
		Assert.Equal(0, Sea.ActiveDialog.focus);
	}

	[Fact]
	public void ItemListPanelBeginFocusSizesBothListsAndPaintDrawsTheRows()
	{
		EffectList oldLeft = ItemListPanel.leftItems, oldRight = ItemListPanel.rightItems;
		try
		{
			ItemListPanel.rightItems = new EffectList();
			for (int i = 0; i < 10; i++) ItemListPanel.rightItems.Add(new CountedLine { Name = "e" + i, Count = i });
			ItemListPanel.leftItems = new EffectList();
			for (int i = 0; i < 4; i++) ItemListPanel.leftItems.Add(new ItemData { ctz = "row" + i, ctw = "sub" + i });
			var panel = new ItemListPanel { contentWidth = 100, contentHeight = 100, contentPadding = 8 };
			// beginFocus sizes both lists before the first paint.
			panel.beginFocus();
			Sea.ActiveDialog.focus = 1;

			panel.update();
			var g = new Canvas();
			panel.paint(g);
			// Right list: 10 * 15 - 100 + 16 = 66 to scroll, so the thumb is 84 * 84 / 150 of the track;
			// a zero count has no suffix.
			Assert.Contains("FillRect 108 4 2 47 #866C4E", g.Lines);
			Assert.NotNull(TextOf(g, "e0"));
			Assert.NotNull(TextOf(g, "e1" + TextTable.pdv + "1"));

			// Right switches to the left list.
			Press(2, panel.updatekey);
			panel.update();
			g = new Canvas();
			panel.paint(g);
			// Left list: 4 * 48 - 100 + 16 + 22 = 130 to scroll.
			Assert.Contains(g.Lines, l => l.StartsWith("FillRect ") && l.EndsWith(" 2 32 #866C4E"));
			for (int i = 0; i < 4; i++) Assert.NotNull(TextOf(g, "row" + i));
		}
		finally
		{
			ItemListPanel.leftItems = oldLeft;
			ItemListPanel.rightItems = oldRight;
		}
	}

	[Fact]
	public void ScrollBarsStayBesideTheContentAndTheKeyCursorFramesTheSelectedRow()
	{
		GameScreen.LoadItems(Items(10));
		var screen = new GameScreen { contentX = 10, contentY = 20, contentWidth = 100, contentHeight = 120, contentPadding = 8 };
		Sea.ActiveDialog.focus = 1;
		Press(2, screen.updatekey);
		screen.update();
		var g = new Canvas();
		screen.paint(g);
		// Mid-slide, the list's thumb is at contentX + contentWidth + padding, 104 * 104 / (104 + 114) tall.
		Assert.Contains("FillRect 118 24 2 49 #866C4E", g.Lines);

		EffectList oldLeft = ItemListPanel.leftItems;
		try
		{
			ItemListPanel.leftItems = new EffectList();
			for (int i = 0; i < 4; i++) ItemListPanel.leftItems.Add(new ItemData { ctz = "row" + i });
			var panel = new ItemListPanel { contentX = 10, contentY = 20, contentWidth = 100, contentHeight = 100, contentPadding = 8 };
			panel.beginFocus();
			Press(2, panel.updatekey);
			Press(3, panel.updatekey);
			Press(3, panel.updatekey);
			// Four frames let the cursor slide reach row 2.
			for (int frame = 0; frame < 4; frame++) panel.update();
			g = new Canvas();
			panel.paint(g);
			// Row 2 starts at padding + 2 * 48 below the content top.
			Assert.Contains(g.Lines, l => l.StartsWith("DrawRect 9 124 101 49 "));
		}
		finally
		{
			ItemListPanel.leftItems = oldLeft;
		}
	}

	[Theory]
	[InlineData(2, 30)]
	[InlineData(4, 60)]
	[InlineData(5, 80)]
	public void ShopLayoutBordersMoveDownARowAtEachLimit(int row, int top)
	{
		try
		{
			// These limits are static, so they are set back to 0 whatever happens.
			ShopLayout.ColumnLimit = 3;
			ShopLayout.RowLimit = 5;
			var layout = new ShopLayout { ezd = 10, selectedIndex = row, contentWidth = 100, contentPadding = 8 };
			var g = new Canvas();
			layout.DrawBorders(g);
			Assert.Equal("FillRect 4 " + top + " 1 10 #FAF3D4", g.Lines[0]);
			// The horizontal border starts one pixel right of and one above the vertical one, and
			// is 91 px wide.
			Assert.Equal("FillRect 5 " + (top - 1) + " 91 1 #FAF3D4", g.Lines[2]);
		}
		finally
		{
			ShopLayout.ColumnLimit = 0;
			ShopLayout.RowLimit = 0;
		}
	}

	[Fact]
	public void ShopLayoutClipsToTheContentAndTranslatesIntoIt()
	{
		var layout = new ShopLayout { contentX = 10, contentY = 20, contentWidth = 100, contentHeight = 120, contentPadding = 8 };
		var g = new Canvas();
		// LayoutItems replaces this translation rather than adding to it, so the canvas ends at
		// the content origin.
		g.Translate(5, 5);
		layout.LayoutItems(g);
		Assert.Equal("Clip 12 21 96 110", g.Lines.Last());
		Assert.Equal((10, 20), (g.TranslateX, g.TranslateY));
	}

	[Theory]
	[InlineData(101, 4, -1, true)]
	[InlineData(101, 4, 2, false)]
	[InlineData(6, 4, -1, false)]
	public void ShopMenuMarksOnlyTheServersItemInMode101(int mode, int type, int id, bool marked)
	{
		try
		{
			// Only a mode-101 row matching this static's type 4 and id -1 gets the mark.
			ShopScreen.fao = new ItemData2 { ecy = 4, ebi = -1 };
			var menu = new ShopMenu { faq = mode };
			var g = new Canvas();
			menu.paintItemCur(g, new ItemData2 { ecy = (sbyte)type, ebi = (short)id }, 10, 20);
			// A marked row draws one image anchored bottom-right at the given point.
			Assert.Equal(marked ? new[] { "Image vb 10 20 anchor=" + (Canvas.Right | Canvas.Bottom) } : new string[0], g.Lines);
		}
		finally
		{
			ShopScreen.fao = null;
		}
	}

	[Fact]
	public void ShopMenuPreviewFlipsEveryHundredTicksInPreviewModes()
	{
		// Mode2 is static, so it is set before the test and after it.
		var menu = new ShopMenu { faq = 103 };
		ShopMenu.Cursor.Mode2 = 0;
		// At tick 50 it does not flip, at tick 100 it does, and mode 101 never flips.
		Sea.Tick = 50;
		menu.updateInshop();
		Assert.Equal(0, ShopMenu.Cursor.Mode2);
		Sea.Tick = 100;
		menu.updateInshop();
		Assert.Equal(1, ShopMenu.Cursor.Mode2);
		menu.faq = 101;
		menu.updateInshop();
		Assert.Equal(1, ShopMenu.Cursor.Mode2);
		ShopMenu.Cursor.Mode2 = 0;
	}

	private static ItemListMenu Menu(int count, int tabs, int tab) => Menu(count, tabs, tab, out _);

	private static ItemListMenu Menu(int count, int tabs, int tab, out EffectList tabList)
	{
		var items = new EffectList();
		for (int i = 0; i < count; i++) items.Add(new ItemData { template = new ItemData2 { name = "t" + i } });
		tabList = new EffectList();
		for (int i = 0; i < tabs; i++) tabList.Add(new Button("tab" + i, 0, null));
		// viewHeight 200 / itemHeight 20 gives ten rows a page, so 23 items fill pages of 10, 10
		// and 3.
		var menu = new ItemListMenu { posX = 0, posY = 0, width = 200, height = 260, viewHeight = 200, itemHeight = 20 };
		menu.SetInfo(tabList, tab, items);
		return menu;
	}

	[Fact]
	public void ItemListMenuPicksRowPlusTenPerPage()
	{
		ItemListMenu menu = Menu(23, 1, 0);
		menu.selected = 5;
		// Right moves one page and keeps row 5 (item 15). The second press reaches the last page.
		Press(2, menu.updatekey);
		Assert.Equal(5, menu.selected);
		Press(2, menu.updatekey);
		// The last page holds 3 rows, so the selection is held on its last one.
		Assert.Equal(2, menu.selected);
		menu.doMenuTouchPlayer();
		// Row 2 of the third page is item 22.
		Assert.Equal("t22", menu.selectedItem.template.name);
		Assert.Equal("t22", Sea.dialogService.title);
		Assert.Equal(1, Sea.dialogService.items.Size());
	}

	[Fact]
	public void ItemListMenuTouchOnARowOpensItsMenuOnce()
	{
		ItemListMenu menu = Menu(5, 1, 0);
		// Rows start 10 below the header: row 1 spans 60 to 80.
		Sea.Touch(20, 65);
		menu.updatePointer();
		Assert.Equal(1, menu.selected);
		Assert.Equal("t1", Sea.dialogService.title);
		// The touch is consumed, so the menu opens only once.
		Assert.False(Sea.PointerDown);
	}

	[Fact]
	public void ItemListMenuPaintsOnlyTheLastPagesRowsAndTheCount()
	{
		ItemListMenu menu = Menu(23, 1, 0);
		// Left from the first page wraps to the last, page 3 of 3, holding t20 to t22.
		Press(0, menu.updatekey);
		var g = new Canvas();
		menu.paint(g);
		Assert.Equal(3, g.Lines.Count(l => l.StartsWith("Text \"t")));
		Assert.NotNull(TextOf(g, "t20"));
		Assert.NotNull(TextOf(g, "3" + TextTable.PageSeparator + "3"));
	}

	[Fact]
	public void ItemListMenuDoMenuWithAnEmptyListOffersTheOptionsAndOtherTabs()
	{
		// An empty list on tab 1 of 3 offers two options plus the other two tabs.
		ItemListMenu menu = Menu(0, 3, 1, out EffectList tabs);
		menu.doMenu();
		EffectList shown = Sea.dialogService.items;
		Assert.Null(menu.selectedItem);
		Assert.Null(Sea.dialogService.title);
		Assert.Equal(4, shown.Size());
		Assert.Equal("tab0", ((Button)shown.ElementAt(2)).caption);
		Assert.Equal("tab2", ((Button)shown.ElementAt(3)).caption);
		// Only the current tab is focused.
		Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => ((Button)tabs.ElementAt(i)).isFocused));

		Cleaner.touchMode = 1;
		menu.doMenu();
		// With touchMode 1, only two entries are offered.
		Assert.Equal(2, Sea.dialogService.items.Size());
	}
}
