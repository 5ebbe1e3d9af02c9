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
			bounds = new LayoutBounds(eze, ezf, ezg, ezh, 0, 0, 0, true);
		}

		private void  CreateLabels()
		{
			HeaderLabel = new Button(StringTable.Text037, 0, this);
			FooterLabel = new Button(StringTable.Text031, 3, this);
		}
		
		public  void  LayoutItems(Canvas a)
		{
			Sea.cbp(a);
			a.SetClip(eze + 2, ezf + 1, ezg - 4, ezh - 1 - ezi - 1);
			a.Translate(eze, ezf);
			a.Translate(0, - bounds.dkm);
		}
		
		public  void  DrawBorders(Canvas a)
		{
			int y = ezd;
			
			// Each limit that eyo reaches pushes the border down one extra row. With ezd 10 and
			// eyo 5 past both limits, y is 30 and the top edge is at 80.
			if (eyo >= ColumnLimit)
				y += ezd;
			
			if (eyo >= RowLimit)
				y += ezd;

			a.SetColor(16446420);
			// These are one-pixel lines for the left and right edges. Then come the top edge, one
			// pixel above the row, and the bottom edge, at the row's end.
			a.FillRect(ezi / 2, y + eyo * ezd, 1, ezd);
			a.FillRect(ezg - ezi / 2 - 1, y + eyo * ezd, 1, ezd);
			a.FillRect(ezi / 2 + 1, y + eyo * ezd - 1, ezg - ezi - 1, 1);
			a.FillRect(ezi / 2 + 1, y + eyo * ezd + ezd, ezg - ezi - 1, 1);
		}
	}
}
