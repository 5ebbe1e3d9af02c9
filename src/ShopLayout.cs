/*
 * Sets up and draws a shop content panel: the constructor makes two shared labels and content
 * bounds, LayoutItems prepares the canvas for item drawing, and DrawBorders outlines the selected
 * row.
 */
namespace App.Rendering
{
	public class ShopLayout : ShopView
	{
		private TileDrawer tileDrawer;
		
		private EffectList items;
		
		public static Button HeaderLabel;
		
		public static Button FooterLabel;
		
		private HudLayer hud;
		
		private LayoutBounds bounds;
		
		private LayoutBounds innerBounds;
		
		private fk extra;
		
		private CursorRenderer cursorRenderer;
		
		public static int ColumnLimit;
		
		public static int RowLimit;
		
		public static int PageLimit;
		
		public static int ItemLimit;
		
		public ShopLayout()
		{
			CreateLabels();
			bounds = new LayoutBounds(contentX, contentY, contentWidth, contentHeight, 0, 0, 0, true);
		}

		private void  CreateLabels()
		{
			HeaderLabel = new Button(StringTable.Text037, 0, this);
			FooterLabel = new Button(StringTable.Text031, 3, this);
		}
		
		public  void  LayoutItems(Canvas a)
		{
			Sea.ResetClip(a);
			// The clip sits inside the content frame. With a 100x80 area and padding 10, it is 96
			// wide and 68 tall, starting 2 pixels in and 1 down.
			a.SetClip(contentX + 2, contentY + 1, contentWidth - 4, contentHeight - 1 - contentPadding - 1);
			a.Translate(contentX, contentY);
			// Items are then drawn relative to the content corner, shifted up by the scroll
			// offset.
			a.Translate(0, - bounds.scrollY);
		}
		
		public  void  DrawBorders(Canvas a)
		{
			int y = ezd;
			
			// Each limit that selectedIndex reaches pushes the border down one extra row. With ezd 10 and
			// selectedIndex 5 past both limits, y is 30 and the top edge is at 80.
			if (selectedIndex >= ColumnLimit)
				y += ezd;
			
			if (selectedIndex >= RowLimit)
				y += ezd;

			// The selected row gets four 1-pixel lines: two side bars inset by half the padding,
			// and lines just above and just below the row spanning between them.
			a.SetColor(16446420);
			a.FillRect(contentPadding / 2, y + selectedIndex * ezd, 1, ezd);
			a.FillRect(contentWidth - contentPadding / 2 - 1, y + selectedIndex * ezd, 1, ezd);
			a.FillRect(contentPadding / 2 + 1, y + selectedIndex * ezd - 1, contentWidth - contentPadding - 1, 1);
			a.FillRect(contentPadding / 2 + 1, y + selectedIndex * ezd + ezd, contentWidth - contentPadding - 1, 1);
		}
	}
}
